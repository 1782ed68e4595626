<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooksupplierslist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>供应商</title></head>
<body>
<form id="Form1" runat="server">
<div>编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>联系人 <asp:TextBox ID="txtCUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtCTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtCEmail" runat="server" /></div>
<div>创建日期 <asp:TextBox ID="txtCreateDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>名称</th><th>联系人</th><th>联系电话</th><th>邮箱地址</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCName") %></td><td><%# Eval("sCUser") %></td><td><%# Eval("sCTel") %></td><td><%# Eval("sCEmail") %></td><td><a href='extbooksuppliersmanager.aspx?id=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
