<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckcardteachersum" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考勤统计(按教师)</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学生类型 <asp:DropDownList ID="drpStudentType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>编号</th><th>工号</th><th>姓名</th><th>签到次数</th><th>签退次数</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sKeyID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sName") %></td><td><%# Eval("签到次数") %></td><td><%# Eval("签退次数") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
