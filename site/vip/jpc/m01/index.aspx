<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.m01.index" %>
<%@ Register Src="musertop.ascx" TagName="musertop" TagPrefix="uc1" %>
<%@ Register Src="muserfoot.ascx" TagName="muserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><uc1:musertop ID="musertop1" runat="server" /></head>
<body>
<form id="form1" runat="server">
<h1><%= entityCourse.sCourseName %></h1>
<% foreach (var n in entity) { %><div><h3><a href="<%= n.sNURL %>"><%= n.sNName %></a></h3><%= n.sNInfo %></div><% } %>
<uc1:muserfoot ID="muserfoot1" runat="server" />
</form>
</body>
</html>
