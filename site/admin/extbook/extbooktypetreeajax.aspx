<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooktypetreeajax" %>
