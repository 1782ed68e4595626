<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookinfoselecttree" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图书类别</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
</form>
</body>
</html>
