<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>流程设计</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>流程名称 <asp:TextBox ID="txtFLowName" runat="server" required="required" ToolTip="流程名称" /></div>
<div>状态 <asp:DropDownList ID="drpFlowState" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>表单名称 <asp:TextBox ID="txtFormName" runat="server" /></div>
<div>表单地址 <asp:TextBox ID="txtFormAddr" runat="server" /></div>
<div>流程地址 <asp:TextBox ID="txtFlowAddr" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpFlowType" runat="server"><asp:ListItem Value="1">通用流程</asp:ListItem></asp:DropDownList></div>
<div>流程图片 <asp:TextBox ID="txtFlowImages" runat="server" /></div>
<div>流程说明 <asp:TextBox ID="txtFlowInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>同意时执行的SQL <asp:TextBox ID="txtFAgreeSQL" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>反对时执行的SQL <asp:TextBox ID="txtFDenySQL" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>回退时执行的SQL <asp:TextBox ID="txtFBackSQL" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>备注 <asp:TextBox ID="txtFLowNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
