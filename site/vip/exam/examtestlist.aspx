<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examtestlist" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的考试</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>试卷名称</th><th>题目</th><th>成绩</th><th>剩余时间</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sEPName") %></td><td><%# UserToolsExamIsFinish((System.Data.DataRowView)Container.DataItem, 1) %></td><td><%# UserToolsExamIsFinish((System.Data.DataRowView)Container.DataItem, 2) %></td><td><%# UserToolsExamIsFinish((System.Data.DataRowView)Container.DataItem, 3) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><a href="?Page=<%= Math.Max(1, Convert.ToInt32(sPage) - 1) %>&status=<%= status %>">上一页</a> 第 <%= sPage %> 页，共 <%= sPageAll %> 条 <a href="?Page=<%= Convert.ToInt32(sPage) + 1 %>&status=<%= status %>">下一页</a></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
