<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.courseclasstree" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学年学期课程</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
<div><a href="<%= sOneURL %>">课程列表</a></div>
</form>
</body>
</html>
