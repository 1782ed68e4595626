<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaylist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>缴费商品</title></head>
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
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>缴费商品ID</th><th>skyyid</th><th>学校ID</th><th>班级ID</th><th>学费总额</th><th>住宿费总额</th><th>操作人ID</th><th>操作人姓名</th><th>创建时间</th><th>是否删除</th><th>是否归档</th><th>状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iid") ? ((System.Data.DataRowView)Container.DataItem)["iid"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sskyyid") ? ((System.Data.DataRowView)Container.DataItem)["sskyyid"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sskydid") ? ((System.Data.DataRowView)Container.DataItem)["sskydid"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sskycid") ? ((System.Data.DataRowView)Container.DataItem)["sskycid"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("i学费总额") ? ((System.Data.DataRowView)Container.DataItem)["i学费总额"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("i住宿费总额") ? ((System.Data.DataRowView)Container.DataItem)["i住宿费总额"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("screateby") ? ((System.Data.DataRowView)Container.DataItem)["screateby"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("screateusername") ? ((System.Data.DataRowView)Container.DataItem)["screateusername"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("dcreatedate") ? ((System.Data.DataRowView)Container.DataItem)["dcreatedate"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sisdel") ? ((System.Data.DataRowView)Container.DataItem)["sisdel"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sisarchiving") ? ((System.Data.DataRowView)Container.DataItem)["sisarchiving"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sstate") ? ((System.Data.DataRowView)Container.DataItem)["sstate"] : "" %></td><td><a href='extstudentpaymanager.aspx?sSysID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
