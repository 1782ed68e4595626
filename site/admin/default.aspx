<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin._default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>登录</title></head>
<body>
<form id="login" runat="server">
  <div>
    用户名 <input type="text" name="sLoginID" value="<%= sLoginID %>" />
    密码 <input type="password" name="sUserPwd" />
    <input type="submit" value="登录" />
  </div>
  <asp:Literal ID="LabScript" runat="server" />
  <p><%= sCopyRight %></p>
</form>
</body>
</html>
