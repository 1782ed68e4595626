<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.document.uploadmultipic" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传图片</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
