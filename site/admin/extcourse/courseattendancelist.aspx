<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.courseattendancelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>课程考勤规则设置</title></head>
<body>
<form id="Form1" runat="server">
<div>考勤标题 <asp:TextBox ID="txtSATtile" runat="server" /></div>
<div>考勤类型 <asp:DropDownList ID="drpSAType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="申请考勤">申请考勤</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>考勤标题</th><th>考勤类型</th><th>考勤日期</th><th>开课编号</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sSATtile") %></td><td><%# Eval("sSAType") %></td><td><%# Eval("sSADate") %></td><td><%# Eval("sSkyDepartCourseID") %></td><td><a href='courseattendancemanager.aspx?id=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
