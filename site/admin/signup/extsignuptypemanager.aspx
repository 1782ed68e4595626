<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.signup.extsignuptypemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报名类型</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>类型名称 <asp:TextBox ID="txtSUTName" runat="server" required="required" ToolTip="类型名称" /></div>
<div>启用 <asp:DropDownList ID="drpIsEnable" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtStartDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div>联系人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtSUTInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
