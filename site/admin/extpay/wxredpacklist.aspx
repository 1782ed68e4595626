<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.wxredpacklist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业微信红包</title></head>
<body>
<form id="Form1" runat="server">
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpRPState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>规则 <asp:DropDownList ID="drpRPRuleID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpRPType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>应用ID <asp:TextBox ID="txtAgentID" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtRPTitle" runat="server" /></div>
<div>流水号 <asp:TextBox ID="txtRPSeqNO" runat="server" /></div>
<div>发送数据 <asp:TextBox ID="txtSData" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>状态</th><th>规则</th><th>类型</th><th>应用ID</th><th>标题</th><th>流水号</th><th>时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sUserID") ? ((System.Data.DataRowView)Container.DataItem)["sUserID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sUserName") ? ((System.Data.DataRowView)Container.DataItem)["sUserName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRPState") ? ((System.Data.DataRowView)Container.DataItem)["sRPState"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRPRuleID") ? ((System.Data.DataRowView)Container.DataItem)["sRPRuleID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRPType") ? ((System.Data.DataRowView)Container.DataItem)["sRPType"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sAgentID") ? ((System.Data.DataRowView)Container.DataItem)["sAgentID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRPTitle") ? ((System.Data.DataRowView)Container.DataItem)["sRPTitle"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRPSeqNO") ? ((System.Data.DataRowView)Container.DataItem)["sRPSeqNO"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("dCreateDate") ? ((System.Data.DataRowView)Container.DataItem)["dCreateDate"] : "" %></td><td><a href='wxredpackmanager.aspx?ID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
