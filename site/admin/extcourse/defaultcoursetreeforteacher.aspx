<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.defaultcoursetreeforteacher" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择课程</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div><%= sKeyName %></div>
<div><%= TreeHTML %></div>
<div><select><%= SelectHTML %></select></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" UseSubmitBehavior="false" /></div>
</form>
</body>
</html>
