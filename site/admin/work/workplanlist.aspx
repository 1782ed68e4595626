<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workplanlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工作计划</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>部门 <asp:TextBox ID="txtDeptName" runat="server" /></div>
<div>计划类型 <asp:DropDownList ID="drpWPType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">月度计划</asp:ListItem><asp:ListItem Value="2">季度计划</asp:ListItem><asp:ListItem Value="3">年度计划</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>期间</th><th>类型</th><th>姓名</th><th>计划名称</th><th>计划内容</th><th>完成情况</th><th>完成率</th><th>得分</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sDateID") %></td><td><%# Eval("sWPType") %></td><td><%# Eval("UserName") %></td><td><%# Eval("sPName") %></td><td><%# Eval("sPPlan") %></td><td><%# Eval("sPFinish") %></td><td><%# Eval("fPRate") %></td><td><%# Eval("sPScore") %></td><td><a href='workplanmanager.aspx?sID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
