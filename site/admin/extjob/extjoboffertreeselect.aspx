<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extjoboffertreeselect" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>招聘信息选择</title></head>
<body>
<form id="Form1" runat="server">
<script type="text/javascript"><%= TreeHTML %></script>
<asp:Literal ID="litScript" runat="server" />
<div><%= SelectHTML %></div>
<input type="hidden" id="hidPara" value="<%= Para %>" />
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" /></div>
</form>
</body>
</html>
