<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpayeditlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学生缴费</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"></asp:DropDownList></div>
<div>班级名称 <asp:TextBox ID="txtSkyCName" runat="server" /></div>
<div>批次名称 <asp:TextBox ID="txtSPName" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSPState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未提交</asp:ListItem><asp:ListItem Value="1">已提交</asp:ListItem><asp:ListItem Value="2">已确认</asp:ListItem><asp:ListItem Value="5">已审核</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学期</th><th>年级</th><th>专业</th><th>班级</th><th>002姓名</th><th>学号</th><th>缴费状态</th><th>审批状态</th><th>审批人员</th><th>审批时间</th><th>计算规则</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyTName") ? ((System.Data.DataRowView)Container.DataItem)["sSkyTName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("gradename") ? ((System.Data.DataRowView)Container.DataItem)["gradename"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("kindname") ? ((System.Data.DataRowView)Container.DataItem)["kindname"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyCName") ? ((System.Data.DataRowView)Container.DataItem)["sSkyCName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSPName") ? ((System.Data.DataRowView)Container.DataItem)["sSPName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSPPID") ? ((System.Data.DataRowView)Container.DataItem)["sSPPID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSPState") ? ((System.Data.DataRowView)Container.DataItem)["sSPState"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCheckState") ? ((System.Data.DataRowView)Container.DataItem)["sCheckState"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCheckBy") ? ((System.Data.DataRowView)Container.DataItem)["sCheckBy"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("checSPDate") ? ((System.Data.DataRowView)Container.DataItem)["checSPDate"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("checkstate") ? ((System.Data.DataRowView)Container.DataItem)["checkstate"] : "" %></td><td><a href='extstudentpayeditmxgllist.aspx?iID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
