<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.exam.exampointlist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考试</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
