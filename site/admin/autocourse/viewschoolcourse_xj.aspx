<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.autocourse.viewschoolcourse_xj" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>调课排课管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server"></asp:DropDownList></div>
<div>显示方式 <asp:DropDownList ID="drpShowType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpShowType_SelectedIndexChanged"><asp:ListItem Value="1">行政班</asp:ListItem><asp:ListItem Value="2">教学班</asp:ListItem><asp:ListItem Value="4">上课时间表</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Button ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" /></div>
<asp:Table ID="TabCourse" runat="server" CssClass="course" />
<div><asp:Literal ID="litJavaScript" runat="server" /></div>
</form>
</body>
</html>
