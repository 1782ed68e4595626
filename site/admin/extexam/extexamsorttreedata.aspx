<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamsorttreedata" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>专业分类</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
</form>
</body>
</html>
