<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.defaultcoursemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>课程资料</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" /></div>
<div>课程名称 <asp:TextBox ID="txtCourseName" runat="server" /></div>
<div>课程类型 <asp:DropDownList ID="drpCourseType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="必修">必修</asp:ListItem><asp:ListItem Value="选修">选修</asp:ListItem></asp:DropDownList></div>
<div>课程细分 <asp:DropDownList ID="drpCourseSType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="理论">理论</asp:ListItem><asp:ListItem Value="实践">实践</asp:ListItem></asp:DropDownList></div>
<div>课时 <asp:TextBox ID="txtCourseHours" runat="server" /></div>
<div>学分 <asp:DropDownList ID="drpCourseCredit" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem></asp:DropDownList></div>
<div>课程代码 <asp:TextBox ID="txtCCode" runat="server" /></div>
<div>教室类型 <asp:DropDownList ID="drpRoomType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="普通教室">普通教室</asp:ListItem><asp:ListItem Value="机房">机房</asp:ListItem><asp:ListItem Value="实验室">实验室</asp:ListItem></asp:DropDownList></div>
<div>总课时 <asp:TextBox ID="txtCourseHoursAll" runat="server" /></div>
<div>课程性质 <asp:DropDownList ID="drpCourseBasic" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="公共基础课">公共基础课</asp:ListItem><asp:ListItem Value="专业基础课">专业基础课</asp:ListItem><asp:ListItem Value="专业课">专业课</asp:ListItem></asp:DropDownList></div>
<div>开课学期数 <asp:TextBox ID="txtCourseTermNumber" runat="server" /></div>
<div>教材 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>教材编号（分号分隔） <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>参考书 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>参考书编号（分号分隔） <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>课程说明 <asp:TextBox ID="txtCourseInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
