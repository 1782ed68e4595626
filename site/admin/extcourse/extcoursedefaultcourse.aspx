<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.extcoursedefaultcourse" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择课程</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="litScript" runat="server" />
<div>已选课程 <asp:TextBox ID="txtSelectList" runat="server" /></div>
<div>课程名称 <asp:TextBox ID="txtCourseName" runat="server" /></div>
<div>课程类型 <asp:DropDownList ID="drpCourseType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="必修">必修</asp:ListItem><asp:ListItem Value="选修">选修</asp:ListItem></asp:DropDownList></div>
<div>课程细分 <asp:DropDownList ID="drpCourseSType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="理论">理论</asp:ListItem><asp:ListItem Value="实践">实践</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<div><%= TreeHTML %></div>
<div><select><%= SelectHTML %></select></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" UseSubmitBehavior="false" /></div>
</form>
</body>
</html>
