<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.messagesendmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>站内信</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtMTID" runat="server" /></div>
<div>类型 <asp:TextBox ID="txtMSType" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtUserEmail" runat="server" /></div>
<div>接收人 <asp:TextBox ID="txtUserName" runat="server" required="required" ToolTip="接收人" /></div>
<div>接收人编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtMTTitle" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtMTInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
