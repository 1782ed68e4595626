<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extlecture.extv2lecturesumlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系列讲座汇总</title></head>
<body>
<form id="Form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>教师 <asp:DropDownList ID="drpUserID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>教师姓名 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<div><asp:Literal ID="litTitle" runat="server" /></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>教师号</th><th>教师名</th><th>所属部门</th><th>讲座年度</th><th>开始时间</th><th>截止时间</th><th>第几周</th><th>总讲座数</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sSkyDID") %></td><td><%# Eval("sYear") %></td><td><%# Eval("dCreateDate") %></td><td><%# Eval("iID") %></td><td><%# Eval("sUState2013") %></td><td><%# Eval("iNum") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
