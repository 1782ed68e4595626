<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.jpcuserfoot" %>
