<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.signup.extsignuplist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员查看查询报名列表</title></head>
<body>
<form id="Form1" runat="server">
<div>报名编号 <asp:TextBox ID="txtSUID" runat="server" /></div>
<div>报名分类 <asp:DropDownList ID="drpSUTID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSUState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未处理</asp:ListItem><asp:ListItem Value="1">已处理</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>报名编号</th><th>报名分类</th><th>姓名</th><th>电话</th><th>状态</th><th>填表时间</th><th>备注</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sSUID") %></td><td><%# Eval("sSUTID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sUserTel") %></td><td><%# Eval("sSUState") %></td><td><%# Eval("dWriteDate") %></td><td><%# Eval("sUserNote") %></td><td><a href='extsignupmanager.aspx?id=<%# Eval("iID") %>'>编辑</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
