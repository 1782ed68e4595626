<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneralonemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>一步通用表单</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>类型 <asp:DropDownList ID="drpGOType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpGOType_SelectedIndexChanged"><asp:ListItem Value="2">日期类申请</asp:ListItem><asp:ListItem Value="1">课程类申请(1)</asp:ListItem><asp:ListItem Value="4">课程类申请(4)</asp:ListItem><asp:ListItem Value="10">课程类申请(10)</asp:ListItem><asp:ListItem Value="12">课程类申请(12)</asp:ListItem><asp:ListItem Value="13">课程类申请(13)</asp:ListItem><asp:ListItem Value="16">专业类申请</asp:ListItem><asp:ListItem Value="3">其他申请</asp:ListItem></asp:DropDownList></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" required="required" ToolTip="标题" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<table>
<tr id="tr1" runat="server"><td>开始日期</td><td><asp:TextBox ID="txtBeginDate" runat="server" /></td><td>结束日期</td><td><asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
<tr id="tr2" runat="server"><td>课程名称</td><td><asp:TextBox ID="txtCourseName" runat="server" /></td><td>课程编号</td><td><asp:TextBox ID="txtCourseID" runat="server" /></td></tr>
<tr id="tr3" runat="server"><td>转入院系</td><td><asp:DropDownList ID="drpSkyDIDUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDIDUser_SelectedIndexChanged" /></td><td>转入专业</td><td><asp:DropDownList ID="drpSkyPIDUser" runat="server" /></td></tr>
</table>
<div>申请人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtUserAttach" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtUserInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged" /></div>
<div>学生 <asp:DropDownList ID="drpUserID" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
