<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.uscenter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户中心</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
