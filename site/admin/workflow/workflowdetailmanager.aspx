<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowdetailmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>工作流步骤</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>流程名称 <asp:TextBox ID="txtFlowName" runat="server" /></div>
<div>步骤编码 <asp:TextBox ID="txtFDetailID" runat="server" /></div>
<div>步骤名称 <asp:TextBox ID="txtFDetailName" runat="server" required="required" ToolTip="步骤名称" /></div>
<div>上级步骤 <asp:TextBox ID="txtParentID" runat="server" /></div>
<div>顺序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>指派角色 <asp:TextBox ID="txtRoleName" runat="server" /> <asp:TextBox ID="txtRoleID" runat="server" /></div>
<div>指派人 <asp:TextBox ID="txtUserName" runat="server" /> <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>下一步角色 <asp:TextBox ID="txtToRoleName" runat="server" /> <asp:TextBox ID="txtToRoleID" runat="server" /></div>
<div>下一步审核人 <asp:TextBox ID="txtToUserName" runat="server" /> <asp:TextBox ID="txtToUserID" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpFDetailState" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpFDetailType" runat="server"><asp:ListItem Value="p">普通步骤</asp:ListItem><asp:ListItem Value="yb">终止</asp:ListItem><asp:ListItem Value="fb">阻塞</asp:ListItem><asp:ListItem Value="1000">终止流程</asp:ListItem></asp:DropDownList></div>
<div>步骤执行的SQL <asp:TextBox ID="txtFDSQL" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>说明 <asp:TextBox ID="txtFDetailInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
