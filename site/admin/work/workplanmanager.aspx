<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workplanmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>工作计划</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>计划类型 <asp:DropDownList ID="drpWPType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">月度计划</asp:ListItem><asp:ListItem Value="2">季度计划</asp:ListItem><asp:ListItem Value="3">年度计划</asp:ListItem></asp:DropDownList></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>计划名称 <asp:TextBox ID="txtPName" runat="server" ToolTip="计划名称" required="required" /></div>
<div>计划内容 <asp:TextBox ID="txtPPlan" runat="server" /></div>
<div>完成情况 <asp:TextBox ID="txtPFinish" runat="server" /></div>
<div>完成率 <asp:TextBox ID="txtPRate" runat="server" /></div>
<div>得分 <asp:TextBox ID="txtPScore" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtPInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
