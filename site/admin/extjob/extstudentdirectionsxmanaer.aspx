<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extstudentdirectionsxmanaer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>在线实习</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtDNumber" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>企业名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>职位编号 <asp:TextBox ID="txtJID" runat="server" /></div>
<div>企业编号 <asp:TextBox ID="txtCID" runat="server" /></div>
<div>职位名称 <asp:TextBox ID="txtJName" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>出生年月 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>QQ号 <asp:TextBox ID="txtSBJ8" runat="server" /></div>
<div>手机号 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>政治面貌 <asp:DropDownList ID="drpUserZZMM" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>入学时间 <asp:TextBox ID="txtSEntryDate" runat="server" /></div>
<div>工作性质 <asp:DropDownList ID="drpWNature" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>薪资待遇 <asp:DropDownList ID="drpWSalary" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>工作地点 <asp:TextBox ID="txtWPlace" runat="server" /></div>
<div>寄语 <asp:TextBox ID="txtUInfo" runat="server" TextMode="MultiLine" /></div>
<div>开始日期 <asp:TextBox ID="txtStartDate" runat="server" Enabled="false" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" Enabled="false" /></div>
<div>状态 <asp:DropDownList ID="drpDirectionStatus" runat="server" Enabled="false"><asp:ListItem Value="已提交">已提交</asp:ListItem><asp:ListItem Value="未提交">未提交</asp:ListItem></asp:DropDownList></div>
<div>实习总结 <asp:TextBox ID="txtInternshipSummary" runat="server" TextMode="MultiLine" Enabled="false" /></div>
<div>实习成绩 <asp:TextBox ID="txtPracticeResults" runat="server" Enabled="false" /></div>
<div>实习等级 <asp:DropDownList ID="drpPracticeLevel" runat="server" Enabled="false"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>单位评语 <asp:TextBox ID="txtUnitComments" runat="server" TextMode="MultiLine" Enabled="false" /></div>
<div>教师评语 <asp:TextBox ID="txtTeacherComments" runat="server" TextMode="MultiLine" Enabled="false" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
