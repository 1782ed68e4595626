<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.analysis.scorebakdatelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考试情况(历史存储)</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:CheckBoxList ID="cblDateID" runat="server" RepeatDirection="Horizontal" /></div>
<div>类别 <asp:DropDownList ID="drpLType" runat="server"><asp:ListItem Value="0">部门</asp:ListItem><asp:ListItem Value="1">个人</asp:ListItem></asp:DropDownList></div>
<div>部门 <asp:TextBox ID="txtDeptID" runat="server" /></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">报表</asp:LinkButton> <asp:LinkButton ID="LnkBViewDT" runat="server" OnClick="SkyLnkBAMD_Click">明细</asp:LinkButton> <asp:LinkButton ID="LnkBViewTJ" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"></HeaderTemplate>
<ItemTemplate><tr><%# string.Concat(System.Array.ConvertAll(((System.Data.DataRowView)Container.DataItem).Row.ItemArray, o => "<td>" + System.Web.HttpUtility.HtmlEncode(o) + "</td>")) %></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
