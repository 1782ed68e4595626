<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.kindeditor.skyupload" ResponseEncoding="gb2312" %>
