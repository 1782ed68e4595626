<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursenavigationlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导航栏目</title></head>
<body>
<form id="Form1" runat="server">
<div>栏目编号 <asp:TextBox ID="txtNID" runat="server" /></div>
<div>栏目名称 <asp:TextBox ID="txtNName" runat="server" /></div>
<div>英文名称 <asp:TextBox ID="txtNENName" runat="server" /></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="2">隐藏</asp:ListItem></asp:DropDownList></div>
<div>位置 <asp:DropDownList ID="drpNPosition" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">顶部</asp:ListItem><asp:ListItem Value="2">左侧</asp:ListItem><asp:ListItem Value="3">底部</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpNavType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">导航</asp:ListItem><asp:ListItem Value="2">页面</asp:ListItem><asp:ListItem Value="3">按钮</asp:ListItem></asp:DropDownList></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>栏目编号</th><th>父ID</th><th>课程</th><th>栏目名称</th><th>英文名称</th><th>显示</th><th>位置</th><th>类型</th><th>打开方式</th><th>URL</th><th>排序</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sNID") %></td><td><%# Eval("sParentID") %></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sNName") %></td><td><%# Eval("sNENName") %></td><td><%# Eval("sIsShow") %></td><td><%# Eval("sNPosition") %></td><td><%# Eval("sNavType") %></td><td><%# Eval("sNTarget") %></td><td><%# Eval("sNURL") %></td><td><%# Eval("iOrder") %></td><td><a href='extjpcoursenavigationmanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
