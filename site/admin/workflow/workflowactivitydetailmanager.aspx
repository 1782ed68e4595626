<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowactivitydetailmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>工作流程节点配置</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>表单名称 <asp:TextBox ID="txtFormName" runat="server" /></div>
<div>表单ID <asp:TextBox ID="txtFormID" runat="server" /></div>
<div>表单地址 <asp:TextBox ID="txtFormAddr" runat="server" /></div>
<div>步骤编码 <asp:TextBox ID="txtFDetailID" runat="server" /></div>
<div>步骤名称 <asp:TextBox ID="txtFDetailName" runat="server" required="required" ToolTip="步骤名称" /></div>
<div>角色 <asp:TextBox ID="txtRoleID" runat="server" /></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>下一步角色 <asp:TextBox ID="txtToRoleID" runat="server" /></div>
<div>下一步用户 <asp:TextBox ID="txtToUserID" runat="server" /></div>
<div>显示信息 <asp:TextBox ID="txtFShow" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>审核 <asp:DropDownList ID="drpFAudit" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div>已处理 <asp:DropDownList ID="drpYesNo" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div>说明 <asp:TextBox ID="txtFInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>状态 <asp:DropDownList ID="drpFActivityState" runat="server"><asp:ListItem Value="未审核">未审核</asp:ListItem><asp:ListItem Value="1000">同意</asp:ListItem><asp:ListItem Value="1001">反对</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
