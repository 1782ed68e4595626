<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extreg.extstudentregistrationlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>生源信息管理</title></head>
<body>
<form id="Form1" runat="server">
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>系部 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>缴费类型 <asp:DropDownList ID="drpSJType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>是否缴费 <asp:DropDownList ID="drpSIsOutMoney" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>报名状态 <asp:DropDownList ID="drpExtRegState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未报名</asp:ListItem><asp:ListItem Value="1">已报名</asp:ListItem></asp:DropDownList></div>
<div>审核状态 <asp:DropDownList ID="drpWFState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">驳回修改</asp:ListItem><asp:ListItem Value="1">未审核</asp:ListItem><asp:ListItem Value="2">审核中</asp:ListItem><asp:ListItem Value="3">审核完成</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>身份证号</th><th>系部</th><th>班级</th><th>缴费类型</th><th>报名状态</th><th>生成时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sSInd") %></td><td><%# Eval("sSkyDepartment") %></td><td><%# Eval("sSkyClass") %></td><td><%# Eval("sSJType") %></td><td><%# Eval("sExtRegState") %></td><td><%# Eval("dCreateDate") %></td><td><a href='extstudentregistrationmanager.aspx?iID=<%# Eval("iID") %>'>编辑</a> <a href='extstudentregistrationmanager.aspx?sAction=view&amp;iID=<%# Eval("iID") %>'>查看</a> <a href='extstudentregistrationclass.aspx?id=<%# Eval("sUserID") %>'>分班</a> <a href='extstudentregistrationexport.aspx?id=<%# Eval("iID") %>'>导出</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
