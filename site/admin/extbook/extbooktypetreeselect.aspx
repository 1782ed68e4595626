<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooktypetreeselect" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择图书类别</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div><%= TreeHTML %></div>
<div><%= SelectHTML %></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" UseSubmitBehavior="false" /></div>
</form>
</body>
</html>
