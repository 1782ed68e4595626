<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckcardstudentlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学生考勤打卡记录</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>编号 <asp:TextBox ID="txtKeyID" runat="server" /></div>
<div>角色 <asp:DropDownList ID="drpRoleID" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">学生</asp:ListItem><asp:ListItem Value="2">教师</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>学生类型 <asp:DropDownList ID="drpStudentType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>姓名 <asp:TextBox ID="txtEName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpEState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">无效</asp:ListItem><asp:ListItem Value="1">有效</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpEType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">签到</asp:ListItem><asp:ListItem Value="1">签退</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>角色</th><th>用户编号</th><th>姓名</th><th>状态</th><th>类型</th><th>打卡时间</th><th>创建时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>' /></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sKeyID") ? ((System.Data.DataRowView)Container.DataItem)["sKeyID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sRoleID") ? ((System.Data.DataRowView)Container.DataItem)["sRoleID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sUserID") ? ((System.Data.DataRowView)Container.DataItem)["sUserID"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sEName") ? ((System.Data.DataRowView)Container.DataItem)["sEName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sEState") ? ((System.Data.DataRowView)Container.DataItem)["sEState"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sEType") ? ((System.Data.DataRowView)Container.DataItem)["sEType"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("dCardDate") ? ((System.Data.DataRowView)Container.DataItem)["dCardDate"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("dCreateDate") ? ((System.Data.DataRowView)Container.DataItem)["dCreateDate"] : "" %></td><td><a href='extcheckcardmanager.aspx?iID=<%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("iID") ? ((System.Data.DataRowView)Container.DataItem)["iID"] : "" %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
