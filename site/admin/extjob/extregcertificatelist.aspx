<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extregcertificatelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>证书</title></head>
<body>
<form id="Form1" runat="server">
<div>名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>用户姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>用户编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>版本标记 <asp:DropDownList ID="drpRCIsVersion" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div>是否已导出 <asp:DropDownList ID="drpRCIsExport" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem><asp:ListItem Value="0">已导出</asp:ListItem></asp:DropDownList></div>
<div>工作性质 <asp:DropDownList ID="drpWNature" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>流水号</th><th>名称</th><th>用户编号</th><th>用户姓名</th><th>年份</th><th>证明编号</th><th>版本标记</th><th>是否已导出</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sRCSEQ") %></td><td><%# Eval("sCName") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sRCYear") %></td><td><%# Eval("sRCNumber") %></td><td><%# Eval("sRCIsVersion") %></td><td><%# Eval("sRCIsExport") %></td><td><a href='extregcertificatemanager.aspx?sID=<%# Eval("iID") %>'>编辑</a> <a href='extregcertificateexport.aspx?skyID=<%# Eval("iID") %>'>导出</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
