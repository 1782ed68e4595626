<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.company.syscode" %>
