<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.basic.usertreeselectarmy" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>人员选择</title></head>
<body>
<form id="Form1" runat="server">
<div><%= TreeHTML %></div>
<div><%= SelectHTML %></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Button ID="btnSubmit" runat="server" Text="确定" UseSubmitBehavior="false" /></div>
<asp:Literal ID="litScript" runat="server" />
</form>
</body>
</html>
