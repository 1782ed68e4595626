<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaysumspid" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"></asp:DropDownList></div>
<div>批次名称 <asp:TextBox ID="txtSPName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSPState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未提交</asp:ListItem><asp:ListItem Value="1">已提交</asp:ListItem><asp:ListItem Value="2">已确认</asp:ListItem><asp:ListItem Value="5">已审核</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr></tr></HeaderTemplate>
<ItemTemplate><tr></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<us:UsChart ID="UsChart1" runat="server" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><%= sSPID %></div>
</form>
</body>
</html>
