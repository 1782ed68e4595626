<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.jwcarticle" %>
<%@ Register Src="jwcusertop.ascx" TagName="jwcusertop" TagPrefix="uc1" %>
<%@ Register Src="jwcuserfoot.ascx" TagName="jwcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程中心</title></head>
<body>
<form id="form1" runat="server">
<uc1:jwcusertop ID="jwcusertop1" runat="server" />
<div><%= sNav %><%= entityNav1.sNName %></div>
<h2><%= entity.sAName %></h2>
<table><%= entity.sAImages %></table>
<div>上一篇：<%= sLast %></div>
<div>下一篇：<%= sNext %></div>
<uc1:jwcuserfoot ID="jwcuserfoot1" runat="server" />
</form>
</body>
</html>
