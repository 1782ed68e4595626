<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extstudentprofileexport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>学生简历</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
