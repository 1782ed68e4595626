<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.extgoodstudentmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>优秀学生</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" required="required" ToolTip="学号" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" required="required" ToolTip="姓名" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>出生日期 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>证件号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>民族 <asp:DropDownList ID="drpUserMZ" runat="server"><asp:ListItem Value="汉族">汉族</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></div>
<div>政治面貌 <asp:DropDownList ID="drpUserZZMM" runat="server"><asp:ListItem Value="群众">群众</asp:ListItem><asp:ListItem Value="共青团员">共青团员</asp:ListItem><asp:ListItem Value="中共党员">中共党员</asp:ListItem></asp:DropDownList></div>
<div>班级职务 <asp:DropDownList ID="drpUserBJZW" runat="server"><asp:ListItem Value="无">无</asp:ListItem><asp:ListItem Value="班长">班长</asp:ListItem><asp:ListItem Value="团支书">团支书</asp:ListItem><asp:ListItem Value="班委">班委</asp:ListItem></asp:DropDownList></div>
<div>生源地 <asp:TextBox ID="txtUserSYD" runat="server" /></div>
<div>家庭住址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>本人简历 <asp:TextBox ID="txtUserBRJL" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>主要事迹 <asp:TextBox ID="txtUserZYSJ" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>获奖情况 <asp:TextBox ID="txtUserHJQK" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div>申请原因 <asp:TextBox ID="txtUserAttach" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
