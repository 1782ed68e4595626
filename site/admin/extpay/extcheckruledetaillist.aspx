<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckruledetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
<form id="Form1" runat="server">
<div>规则编码 <asp:TextBox ID="txtCRID" runat="server" /></div>
<div>周序号 <asp:DropDownList ID="drpWeekID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>规则编码</th><th>周序号</th><th>上班打卡是否启用</th><th>上班时间1</th><th>上班时间2</th><th>上班迟到</th><th>下班打卡是否启用</th><th>下班最早打卡</th><th>下班时间1</th><th>下班时间2</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("CRID") %></td><td><%# Eval("WeekID") %></td><td><%# Eval("InTimeEnable") %></td><td><%# Eval("InTimeS") %></td><td><%# Eval("InTimeE") %></td><td><%# Eval("InTimeC") %></td><td><%# Eval("OutTimeEnable") %></td><td><%# Eval("OutTimeZ") %></td><td><%# Eval("OutTimeS") %></td><td><%# Eval("OutTimeE") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
