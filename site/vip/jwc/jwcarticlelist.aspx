<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.jwcarticlelist" %>
<%@ Register Src="jwcusertop.ascx" TagName="jwcusertop" TagPrefix="uc1" %>
<%@ Register Src="jwcuserleft.ascx" TagName="jwcuserleft" TagPrefix="uc1" %>
<%@ Register Src="jwcuserfoot.ascx" TagName="jwcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程中心</title></head>
<body>
<form id="form1" runat="server">
<uc1:jwcusertop ID="jwcusertop1" runat="server" />
<uc1:jwcuserleft ID="jwcuserleft1" runat="server" />
<div><%= sNav %><%= entityNav1.sNName %></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href='jwcarticle.aspx?ID=<%# Eval("sAID") %>'><%# Eval("sAName") %></a></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<div>第 <%= sPage %> 页，共 <%= sPageAll %> 条</div>
<uc1:jwcuserfoot ID="jwcuserfoot1" runat="server" />
</form>
</body>
</html>
