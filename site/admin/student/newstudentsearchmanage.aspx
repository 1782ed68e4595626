<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.student.newstudentsearchmanage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生信息</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div style="display:<%= sDisplay %>">学号：<%= sGetWeb.sUserID %> 姓名：<%= sGetWeb.sUserName %></div>
</form>
</body>
</html>
