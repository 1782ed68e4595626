<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooktypelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图书类别</title></head>
<body>
<form id="Form1" runat="server">
<div>类别编码 <asp:TextBox ID="txtTypeID" runat="server" /></div>
<div>类别名称 <asp:TextBox ID="txtTypeName" runat="server" /></div>
<div>父类编码 <asp:TextBox ID="txtParentID" runat="server" /></div>
<div>启用 <asp:DropDownList ID="drpIsExpand" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="A">启用</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编码</th><th>名称</th><th>父级编码</th><th>启用状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sTypeID") %></td><td><%# Eval("sTypeName") %></td><td><%# Eval("sParentID") %></td><td><%# Eval("sIsExpand") %></td><td><a href='extbooktypemanager.aspx?id=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
