<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.workajax" %>
