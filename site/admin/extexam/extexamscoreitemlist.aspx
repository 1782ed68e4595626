<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamscoreitemlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>试题得分选项内容管理</title></head>
<body>
<form id="Form1" runat="server">
<div>成绩编号 <asp:TextBox ID="txtEESID" runat="server" /></div>
<div>考试计划编号 <asp:TextBox ID="txtEppID" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>是否正确 <asp:DropDownList ID="drpEESIsRight" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">正确</asp:ListItem><asp:ListItem Value="0">错误</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>成绩编号</th><th>考试计划编号</th><th>试卷编号</th><th>试题编号</th><th>标准答案</th><th>考生答案</th><th>是否正确</th><th>得分</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sEESID") %></td><td><%# Eval("sEppID") %></td><td><%# Eval("sEPID") %></td><td><%# Eval("sDID") %></td><td><%# Eval("sDAnswer") %></td><td><%# Eval("sDUserAnswer") %></td><td><%# Eval("sEESIsRight") %></td><td><%# Eval("sEPScore") %></td><td><a href='extexamscoreitemmanager.aspx?TID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
