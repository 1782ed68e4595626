<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.m01.muserfoot" %>
