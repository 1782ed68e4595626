<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookstockmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>库存</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>单价 <asp:TextBox ID="txtBookPrice" runat="server" /></div>
<div>数量 <asp:TextBox ID="txtBCount" runat="server" /></div>
<div>总价 <asp:TextBox ID="txtBookALLPrice" runat="server" /></div>
<div>总数量 <asp:TextBox ID="txtBAllCount" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
