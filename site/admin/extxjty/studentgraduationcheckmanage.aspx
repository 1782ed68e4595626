<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extxjty.studentgraduationcheckmanage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>结业查看</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>平时成绩 <asp:TextBox ID="txtDName" runat="server" /></div>
<div>专业成绩 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>学号/姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>补考 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div>成绩类型 <asp:DropDownList ID="drpResultsType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学生状态 <asp:DropDownList ID="drpUserState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>补考成绩 <asp:TextBox ID="txtBKCJ" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>平时</th><th>专业</th><th>期中</th><th>期末</th><th>综合</th><th>成绩类型</th><th>补考成绩</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sResultsPS") %></td><td><%# Eval("sResultsZY") %></td><td><%# Eval("sResultsQZ") %></td><td><%# Eval("sResultsQM") %></td><td><%# Eval("sResultsZH") %></td><td><%# Eval("sResultsType") %></td><td><%# ShowItem(Eval("iResultsIsMakeup"), Eval("sResultsMakeup")) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
