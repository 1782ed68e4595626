<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.m01.articlelist" %>
<%@ Register Src="musertop.ascx" TagName="musertop" TagPrefix="uc1" %>
<%@ Register Src="muserfoot.ascx" TagName="muserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><uc1:musertop ID="musertop1" runat="server" /></head>
<body>
<form id="form1" runat="server">
<h2><%= entityNav.sNName %></h2><%= sLink %>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href='article.aspx?id=<%= sNID %>&cs=<%= sCourseID %>&aid=<%# Eval("sAID") %>'><%# Eval("sAName") %></a></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<div>共 <%= sPageAll %> 条</div>
<uc1:muserfoot ID="muserfoot1" runat="server" />
</form>
</body>
</html>
