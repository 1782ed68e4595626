<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.extcourseplantree" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专业年级</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
</form>
</body>
</html>
