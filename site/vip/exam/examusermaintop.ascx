<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examusermaintop" %>
<div><%= sHtml %></div>
