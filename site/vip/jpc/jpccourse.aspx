<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.jpccourse" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>

</body>
</html>
