<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentclassrulemanage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工资计算规则</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtSkyPID" runat="server" /></div>
<div><asp:Literal ID="labCName" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpSex" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>计算规则 <asp:DropDownList ID="drpRuleID" runat="server"></asp:DropDownList></div>
<div><input type="button" id="btnShow" runat="server" value="显示" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Button ID="btnNext" runat="server" Text="提交" OnClick="btnNext_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>性别</th><th>班级</th><th>月份</th><th>计算规则方式</th><th>计算规则</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="cbtnID" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyPID") ? ((System.Data.DataRowView)Container.DataItem)["sSkyPID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSkyPID") ? ((System.Data.DataRowView)Container.DataItem)["sSkyPID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sUserName") ? ((System.Data.DataRowView)Container.DataItem)["sUserName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSex") ? ((System.Data.DataRowView)Container.DataItem)["sSex"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sClassName") ? ((System.Data.DataRowView)Container.DataItem)["sClassName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("yearmonth") ? ((System.Data.DataRowView)Container.DataItem)["yearmonth"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCheckType") ? ((System.Data.DataRowView)Container.DataItem)["sCheckType"] : "" %></td><td><asp:DropDownList ID="drpSkyRuleID" runat="server" /><asp:HiddenField ID="hfvalue" runat="server" Value='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCheckType") ? ((System.Data.DataRowView)Container.DataItem)["sCheckType"] : "" %>' /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
