<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookpurchasedetailmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>采购明细</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>采购单编号 <asp:TextBox ID="txtBPID" runat="server" /></div>
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>书名 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>单价 <asp:TextBox ID="txtBookPrice" runat="server" /></div>
<div>作者 <asp:TextBox ID="txtBookAuthor" runat="server" /></div>
<div>明细说明 <asp:DropDownList ID="drpSDDetail" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="0">新建</asp:ListItem><asp:ListItem Value="4">待提交</asp:ListItem></asp:DropDownList></div>
<div>数量 <asp:TextBox ID="txtBCount" runat="server" /></div>
<div>总价 <asp:TextBox ID="txtBookALLPrice" runat="server" /></div>
<div>内容简介 <asp:TextBox ID="txtBookInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
