<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexampaperlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>extExam试卷</title></head>
<body>
<form id="Form1" runat="server">
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>试卷名称 <asp:TextBox ID="txtEPName" runat="server" /></div>
<div>作者 <asp:TextBox ID="txtEPAuthor" runat="server" /></div>
<div>试卷类型 <asp:DropDownList ID="drpEPType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="8614">真题卷</asp:ListItem></asp:DropDownList></div>
<div>试卷分类 <asp:DropDownList ID="drpEPCType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>试卷编号</th><th>试卷名称</th><th>作者</th><th>试卷类型</th><th>试卷分类</th><th>总分</th><th>合格分</th><th>考试时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sEPID") %></td><td><%# Eval("sEPName") %></td><td><%# Eval("sEPAuthor") %></td><td><%# Eval("sEPType") %></td><td><%# Eval("sEPCType") %></td><td><%# Eval("sEPAllScore") %></td><td><%# Eval("sEPPassScore") %></td><td><%# Eval("sEPTime") %></td><td><a href='extexampapermanager.aspx?ValuesID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
