<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcalendar.extcalendarterm" %>
