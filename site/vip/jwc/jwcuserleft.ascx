<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.jwcuserleft" %>
<h3><%= sNavName %></h3>
<ul><%= sNavList %></ul>
