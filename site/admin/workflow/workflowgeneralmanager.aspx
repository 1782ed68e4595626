<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneralmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>通用表单</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流程 <asp:DropDownList ID="drpFlowID" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>申请人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtUserAttach" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtUserInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged" /></div>
<div>学生 <asp:DropDownList ID="drpUserID" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
