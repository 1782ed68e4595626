<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.extcourseplan" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培养计划管理</title></head>
<body>
<form id="Form1" runat="server">
<div><%= sSkyPName %></div>
<div>专业 <asp:TextBox ID="txtSkyPID" runat="server" /></div>
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" /></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">第1学期</asp:ListItem><asp:ListItem Value="2">第2学期</asp:ListItem><asp:ListItem Value="3">第3学期</asp:ListItem><asp:ListItem Value="4">第4学期</asp:ListItem><asp:ListItem Value="5">第5学期</asp:ListItem><asp:ListItem Value="6">第6学期</asp:ListItem><asp:ListItem Value="7">第7学期</asp:ListItem><asp:ListItem Value="8">第8学期</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkImport" runat="server" OnClick="SkyLnkBAMD_Click">导入</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>专业</th><th>学期</th><th>课程编号</th><th>课程名称</th><th>课时</th><th>学分</th><th>顺序</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sSkyPID") %></td><td><%# Eval("sSkyTID") %></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sCourseName") %></td><td><%# Eval("sCourseHours") %></td><td><%# Eval("sCourseCredit") %></td><td><%# Eval("iShowID") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
