<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamplanlistselect" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试计划</title></head>
<body>
<form id="Form1" runat="server">
<div>考试计划名称 <asp:TextBox ID="txtEppName" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>考试类型 <asp:DropDownList ID="drpEppType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">考试</asp:ListItem><asp:ListItem Value="1">测验</asp:ListItem></asp:DropDownList></div>
<div>考试方式 <asp:DropDownList ID="drpEppMode" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">在线</asp:ListItem><asp:ListItem Value="1">线下</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>考试编号</th><th>考试计划名称</th><th>试卷编号</th><th>考试类型</th><th>考试方式</th><th>开始日期</th><th>结束日期</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sEppID") %></td><td><%# Eval("sEppName") %></td><td><%# Eval("sEPID") %></td><td><%# Eval("sEppType") %></td><td><%# Eval("sEppMode") %></td><td><%# Eval("sEppStartDate") %></td><td><%# Eval("sEppEndDate") %></td><td><a href='extexamplanmanager.aspx?TID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
