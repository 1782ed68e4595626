<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examplanselect" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<h2><%= entity.sEPName %></h2>
<div><%= sError %></div>
<div><%= sNavHTML %></div>
<div><a href="examplanselectdo.aspx?EPlanID=<%= Server.UrlEncode(sPlanID) %>&amp;EPaperID=<%= Server.UrlEncode(sPaperID) %>">开始考试</a></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
