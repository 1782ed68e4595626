<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookoutsubscribelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>征订出库</title></head>
<body>
<form id="Form1" runat="server">
<div>单据ID <asp:TextBox ID="txtBSID" runat="server" /></div>
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>书名 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>单据状态 <asp:DropDownList ID="drpBSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">正常</asp:ListItem><asp:ListItem Value="1">已删除</asp:ListItem></asp:DropDownList></div>
<div>明细说明 <asp:DropDownList ID="drpSDDetail" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">已出库</asp:ListItem><asp:ListItem Value="0">未出库</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>书籍ISBN</th><th>书籍名称</th><th>状态</th><th>订单详情</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sBSID") %></td><td><%# Eval("sISBN") %></td><td><%# Eval("sBName") %></td><td><%# Eval("sIsDelText") %></td><td><%# Eval("sSDDetailText") %></td><td><a href='extbookoutsubscribemanager.aspx?ids=<%# Eval("iBSDID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
