<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extregcertificateexport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>证书导出</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
