<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workscoregradelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>评分等级</title></head>
<body>
<form id="Form1" runat="server">
<div>编号 <asp:TextBox ID="txtSGID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtSGName" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtSGInfo" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtSGNote" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>名称</th><th>说明</th><th>备注</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sSGID") %></td><td><%# Eval("sSGName") %></td><td><%# Eval("sSGInfo") %></td><td><%# Eval("sSGNote") %></td><td><a href='workscoregrademanager.aspx?sID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
