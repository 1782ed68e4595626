<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.jwcarticletype" %>
<%@ Register Src="jwcusertop.ascx" TagName="jwcusertop" TagPrefix="uc1" %>
<%@ Register Src="jwcuserleft.ascx" TagName="jwcuserleft" TagPrefix="uc1" %>
<%@ Register Src="jwcuserfoot.ascx" TagName="jwcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<uc1:jwcusertop ID="jwcusertop1" runat="server" />
<uc1:jwcuserleft ID="jwcuserleft1" runat="server" />
<%= Html %>
<uc1:jwcuserfoot ID="jwcuserfoot1" runat="server" />
</form>
</body>
</html>
