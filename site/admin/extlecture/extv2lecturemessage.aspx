<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extlecture.extv2lecturemessage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>系列讲座维护</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>讲座名称 <asp:TextBox ID="txtEppName" runat="server" /></div>
<div>讲座介绍 <asp:TextBox ID="txtEppInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="发布" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
