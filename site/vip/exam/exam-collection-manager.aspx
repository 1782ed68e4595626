<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examcollectionmanager" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>试题</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<div><%= sBodyHTML %></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
