<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcalendar.extcalendarlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>校历</title></head>
<body>
<form id="Form1" runat="server">
<div>标题 <asp:TextBox ID="txtCTitle" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtCInfo" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpCalType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">校历事项</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>标题</th><th>类型</th><th>开始日期</th><th>结束日期</th><th>内容</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCTitle") %></td><td><%# Eval("sCalType") %></td><td><%# Eval("sStartDate") %></td><td><%# Eval("sEndDate") %></td><td><%# Eval("sCInfo") %></td><td><a href='extcalendarmanager.aspx?iID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
