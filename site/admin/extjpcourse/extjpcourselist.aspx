<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcourselist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程列表</title></head>
<body>
<form id="Form1" runat="server">
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" /></div>
<div>课程名称 <asp:TextBox ID="txtCourseName" runat="server" /></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></div>
<div>所属院系 <asp:DropDownList ID="drpSkyDID" runat="server"></asp:DropDownList></div>
<div>课程级别 <asp:DropDownList ID="drpCourseLevel" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="国家级">国家级</asp:ListItem><asp:ListItem Value="省级">省级</asp:ListItem><asp:ListItem Value="校级">校级</asp:ListItem></asp:DropDownList></div>
<div>课程类型 <asp:DropDownList ID="drpCourseType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="必修课">必修课</asp:ListItem><asp:ListItem Value="选修课">选修课</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>课程编号</th><th>课程名称</th><th>所属院系</th><th>课程级别</th><th>课程类型</th><th>是否显示</th><th>排序</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sCourseName") %></td><td><%# Eval("sSkyDID") %></td><td><%# Eval("sCourseLevel") %></td><td><%# Eval("sCourseType") %></td><td><%# Eval("sIsShow") %></td><td><%# Eval("sIndex") %></td><td><a href='extjpcoursemanager.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
