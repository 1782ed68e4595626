<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursetree" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程树</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
</form>
</body>
</html>
