<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workscoregrademanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>评分等级</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>名称 <asp:TextBox ID="txtSGName" runat="server" ToolTip="名称" required="required" /></div>
<div>显示编号 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtSGInfo" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtSGNote" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
