<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckcardstudentsumnav" %>
