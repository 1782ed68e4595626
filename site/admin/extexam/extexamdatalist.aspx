<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamdatalist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试资料</title></head>
<body>
<form id="Form1" runat="server">
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>分类编号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>题型 <asp:DropDownList ID="drpTID" runat="server"></asp:DropDownList></div>
<div>难度 <asp:DropDownList ID="drpDGrade" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">容易</asp:ListItem><asp:ListItem Value="2">一般</asp:ListItem><asp:ListItem Value="3">困难</asp:ListItem></asp:DropDownList></div>
<div>使用状态 <asp:DropDownList ID="drpEnableState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>标题 <asp:TextBox ID="txtDTitle" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>试题编号</th><th>标题</th><th>题型</th><th>难度</th><th>使用状态</th><th>排序</th><th>创建人</th><th>创建时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sDID") %></td><td><%# Eval("sDTitle") %></td><td><%# Eval("sTID") %></td><td><%# Eval("sDGrade") %></td><td><%# Eval("sEnableState") %></td><td><%# Eval("iShowID") %></td><td><%# Eval("sCreator") %></td><td><%# Eval("dCreateDate") %></td><td><a href='extexamdatamanager.aspx?iID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
