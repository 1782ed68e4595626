<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examplanselectdosingle" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试</title></head>
<body>
<form id="form1" runat="server">
 
</form>
</body>
</html>
