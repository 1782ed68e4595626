<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.jpcarticle" %>
<%@ Register Src="jpcusertop.ascx" TagName="jpcusertop" TagPrefix="uc1" %>
<%@ Register Src="jpcuserleft.ascx" TagName="jpcuserleft" TagPrefix="uc1" %>
<%@ Register Src="jpcuserfoot.ascx" TagName="jpcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>文章</title></head>
<body>
<form id="form1" runat="server">
<uc1:jpcusertop ID="jpcusertop" runat="server" />
<uc1:jpcuserleft ID="jpcuserleft" runat="server" />
<h2><%= entity.sAName %></h2>
<div><%= entity.sUpdateBy %></div>
<div><%= entity.sAImages %></div>
<uc1:jpcuserfoot ID="jpcuserfoot" runat="server" />
</form>
</body>
</html>
