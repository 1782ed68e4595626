<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.worksumdept" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>部门工作量统计</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>部门 <asp:TextBox ID="txtDeptName" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>部门</th><th>完成工作计划数</th><th>工作计划设置数</th><th>完成目标数</th><th>剩余目标数</th><th>消费积分</th><th>总得分</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("DeptFullName") %></td><td><%# Eval("PlanFinish") %></td><td><%# Eval("PlanCount") %></td><td><%# Eval("PPlanFinish") %></td><td><%# Eval("PPlanNoDo") %></td><td><%# Eval("CostScore") %></td><td><%# Eval("SumScore") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
