<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examerrorlist" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>错题本</title></head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>试题编号</th><th>我的答案</th><th>标准答案</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sDID") %></td><td><%# Eval("sDUserAnswer") %></td><td><%# Eval("sDAnswer") %></td><td><a href='examerrormanager.aspx?ID=<%# Eval("iID") %>'>查看</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><a href="?page=<%= Math.Max(1, Convert.ToInt32(sPage) - 1) %>&docstatus=<%= status %>">上一页</a> 第 <%= sPage %> 页，共 <%= sPageAll %> 条 <a href="?page=<%= Convert.ToInt32(sPage) + 1 %>&docstatus=<%= status %>">下一页</a></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
