<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursewarelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>计划课程</title></head>
<body>
<form id="Form1" runat="server">
<div>课件编号 <asp:TextBox ID="txtEECID" runat="server" /></div>
<div>课件名称 <asp:TextBox ID="txtEECName" runat="server" /></div>
<div>是否启用 <asp:DropDownList ID="drpEECState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>课件类型 <asp:DropDownList ID="drpEECType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="课件">课件</asp:ListItem><asp:ListItem Value="教案">教案</asp:ListItem><asp:ListItem Value="习题">习题</asp:ListItem></asp:DropDownList></div>
<div>文件类别 <asp:DropDownList ID="drpWareType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="文档">文档</asp:ListItem><asp:ListItem Value="视频">视频</asp:ListItem><asp:ListItem Value="图片">图片</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></div>
<div>所属院系 <asp:DropDownList ID="drpSkyDID" runat="server"></asp:DropDownList></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>课件编号</th><th>课件名称</th><th>是否启用</th><th>课件类型</th><th>文件类别</th><th>课程</th><th>院系</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sEECID") %></td><td><%# Eval("sEECName") %></td><td><%# Eval("sEECState") %></td><td><%# Eval("sEECType") %></td><td><%# Eval("sWareType") %></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sSkyDID") %></td><td><a href='extjpcoursewaremanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
