<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.protop" %>
<h1><%= sSkyPName %></h1>
