<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursenavigationsorttreeselect" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>选择栏目</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div><%= TreeHTML %></div>
<%= SelectHTML %>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" /></div>
</form>
</body>
</html>
