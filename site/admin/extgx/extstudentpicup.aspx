<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentpicup" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>照片上传</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
