<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.messagesendlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>站内信</title></head>
<body>
<form id="Form1" runat="server">
<div>编号 <asp:TextBox ID="txtMTID" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtMTTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtUserEmail" runat="server" /></div>
<div>接收人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>接收人编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>标题</th><th>接收人</th><th>电话</th><th>邮箱</th><th>类型</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sMTID") %></td><td><%# Eval("sMTTitle") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sUserTel") %></td><td><%# Eval("sUserEmail") %></td><td><%# Eval("sMSType") %></td><td><a href='messagesendmanager.aspx?iID=<%# Eval("iID") %>'>编辑</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
