<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamscorelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>得分表列表</title></head>
<body>
<form id="Form1" runat="server">
<div>成绩编号 <asp:TextBox ID="txtEESID" runat="server" /></div>
<div>考试计划编号 <asp:TextBox ID="txtEppID" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>满分 <asp:TextBox ID="txtEPPName" runat="server" /></div>
<div>得分 <asp:TextBox ID="txtEPName" runat="server" /></div>
<div>考生ID <asp:TextBox ID="txtEppUserID" runat="server" /></div>
<div>考生姓名 <asp:TextBox ID="txtEppUserName" runat="server" /></div>
<div>答题状态 <asp:DropDownList ID="drpEppState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">已交卷</asp:ListItem><asp:ListItem Value="0">未交卷</asp:ListItem></asp:DropDownList></div>
<div>是否合格 <asp:DropDownList ID="drpEPISOK" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">合格</asp:ListItem><asp:ListItem Value="0">不合格</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>成绩编号</th><th>试卷编号</th><th>试卷名称</th><th>考生ID</th><th>考生姓名</th><th>答题状态</th><th>是否合格</th><th>得分</th><th>满分</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sEESID") %></td><td><%# Eval("sEPID") %></td><td><%# Eval("sEPName") %></td><td><%# Eval("sEppUserID") %></td><td><%# Eval("sEppUserName") %></td><td><%# Eval("sEppState") %></td><td><%# Eval("sEPISOK") %></td><td><%# Eval("sEPScore") %></td><td><%# Eval("sEPSumScore") %></td><td><a href='extexamscoremanager.aspx?iID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
