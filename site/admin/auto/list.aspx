<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.autolist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通用列表</title></head>
<body>
<form id="Form2" runat="server">
<h3><asp:Literal ID="litAutoTitle1" runat="server" /></h3>
<div><asp:Literal ID="litAutoTitle2" runat="server" /> <asp:Panel ID="Panel1" runat="server"></asp:Panel> <asp:Button ID="btnSearch" runat="server" Text="查询" OnCommand="btnSearch_Click" /></div>
<div><asp:Literal ID="litAutoTitle3" runat="server" /> <asp:Panel ID="Panel2" runat="server"></asp:Panel></div>
<div><asp:Literal ID="litAutoTitle4" runat="server" /><asp:Literal ID="Literal1" runat="server" /></div>
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvList_Sorting" OnRowDataBound="gvList_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" id="iDeleteList" runat="server" value='<%# Eval("iDeleteList") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<us:UsChart ID="UsChart1" runat="server" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
