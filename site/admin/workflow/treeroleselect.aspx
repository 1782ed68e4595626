<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.treeroleselect" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>选择角色</title></head>
<body>
<script type="text/javascript">
var aPicked = [];
function sOnclickFuc(sID) { var i = aPicked.indexOf(sID); if (i < 0) aPicked.push(sID); else aPicked.splice(i, 1); }
function getAllUserName() { }
function FillRoles() { }
function doSelect() { var w = window.opener || window.parent; var t = w && w.document.getElementById("<%= Para %>"); if (t) t.value = aPicked.join(";"); window.close(); return false; }
</script>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div><%= TreeHTML %></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" /></div>
</form>
<%= SelectHTML %>
</body>
</html>
