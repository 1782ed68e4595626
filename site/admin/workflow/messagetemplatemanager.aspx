<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.messagetemplatemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>信息管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编码 <asp:TextBox ID="txtMTID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtMTName" runat="server" required="required" ToolTip="名称" /></div>
<div>标题 <asp:TextBox ID="txtMTTitle" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtMTInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>变量 <asp:TextBox ID="txtMTVariable" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtMTNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
