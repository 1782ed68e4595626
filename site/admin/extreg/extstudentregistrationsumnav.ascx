<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extreg.extstudentregistrationsumnav" %>
<div><a href="extstudentregistrationsum.aspx">专业统计</a> <a href="extstudentregistrationsumclass.aspx">培训类别统计</a> <a href="extstudentregistrationsumfessional.aspx">招生专业统计</a></div>
