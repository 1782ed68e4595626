<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.proinfo" %>
<%@ Register Src="protop.ascx" TagName="protop" TagPrefix="uc1" %>
<%@ Register Src="jpcuserfoot.ascx" TagName="jpcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>名企项目</title></head>
<body>
<form id="form1" runat="server">
<uc1:protop ID="protop1" runat="server" />
<div><%= entity.sSkyPID %> <%= entity.sSkyPName %></div>
<uc1:jpcuserfoot ID="jpcuserfoot" runat="server" />
</form>
</body>
</html>
