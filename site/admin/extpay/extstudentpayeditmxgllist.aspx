<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpayeditmxgllist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学员缴费明细</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>序号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSPState1" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未提交</asp:ListItem><asp:ListItem Value="1">已提交</asp:ListItem><asp:ListItem Value="2">已确认</asp:ListItem><asp:ListItem Value="5">已审核</asp:ListItem></asp:DropDownList></div>
<div>是否免除 <asp:DropDownList ID="drpISExempt" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div><asp:Literal ID="labCName" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <asp:Button ID="btnNext" runat="server" Text="提交" OnClick="btnNext_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<div id="divEdit" runat="server" visible="false">已提交，不能再修改</div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>班级</th><th>姓名</th><th>应缴费用</th><th>实缴费用</th><th>费用状态</th><th>备注</th><th>应缴费用</th><th>实缴费用</th><th>应退费用</th><th>备注</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CbSelect" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sUserID") ? ((System.Data.DataRowView)Container.DataItem)["sUserID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyCIDName") ? ((System.Data.DataRowView)Container.DataItem)["sSkyCIDName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyUName") ? ((System.Data.DataRowView)Container.DataItem)["sSkyUName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSPayMoney") ? ((System.Data.DataRowView)Container.DataItem)["sPSPayMoney"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSPaidMoney") ? ((System.Data.DataRowView)Container.DataItem)["sPSPaidMoney"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSStateName") ? ((System.Data.DataRowView)Container.DataItem)["sPSStateName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSRemark") ? ((System.Data.DataRowView)Container.DataItem)["sPSRemark"] : "" %></td><td><asp:TextBox ID="txt应缴费用" runat="server" Text='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSPayMoney") ? ((System.Data.DataRowView)Container.DataItem)["sPSPayMoney"] : "" %>' /></td><td><asp:TextBox ID="txt实缴费用" runat="server" Text='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSPaidMoney") ? ((System.Data.DataRowView)Container.DataItem)["sPSPaidMoney"] : "" %>' /></td><td><asp:TextBox ID="txt应退费用" runat="server" /></td><td><asp:TextBox ID="txt备注" runat="server" Text='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPSRemark") ? ((System.Data.DataRowView)Container.DataItem)["sPSRemark"] : "" %>' /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><%= sSPID %></div>
</form>
</body>
</html>
