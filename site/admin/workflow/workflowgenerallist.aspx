<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgenerallist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>通用表单</title></head>
<body>
<h3><%= sGeneralName %></h3>
<form id="Form1" runat="server">
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>流程 <asp:DropDownList ID="drpFlowID" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpWFState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">暂存</asp:ListItem><asp:ListItem Value="1">审核中</asp:ListItem><asp:ListItem Value="1000">同意</asp:ListItem><asp:ListItem Value="1001">反对</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>标题</th><th>申请人</th><th>电话</th><th>部门</th><th>申请日期</th><th>状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserTitle") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sUserTel") %></td><td><%# Eval("sDeptName") %></td><td><%# Eval("sSQDate") %></td><td><%# Eval("sWFState") %></td><td><a href='workflowgeneralmanager.aspx?id=<%# Eval("iID") %>&bs=read'>查看</a> <asp:LinkButton ID="lnkLeaveQuit" runat="server" CommandArgument='<%# Eval("iID") %>' OnCommand="LeaveQuit" OnClientClick="return confirm('确认撤回？');">撤回</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
