<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookoutsubscribemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>征订出库</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>单据ID <asp:TextBox ID="txtBSID" runat="server" /></div>
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>书名 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>单价 <asp:TextBox ID="txtBookPrice" runat="server" /></div>
<div>作者 <asp:TextBox ID="txtBookAuthor" runat="server" /></div>
<div>总价 <asp:TextBox ID="txtBookALLPrice" runat="server" /></div>
<div>部门 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"></asp:DropDownList></div>
<div>领用人 <asp:TextBox ID="txtBSUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtBSUserTel" runat="server" /></div>
<div>数量 <asp:TextBox ID="txtBCount" runat="server" /></div>
<div>已售数量 <asp:TextBox ID="txtBCountYC" runat="server" /></div>
<div>剩余数量 <asp:TextBox ID="txtBCountSave" runat="server" /></div>
<div>总数量 <asp:TextBox ID="txtBCountALL" runat="server" /></div>
<div>内容简介 <asp:TextBox ID="txtBookInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
