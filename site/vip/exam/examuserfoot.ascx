<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examuserfoot" %>
<div>在线考试</div>
