<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.extrewardcfdetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>处罚明细</title></head>
<body>
<form id="Form1" runat="server">
<div>系部 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>奖惩项目 <asp:DropDownList ID="drpRID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>名称 <asp:TextBox ID="txtRDName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpRewardType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">奖励</asp:ListItem><asp:ListItem Value="2">处罚</asp:ListItem></asp:DropDownList></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>审核状态 <asp:DropDownList ID="drpWFState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">驳回修改</asp:ListItem><asp:ListItem Value="1">未审核</asp:ListItem><asp:ListItem Value="2">审核中</asp:ListItem><asp:ListItem Value="3">审核完成</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>名称</th><th>奖惩项目</th><th>类型</th><th>学号</th><th>姓名</th><th>状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("RDName") %></td><td><%# Eval("RID") %></td><td><%# Eval("RewardType") %></td><td><%# Eval("UserID") %></td><td><%# Eval("UserName") %></td><td><%# Eval("Wfstate") %></td><td><a href='extrewardcfdetailmanager.aspx?iID=<%# Eval("iID") %>'>编辑</a> <a href='extrewardcfdetailmanager.aspx?spCommandName=look&amp;iID=<%# Eval("iID") %>'>查看</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
