<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexampapertypeitemmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>试卷题型明细</title></head>
<body>
<form id="form1" runat="server">
<div>题型编号 <asp:TextBox ID="txtTID" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>试卷题型编号 <asp:TextBox ID="txtEPTID" runat="server" /></div>
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
