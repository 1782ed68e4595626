<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.company.register" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>企业注册</title></head>
<body>
<form action="check.aspx" method="post">
<div>企业名称 <input type="text" name="regname" required="required" /></div>
<div>Email <input type="email" name="regemail" required="required" /></div>
<div>密码 <input type="password" name="regpwd" required="required" /></div>
<div>验证码 <input type="text" name="txtCode" /> <img id="imgcode" runat="server" src="syscode.aspx" alt="" /></div>
<div><input type="submit" value="注册" /></div>
</form>
</body>
</html>
