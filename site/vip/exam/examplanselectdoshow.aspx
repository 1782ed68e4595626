<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examplanselectdoshow" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<h2><%= entity.sEPName %></h2>
<div>考生 <%= entityScore.sEppUserName %>，用时 <%= entityScore.sIsDel %> 分钟，共 <%= sEPCount %> 题</div>
<ul><%= NavHtml %></ul>
<div><%= sBodyHTML %></div>
<div><%= AnswerCardHtml %></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
