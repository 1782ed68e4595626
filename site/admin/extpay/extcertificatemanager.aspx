<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcertificatemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>证书</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>证书编码 <asp:TextBox ID="txtCID" runat="server" /></div>
<div>证书名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>证书等级 <asp:DropDownList ID="drpCerGrade" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>证书类型 <asp:DropDownList ID="drpCerType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>颁发时间 <asp:TextBox ID="txtCTime" runat="server" /></div>
<div>报名方式 <asp:DropDownList ID="drpCerUser" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>取证地点 <asp:TextBox ID="txtCAddr" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtCInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
