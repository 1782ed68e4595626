<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursenavigationsorttree" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导航栏目</title></head>
<body>
<form id="Form1" runat="server">
<div><%= sPCourseName %></div>
<div><%= TreeHTML %></div>
</form>
</body>
</html>
