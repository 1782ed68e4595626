<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.signup.highreport" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报表</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>所有机构报表 <asp:Button ID="Button0" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
<div>所有机构考生详情 <asp:Button ID="Button1" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
<div>考生详情（按年份） <asp:TextBox ID="TextBox2" runat="server" /> <asp:Button ID="Button2" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
<div>考生详情明细 <asp:TextBox ID="TextBox3" runat="server" /> <asp:Button ID="Button3" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
<div>考生详情明细及考务 <asp:TextBox ID="TextBox4" runat="server" /> <asp:Button ID="Button4" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
