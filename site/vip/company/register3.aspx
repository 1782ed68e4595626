<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.company.register3" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>企业注册</title></head>
<body>
<h2><%= entity.sCName %></h2>
<div><%= entity.sUserID %></div>
<div><%= entity.sCEmail %></div>
</body>
</html>
