<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.calendars.calendarsmanager" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>校历</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
