<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainregexport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>信用证明</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
