<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.m01.article" %>
<%@ Register Src="musertop.ascx" TagName="musertop" TagPrefix="uc1" %>
<%@ Register Src="muserfoot.ascx" TagName="muserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><uc1:musertop ID="musertop1" runat="server" /></head>
<body>
<form id="form1" runat="server">
<h2><%= entityNav.sNName %></h2><%= sLink %>
<h3><%= entity.sAName %></h3>
<div><%= entity.sAImages %></div>
<div><%= entity.sAInfo %></div>
<uc1:muserfoot ID="muserfoot1" runat="server" />
</form>
</body>
</html>
