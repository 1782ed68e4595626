<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.index" %>
<%@ Register Src="examusermaintop.ascx" TagName="examusermaintop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>在线考试</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusermaintop ID="examusermaintop" runat="server" />
<div><%= sHTML %></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
