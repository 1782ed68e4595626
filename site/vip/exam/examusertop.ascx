<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examusertop" %>
<div><%= sHtml %></div>
