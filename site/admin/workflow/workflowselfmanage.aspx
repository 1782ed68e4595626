<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowselfmanage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>子流程管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<div><%= FlowInfo %></div>
<form id="form1" runat="server">
<div id="panel" runat="server"></div>
<div>标题 <asp:TextBox ID="txtTitle" runat="server" /></div>
<div>下一步 <asp:RadioButtonList ID="radLType" runat="server" /></div>
<div>审核人 <asp:TextBox ID="txtUserName" runat="server" /> <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>角色 <asp:TextBox ID="txtToRoleID" runat="server" /> <asp:TextBox ID="txtSHToRoleID" runat="server" /></div>
<div>可选审核人 <asp:TextBox ID="txtToUserID" runat="server" /></div>
<div>意见 <asp:TextBox ID="txtFInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
