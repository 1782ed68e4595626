<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcalendar.extcalendarview" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>校历</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div><asp:Literal ID="litTitle" runat="server" /></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch2" runat="server" Text="刷新" OnClick="btnSearch2_Click" /> <asp:Button ID="btnSearch" runat="server" Text="导出" OnClick="btnSearch_Click" /></div>
<div><%= TermInfoHtml %></div>
<asp:Table ID="TabCourse" runat="server" border="1" CellSpacing="0" />
</form>
</body>
</html>
