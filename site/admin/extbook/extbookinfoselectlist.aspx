<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookinfoselectlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图书信息</title></head>
<body>
<form id="Form1" runat="server">
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>书名 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>出版社 <asp:DropDownList ID="drpBookPress" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>书库 <asp:DropDownList ID="drpBookHouse" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>书架号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>类别编码 <asp:TextBox ID="txtTypeID" runat="server" /></div>
<div>图书类别 <asp:DropDownList ID="drpBookType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>ISBN书号</th><th>书名</th><th>作者</th><th>出版社</th><th>单价</th><th>类别编号</th><th>书架编号</th><th>书库</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sISBN") %></td><td><%# Eval("sBName") %></td><td><%# Eval("sBookAuthor") %></td><td><%# Eval("sBookPress") %></td><td><%# Eval("sBookPrice") %></td><td><%# Eval("sTypeID") %></td><td><%# Eval("sSID") %></td><td><%# Eval("sBookHouse") %></td><td><a href='extbookinfomanager.aspx?id=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
