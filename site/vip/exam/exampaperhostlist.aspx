<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.exampaperhostlist" %>
<%@ Register Src="examusermaintop.ascx" TagName="examusermaintop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>热门试卷</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusermaintop ID="examusermaintop" runat="server" />
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>试卷名称</th><th>作者</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sEPName") %></td><td><%# Eval("sEPAuthor") %></td><td><a href='examplanselect.aspx?PaperID=<%# Eval("sEPID") %>'>进入</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><a href="?page=<%= Math.Max(1, Convert.ToInt32(sPage) - 1) %>&status=<%= status %>">上一页</a> 第 <%= sPage %> 页，共 <%= sPageAll %> 条 <a href="?page=<%= Convert.ToInt32(sPage) + 1 %>&status=<%= status %>">下一页</a></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
