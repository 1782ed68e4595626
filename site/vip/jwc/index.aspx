<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.index" %>
<%@ Register Src="jwcusertop.ascx" TagName="jwcusertop" TagPrefix="uc1" %>
<%@ Register Src="jwcuserfoot.ascx" TagName="jwcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>教务处</title></head>
<body>
<form id="form1" runat="server">
<uc1:jwcusertop ID="jwcusertop1" runat="server" />
<% foreach (var n in entity) { %><div><h3><a href="<%= n.sNURL %>"><%= n.sNName %></a></h3><%= n.sNInfo %></div><% } %>
<uc1:jwcuserfoot ID="jwcuserfoot1" runat="server" />
</form>
</body>
</html>
