<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneraloneexport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导出</title></head>
<body>
</body>
</html>
