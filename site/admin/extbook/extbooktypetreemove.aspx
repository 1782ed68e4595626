<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooktypetreemove" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图书类别移动</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
</form>
</body>
</html>
