<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckcardstudentsumstudentdetail" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考勤详情</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学生类型 <asp:DropDownList ID="drpStudentType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Label ID="labInfo" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>REID</th><th>CName</th><th>MonthCount</th><th>WeekCount</th><th>TheDayCount</th><th>LeadCount</th><th>OutSchool</th><th>UsValue</th><th>REID</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("REID") ? ((System.Data.DataRowView)Container.DataItem)["REID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("CName") ? ((System.Data.DataRowView)Container.DataItem)["CName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("MonthCount") ? ((System.Data.DataRowView)Container.DataItem)["MonthCount"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("WeekCount") ? ((System.Data.DataRowView)Container.DataItem)["WeekCount"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("TheDayCount") ? ((System.Data.DataRowView)Container.DataItem)["TheDayCount"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("LeadCount") ? ((System.Data.DataRowView)Container.DataItem)["LeadCount"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("OutSchool") ? ((System.Data.DataRowView)Container.DataItem)["OutSchool"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("UsValue") ? ((System.Data.DataRowView)Container.DataItem)["UsValue"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("REID") ? ((System.Data.DataRowView)Container.DataItem)["REID"] : "" %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
