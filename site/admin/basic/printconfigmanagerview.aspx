<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.basic.printconfigmanagerview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>打印设置</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
