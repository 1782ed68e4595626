<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.signup.extsignupmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员点击信息处理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>报名分类 <asp:DropDownList ID="drpSUTID" runat="server" /></div>
<div>日期 <asp:TextBox ID="txtStartDate" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" required="required" ToolTip="姓名" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtUserEmail" runat="server" /></div>
<div>金额 <asp:TextBox ID="txtUserMoney" runat="server" /></div>
<div>地址 <asp:TextBox ID="txtUserAddr" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSUState" runat="server"><asp:ListItem Value="0">未处理</asp:ListItem><asp:ListItem Value="1">已处理</asp:ListItem></asp:DropDownList></div>
<div>备注 <asp:TextBox ID="txtUserNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>管理员备注 <asp:TextBox ID="txtAdmingNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
