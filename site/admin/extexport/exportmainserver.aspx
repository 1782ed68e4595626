<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexport.exportmainserver" %>
