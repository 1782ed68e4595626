<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extreg.extstudentregistrationsumfessional" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<%@ Register Src="extstudentregistrationsumnav.ascx" TagName="extstudentregistrationsumnav" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>招生专业报名统计</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<uc1:extstudentregistrationsumnav ID="extstudentregistrationsumnav" runat="server" />
<div>系部 <asp:DropDownList ID="drpSkyDID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>编号 <asp:TextBox ID="txtTrainID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>专业</th><th>系部</th><th>单位</th><th>学号</th><th>姓名</th><th>报名状态</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sSkyPID") %></td><td><%# Eval("sSkyDepartment") %></td><td><%# Eval("sSkyCName") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sExtRegState") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
