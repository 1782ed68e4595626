<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentclassrulelist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工资计算规则</title></head>
<body>
<form id="form1" runat="server">
<div><a href='extstudentclassrulemanage.aspx'>工资计算规则</a></div>
</form>
</body>
</html>
