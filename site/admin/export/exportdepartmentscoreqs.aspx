<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.export.exportdepartmentscoreqs" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>导出</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
