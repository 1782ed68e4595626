<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainplanlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>培训计划</title></head>
<body>
<form id="Form1" runat="server">
<div>编号 <asp:TextBox ID="txtTrainID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpTPState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>发布状态 <asp:DropDownList ID="drpExtTPState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">已发布</asp:ListItem><asp:ListItem Value="0">未发布</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>名称</th><th>开始</th><th>结束</th><th>负责人</th><th>状态</th><th>发布</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("TrainID") %></td><td><%# Eval("TrainName") %></td><td><%# Eval("StartTime") %></td><td><%# Eval("EndTime") %></td><td><%# Eval("UserName") %></td><td><%# Eval("TPState") %></td><td><%# Eval("ExtTPState") %></td><td><a href='exttrainplanmanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
