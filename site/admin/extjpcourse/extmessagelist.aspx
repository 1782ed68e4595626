<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extmessagelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>留言</title></head>
<body>
<form id="Form1" runat="server">
<div>留言标题 <asp:TextBox ID="txtMTitle" runat="server" /></div>
<div>留言IP <asp:TextBox ID="txtMIP" runat="server" /></div>
<div>留言人 <asp:TextBox ID="txtMUserName" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtMUserTel" runat="server" /></div>
<div>联系Email <asp:TextBox ID="txtMUserEmail" runat="server" /></div>
<div>是否回复 <asp:DropDownList ID="drpMIsReplay" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">已回复</asp:ListItem><asp:ListItem Value="0">未回复</asp:ListItem></asp:DropDownList></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>课程</th><th>留言标题</th><th>留言人</th><th>联系电话</th><th>联系Email</th><th>留言IP</th><th>是否回复</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sMTitle") %></td><td><%# Eval("sMUserName") %></td><td><%# Eval("sMUserTel") %></td><td><%# Eval("sMUserEmail") %></td><td><%# Eval("sMIP") %></td><td><%# Eval("sMIsReplay") %></td><td><a href='extmessagemanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
