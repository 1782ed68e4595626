<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamsorttreeselect" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>选择分类</title>
<script type="text/javascript">
function fun1() {
<%= SelectHTML %>
var v = [], c = document.getElementsByTagName("input");
for (var i = 0; i < c.length; i++) { if (c[i].type == "checkbox" && c[i].checked) { var l = document.querySelector("label[for='" + c[i].id + "']"); v.push("<%= Para %>" == "1" && l ? l.innerHTML : c[i].value); } }
if (typeof item != "undefined" && item) { item.value = v.join(";"); }
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div><%= TreeHTML %></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" /></div>
</form>
</body>
</html>
