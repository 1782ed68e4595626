<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.workrankpost" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职位工作记录排名</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>部门 <asp:DropDownList ID="drpUserGroup" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>部门 <asp:TextBox ID="txtDeptName" runat="server" /></div>
<div>部门 <asp:TextBox ID="txtDeptID" runat="server" /></div>
<div>岗位 <asp:DropDownList ID="drpPostID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>姓名</th><th>工作内容</th><th>原因</th><th>应耗时(分钟)</th><th>实耗时(分钟)</th><th>超时警示</th><th>反馈时限</th><th>职位类型</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("NAME") %></td><td><%# Eval("CONTENT") %></td><td><%# Eval("FIND") %></td><td><%# Eval("PERTIME") %></td><td><%# Eval("TIMEBKN") %></td><td><%# Eval("ALARM") %></td><td><%# Eval("FEEDBACK") %></td><td><%# Eval("TYPE") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
