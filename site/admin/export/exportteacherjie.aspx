<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.export.exportteacherjie" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>教师信息导入</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>文件路径 <asp:TextBox ID="txtSFace" runat="server" /></div>
<div><asp:Button ID="btnSubmit1" runat="server" Text="导入" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
