<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubareaselect" %>
