<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookstocklist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>库存</title></head>
<body>
<form id="Form1" runat="server">
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>ISBN书号</th><th>库存</th><th>数量</th><th>总数量</th><th>单价</th><th>总价</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sISBN") %></td><td><%# Eval("iStock") %></td><td><%# Eval("iBCount") %></td><td><%# Eval("iBAllCount") %></td><td><%# Eval("eBookPrice") %></td><td><%# Eval("eBookALLPrice") %></td><td><a href='extbookstockmanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
