<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowactivitydetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>审核步骤</title></head>
<body>
<form id="Form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>表单名称 <asp:TextBox ID="txtFormName" runat="server" /></div>
<div>步骤编码 <asp:TextBox ID="txtFDetailID" runat="server" /></div>
<div>步骤名称 <asp:TextBox ID="txtFDetailName" runat="server" /></div>
<div>角色 <asp:TextBox ID="txtRoleID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>流程编码</th><th>表单名称</th><th>表单ID</th><th>步骤编码</th><th>步骤名称</th><th>角色</th><th>经办人</th><th>说明</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sFlowID") %></td><td><%# Eval("sFormName") %></td><td><%# Eval("sFormID") %></td><td><%# Eval("sFDetailID") %></td><td><%# Eval("sFDetailName") %></td><td><%# Eval("sRoleID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sFShow") %></td><td><a href='workflowactivitydetailmanager.aspx?ID=<%# Eval("iID") %>'>编辑</a> <a href='workflowauditingnext.aspx?iID=<%# Eval("iID") %>'>审核</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
