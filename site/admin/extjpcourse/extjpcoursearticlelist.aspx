<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursearticlelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>专业理论知识栏目</title></head>
<body>
<form id="Form1" runat="server">
<div>文章编号 <asp:TextBox ID="txtAID" runat="server" /></div>
<div>文章名称 <asp:TextBox ID="txtAName" runat="server" /></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></div>
<div>栏目编号 <asp:TextBox ID="txtNID" runat="server" /></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>文章编号</th><th>文章名称</th><th>栏目编号</th><th>课程</th><th>是否显示</th><th>点击</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sAID") %></td><td><%# Eval("sAName") %></td><td><%# Eval("sNID") %></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sIsShow") %></td><td><%# Eval("iHit") %></td><td><a href='extjpcoursearticlemanager.aspx?UsID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
