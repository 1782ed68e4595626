<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.defaultcourselist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>课程信息列表</title></head>
<body>
<form id="Form1" runat="server">
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" /></div>
<div>课程名称 <asp:TextBox ID="txtCourseName" runat="server" /></div>
<div>课程类型 <asp:DropDownList ID="drpCourseType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="必修">必修</asp:ListItem><asp:ListItem Value="选修">选修</asp:ListItem></asp:DropDownList></div>
<div>课程细分 <asp:DropDownList ID="drpCourseSType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="理论">理论</asp:ListItem><asp:ListItem Value="实践">实践</asp:ListItem></asp:DropDownList></div>
<div>教室类型 <asp:DropDownList ID="drpRoomType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="普通教室">普通教室</asp:ListItem><asp:ListItem Value="机房">机房</asp:ListItem><asp:ListItem Value="实验室">实验室</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>课程编号</th><th>课程名称</th><th>课程类型</th><th>课程细分</th><th>教室类型</th><th>课时</th><th>学分</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sCourseName") %></td><td><%# Eval("sCourseType") %></td><td><%# Eval("sCourseSType") %></td><td><%# Eval("sRoomType") %></td><td><%# Eval("sCourseHours") %></td><td><%# Eval("sCourseCredit") %></td><td><a href='defaultcoursemanager.aspx?iid=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
