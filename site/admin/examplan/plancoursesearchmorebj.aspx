<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.examplan.plancoursesearchmorebj" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>课程使用情况</title></head>
<body>
<form id="Form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"></asp:DropDownList></div>
<div>教师 <asp:DropDownList ID="drpUserID" runat="server"></asp:DropDownList></div>
<div>添加人 <asp:TextBox ID="txtPAddUserName" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtStartDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Literal ID="litTitle" runat="server" /></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>课程编号</th><th>课程名称</th><th>学期</th><th>院系</th><th>专业</th><th>班级</th><th>教师</th><th>添加人</th><th>添加日期</th><th>1535</th><th>3510</th><th>4335</th><th>5210</th><th>5835</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("SkyCourseNo") %></td><td><%# Eval("SkyCourseName") %></td><td><%# Eval("SkyTermName") %></td><td><%# Eval("SkyDepartmentName") %></td><td><%# Eval("SkyProfessionalName") %></td><td><%# Eval("SkyMajorName") %></td><td><%# Eval("SkyTeacherName") %></td><td><%# Eval("SkyPadAddUserName") %></td><td><%# Eval("SkyPadAddDate") %></td><td><%# Eval("SkyBJList_1535") %></td><td><%# Eval("SkyBJList_3510") %></td><td><%# Eval("SkyBJList_4335") %></td><td><%# Eval("SkyBJList_5210") %></td><td><%# Eval("SkyBJList_5835") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Literal ID="LiteralScript" runat="server" /></div>
</form>
</body>
</html>
