<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcalendar.extcalendarmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>校历</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>标题 <asp:TextBox ID="txtCTitle" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpCalType" runat="server"><asp:ListItem Value="1">校历事项</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtStartDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtCInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
