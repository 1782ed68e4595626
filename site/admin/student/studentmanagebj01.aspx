<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.student.studentmanagebj01" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生信息</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="DepartmentDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>照片 <asp:Image ID="imaSpic" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="ClassDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"></asp:DropDownList></div>
<div>健康状况 <asp:DropDownList ID="drpSAccount" runat="server"></asp:DropDownList></div>
<div>个人情况 <asp:CheckBoxList ID="cblSDisability" runat="server" RepeatDirection="Horizontal" /></div>
<div>照片 <asp:TextBox ID="txtSpic" runat="server" /></div>
<div>密码 <asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></div>
<div>入学年份 <asp:TextBox ID="txtSEntryDate" runat="server" /></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>入学情况 <asp:TextBox ID="txtSBDate" runat="server" /></div>
<div>学籍状态 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">在读</asp:ListItem><asp:ListItem Value="2">休学</asp:ListItem><asp:ListItem Value="3">毕业</asp:ListItem><asp:ListItem Value="4">退学</asp:ListItem></asp:DropDownList></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>入学情况 <asp:TextBox ID="txtSCYM" runat="server" /></div>
<div>性别 <asp:DropDownList ID="SexDropDown" runat="server"></asp:DropDownList></div>
<div>国籍 <asp:DropDownList ID="drpSNational" runat="server"></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="IdNumberTextBox" runat="server" /></div>
<div>年龄 <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>政治面貌 <asp:DropDownList ID="PoliticalStatusDropDown" runat="server"></asp:DropDownList></div>
<div>入学情况 <asp:TextBox ID="txtSCengren" runat="server" /></div>
<div>国别 <asp:TextBox ID="txtSRXSchool" runat="server" /></div>
<div>自考专业 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>报到方式 <asp:DropDownList ID="drpSEntryWay" runat="server"></asp:DropDownList></div>
<div>现住地址 <asp:TextBox ID="txtSFAddr" runat="server" /></div>
<div>入学情况 <asp:TextBox ID="txtSShengyuandi" runat="server" /></div>
<div>手机 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>通信邮编 <asp:TextBox ID="txtSCPost" runat="server" /></div>
<div>缴费 <asp:TextBox ID="txtSHuochezhan" runat="server" /></div>
<div>/ <asp:TextBox ID="txtSStudentAdd1" runat="server" /></div>
<div>SStudentAdd2 <asp:TextBox ID="txtSStudentAdd2" runat="server" /></div>
<div>SStudentAdd3 <asp:TextBox ID="txtSStudentAdd3" runat="server" /></div>
<div>SStudentAdd4 <asp:TextBox ID="txtSStudentAdd4" runat="server" /></div>
<div>SStudentAdd5 <asp:TextBox ID="txtSStudentAdd5" runat="server" /></div>
<div>SStudentAdd6 <asp:TextBox ID="txtSStudentAdd6" runat="server" /></div>
<div>SStudentAdd7 <asp:TextBox ID="txtSStudentAdd7" runat="server" /></div>
<div>SStudentAdd8 <asp:TextBox ID="txtSStudentAdd8" runat="server" /></div>
<div>SStudentAdd9 <asp:TextBox ID="txtSStudentAdd9" runat="server" /></div>
<div>SStudentAdd10 <asp:TextBox ID="txtSStudentAdd10" runat="server" /></div>
<div>SStudentAdd11 <asp:TextBox ID="txtSStudentAdd11" runat="server" /></div>
<div>SStudentAdd12 <asp:TextBox ID="txtSStudentAdd12" runat="server" /></div>
<div>SStudentAdd13 <asp:TextBox ID="txtSStudentAdd13" runat="server" /></div>
<div>SStudentAdd15 <asp:TextBox ID="txtSStudentAdd15" runat="server" /></div>
<div>SStudentAdd14 <asp:TextBox ID="txtSStudentAdd14" runat="server" /></div>
<div>SStudentAdd16 <asp:TextBox ID="txtSStudentAdd16" runat="server" /></div>
<div>SStudentAdd17 <asp:TextBox ID="txtSStudentAdd17" runat="server" /></div>
<div>SStudentAdd18 <asp:TextBox ID="txtSStudentAdd18" runat="server" /></div>
<div>SStudentAdd19 <asp:TextBox ID="txtSStudentAdd19" runat="server" /></div>
<div>SStudentAdd20 <asp:TextBox ID="txtSStudentAdd20" runat="server" /></div>
<div>SStudentAdd21 <asp:TextBox ID="txtSStudentAdd21" runat="server" /></div>
<div>SStudentAdd22 <asp:TextBox ID="txtSStudentAdd22" runat="server" /></div>
<div>SStudentAdd23 <asp:TextBox ID="txtSStudentAdd23" runat="server" /></div>
<div>SStudentAdd24 <asp:TextBox ID="txtSStudentAdd24" runat="server" /></div>
<div>SStudentAdd25 <asp:TextBox ID="txtSStudentAdd25" runat="server" /></div>
<div>SStudentAdd26 <asp:TextBox ID="txtSStudentAdd26" runat="server" /></div>
<div>SStudentAdd27 <asp:TextBox ID="txtSStudentAdd27" runat="server" /></div>
<div>SStudentAdd28 <asp:TextBox ID="txtSStudentAdd28" runat="server" /></div>
<div>SStudentAdd29 <asp:TextBox ID="txtSStudentAdd29" runat="server" /></div>
<div>入学校 <asp:TextBox ID="txtSStudentAdd30" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnSubmitClose" runat="server" Text="保存并关闭" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
