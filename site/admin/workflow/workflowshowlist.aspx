<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowshowlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员访问工作流列表</title></head>
<body>
<form id="Form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>流程名称 <asp:TextBox ID="txtFLowName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpFlowState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>表单名称 <asp:TextBox ID="txtFormName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpFlowType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">通用流程</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>流程编码</th><th>流程名称</th><th>类型</th><th>状态</th><th>表单名称</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sFlowID") %></td><td><%# Eval("sFLowName") %></td><td><%# Eval("sFlowType") %></td><td><%# Eval("sFlowState") %></td><td><%# Eval("sFormName") %></td><td><a href='workflowmanager.aspx?id=<%# Eval("iID") %>'>编辑</a> <a href='workflowdetailjsview.aspx?id=<%# Eval("sFlowID") %>'>流程图</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
