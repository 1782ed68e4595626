<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extxjty.studentgraduationchecklist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>学生离校管理</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>姓名/学号 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>审核状态 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem><asp:ListItem Value="1">审核通过</asp:ListItem><asp:ListItem Value="2">审核不通过</asp:ListItem></asp:DropDownList></div>
<div>审核日期（至） <asp:TextBox ID="txtSWJSDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>院系</th><th>班级</th><th>学籍状态</th><th>总学分</th><th>补考门数</th><th>审核状态</th><th>审核日期</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("sUserID") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sSkyDName") %></td><td><%# Eval("sSkyCName") %></td><td><%# Eval("sSState") %></td><td><%# Eval("iSCorse") %></td><td><%# Eval("iSMakeUpNumber") %></td><td><%# Eval("sSCheckType") %></td><td><%# Eval("dUpdateDate") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div>审核为 <asp:DropDownList ID="drpSCheckType1" runat="server"><asp:ListItem Value="1">审核通过</asp:ListItem><asp:ListItem Value="2">审核不通过</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSave" runat="server" Text="审核" OnClick="btnSave_Click" /> <asp:Button ID="btnSave2" runat="server" Text="办理离校" OnClick="btnSave2_Click" /></div>
<div>离校日期 <asp:TextBox ID="byDate" runat="server" /></div>
<div><asp:Button ID="btnNumber" runat="server" Text="班级离校办理" OnClick="btnNumber_Click" /></div>
</form>
</body>
</html>
