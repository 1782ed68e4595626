<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckrulelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>考勤规则</title></head>
<body>
<form id="Form1" runat="server">
<div>规则编码 <asp:TextBox ID="txtCRID" runat="server" /></div>
<div>规则名称 <asp:TextBox ID="txtCRName" runat="server" /></div>
<div>角色 <asp:DropDownList ID="drpRoleID" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">学生</asp:ListItem><asp:ListItem Value="2">教师</asp:ListItem></asp:DropDownList></div>
<div>显示顺序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>规则编码</th><th>规则名称</th><th>适应对象</th><th>显示顺序</th><th>时间段</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCRID") ? ((System.Data.DataRowView)Container.DataItem)["sCRID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCRName") ? ((System.Data.DataRowView)Container.DataItem)["sCRName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRoleID") ? ((System.Data.DataRowView)Container.DataItem)["sRoleID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sShowID") ? ((System.Data.DataRowView)Container.DataItem)["sShowID"] : "" %></td><td><a href='extcheckruledetaillist.aspx?CRID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sCRID") ? ((System.Data.DataRowView)Container.DataItem)["sCRID"] : "" %>'>时间段</a></td><td><a href='extcheckrulemanager.aspx?id=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
