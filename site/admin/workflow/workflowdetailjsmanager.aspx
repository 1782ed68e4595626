<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowdetailjsmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>工作流定义</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>流程名称 <asp:TextBox ID="txtFlowName" runat="server" /></div>
<div>流程图脚本 <asp:TextBox ID="txtResult" runat="server" TextMode="MultiLine" Rows="12" Columns="100" /></div>
<div><asp:Button ID="btnCreate" runat="server" Text="生成" OnClick="btnCreate_Click" /> <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
