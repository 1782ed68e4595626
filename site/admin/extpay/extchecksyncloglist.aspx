<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extchecksyncloglist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考勤云端同步日志</title></head>
<body>
<form id="Form1" runat="server">
<div>同步类型 <asp:DropDownList ID="drpSyncType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1000">学生信息</asp:ListItem><asp:ListItem Value="9999">报名考试费用</asp:ListItem><asp:ListItem Value="1001">报名考试费用[支付]</asp:ListItem></asp:DropDownList></div>
<div>发送数据 <asp:TextBox ID="txtSData" runat="server" /></div>
<div>接收数据 <asp:TextBox ID="txtRData" runat="server" /></div>
<div>返回信息 <asp:TextBox ID="txtSReturn" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>同步类型</th><th>发送数据</th><th>接收数据</th><th>返回信息</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSyncType") ? ((System.Data.DataRowView)Container.DataItem)["sSyncType"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSData") ? ((System.Data.DataRowView)Container.DataItem)["sSData"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRData") ? ((System.Data.DataRowView)Container.DataItem)["sRData"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSReturn") ? ((System.Data.DataRowView)Container.DataItem)["sSReturn"] : "" %></td><td><a href='extchecksynclogmanager.aspx?ID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
