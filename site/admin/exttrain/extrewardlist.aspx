<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.extrewardlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>奖励列表</title></head>
<body>
<form id="Form1" runat="server">
<div>编号 <asp:TextBox ID="txtRID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtRName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpRewardType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">奖励</asp:ListItem><asp:ListItem Value="2">处罚</asp:ListItem></asp:DropDownList></div>
<div>类别 <asp:DropDownList ID="drpRewardCType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>名称</th><th>类型</th><th>类别</th><th>方式</th><th>金额</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("RID") %></td><td><%# Eval("RName") %></td><td><%# Eval("RewardType") %></td><td><%# Eval("RewardCType") %></td><td><%# Eval("RewardMeans") %></td><td><%# Eval("RewardAmount") %></td><td><a href='extrewardmanager.aspx?IDValue=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
