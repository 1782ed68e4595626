<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooksuppliersmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>供应商</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>联系人 <asp:TextBox ID="txtCUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtCTel" runat="server" /></div>
<div>地址 <asp:TextBox ID="txtCAddr" runat="server" /></div>
<div>网址 <asp:TextBox ID="txtCURL" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtCEmail" runat="server" /></div>
<div>收货电话 <asp:TextBox ID="txtUPhotos" runat="server" /></div>
<div>收货地址 <asp:TextBox ID="txtUAddr" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtCinfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /> <a id="selectInfo" runat="server" href="#">选择</a> <a id="selectInfo1" runat="server" href="#">选择</a></div>
</form>
</body>
</html>
