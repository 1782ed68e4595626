<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.document.uploadone2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>上传</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
