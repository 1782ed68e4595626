<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jpc.jpccourselxlist" %>
<%@ Register Src="jpcusertop.ascx" TagName="jpcusertop" TagPrefix="uc1" %>
<%@ Register Src="jpcuserleft.ascx" TagName="jpcuserleft" TagPrefix="uc1" %>
<%@ Register Src="jpcuserfoot.ascx" TagName="jpcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程列表</title></head>
<body>
<form id="form1" runat="server">
<uc1:jpcusertop ID="jpcusertop" runat="server" />
<uc1:jpcuserleft ID="jpcuserleft" runat="server" />
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href='m01/index.aspx?CourseID=<%# Eval("sCourseID") %>'><%# Eval("sCourseName") %></a></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<div>第 <%= sPage %> 页，共 <%= sPageAll %> 条</div>
<uc1:jpcuserfoot ID="jpcuserfoot" runat="server" />
</form>
</body>
</html>
