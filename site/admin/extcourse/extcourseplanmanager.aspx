<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.extcourseplanmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>开课计划</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>专业编号 <asp:TextBox ID="txtSkyPID" runat="server" /></div>
<div>专业名称 <asp:TextBox ID="txtSkyPName" runat="server" /></div>
<div>学制 <asp:DropDownList ID="drpSSystem" runat="server"><asp:ListItem Value="3">三年制</asp:ListItem><asp:ListItem Value="4">四年制</asp:ListItem><asp:ListItem Value="5">五年制</asp:ListItem></asp:DropDownList></div>
<div>年级数 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>课程编号</th><th>课程名称</th><th>课时</th><th>学分</th><th>开课班级</th><th>课程编号（逗号分隔）</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sCourseID") %></td><td><%# Eval("sCourseName") %></td><td><%# Eval("sCourseHours") %></td><td><%# Eval("sCourseCredit") %></td><td><%# Eval("sCourseClass") %></td><td><asp:TextBox ID="textBox1" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
