<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamtypemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>类型</title></head>
<body>
<form id="form1" runat="server">
<div>类型编号 <asp:TextBox ID="txtTID" runat="server" /></div>
<div>类型名称 <asp:TextBox ID="txtTName" runat="server" required="required" /></div>
<div>是否显示 <asp:TextBox ID="txtIsShow" runat="server" /></div>
<div>代码1 <asp:TextBox ID="txtTCode1" runat="server" /></div>
<div>代码2 <asp:TextBox ID="txtTCode2" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtTInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
