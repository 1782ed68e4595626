<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.student.studentmanage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生信息</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>照片 <asp:Image ID="imaSpic" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"></asp:DropDownList></div>
<div>性别 <asp:DropDownList ID="drpSSex" runat="server"></asp:DropDownList></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtSpic" runat="server" /></div>
<div>密码 <asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>学籍状态 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">在读</asp:ListItem><asp:ListItem Value="2">休学</asp:ListItem><asp:ListItem Value="3">毕业</asp:ListItem><asp:ListItem Value="4">退学</asp:ListItem></asp:DropDownList></div>
<div>入学情况 <asp:TextBox ID="txtSBDate" runat="server" /></div>
<div>年龄 <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>国别 <asp:TextBox ID="txtSRXSchool" runat="server" /></div>
<div>自考专业 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>入学情况 <asp:DropDownList ID="drpSZhengzhi" runat="server"></asp:DropDownList></div>
<div>入学情况 <asp:TextBox ID="txtSCengren" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtsInd" runat="server" /></div>
<div>国籍 <asp:DropDownList ID="drpSNational" runat="server"></asp:DropDownList></div>
<div>入学情况 <asp:TextBox ID="txtSCYM" runat="server" /></div>
<div>手机 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>报到方式 <asp:DropDownList ID="drpSEntryWay" runat="server"></asp:DropDownList></div>
<div>入学年份 <asp:TextBox ID="txtSEntryDate" runat="server" /></div>
<div>学习形式 <asp:DropDownList ID="drpSForms" runat="server"></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">待审</asp:ListItem><asp:ListItem Value="2">通过</asp:ListItem><asp:ListItem Value="3">未通过</asp:ListItem></asp:DropDownList></div>
<div>学制 <asp:DropDownList ID="drpSSystem" runat="server"></asp:DropDownList></div>
<div>SLevel <asp:DropDownList ID="drpSLevel" runat="server"></asp:DropDownList></div>
<div>健康状况 <asp:DropDownList ID="drpSAccount" runat="server"></asp:DropDownList></div>
<div>个人情况 <asp:CheckBoxList ID="cblSDisability" runat="server" RepeatDirection="Horizontal" /></div>
<div>SUClassPosition <asp:DropDownList ID="drpSUClassPosition" runat="server"></asp:DropDownList></div>
<div>SUClassGroup <asp:DropDownList ID="drpSUClassGroup" runat="server"></asp:DropDownList></div>
<div>政治面貌 <asp:TextBox ID="txtSRegistration" runat="server" /></div>
<div>加入时间 <asp:TextBox ID="txtSRegistrationDate" runat="server" /></div>
<div>入学情况 <asp:TextBox ID="txtSShengyuandi" runat="server" /></div>
<div>缴费 <asp:TextBox ID="txtSHuochezhan" runat="server" /></div>
<div>现住地址 <asp:TextBox ID="txtSFAddr" runat="server" /></div>
<div>通信邮编 <asp:TextBox ID="txtSCPost" runat="server" /></div>
<div>宿舍 <asp:TextBox ID="txtSZkZeng" runat="server" /></div>
<div>原本专业 <asp:TextBox ID="txtSSuShe" runat="server" /></div>
<div>Add <asp:DropDownList ID="drpSkyDSDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDSDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>Keyword <asp:DropDownList ID="drpSkyDSUserID" runat="server"></asp:DropDownList></div>
<div>new <asp:DropDownList ID="drpStudentInType" runat="server"></asp:DropDownList></div>
<div>退免 <asp:TextBox ID="txtSBenKeZhuanye" runat="server" /></div>
<div>班级组合 <asp:DropDownList ID="drpSTuiMian" runat="server"></asp:DropDownList></div>
<div>通信电话 <asp:TextBox ID="txtSCTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
<div>工作单位 <asp:TextBox ID="txtSCompany" runat="server" /></div>
<div>学生职务 <asp:TextBox ID="txtSPositions" runat="server" /></div>
<div>通信地址 <asp:TextBox ID="txtSCAddr" runat="server" /></div>
<div>现住电话 <asp:TextBox ID="txtSFTel" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ1" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ2" runat="server" /></div>
<div>SBJ3 <asp:TextBox ID="txtSBJ3" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ4" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ5" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ6" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ7" runat="server" /></div>
<div>注冊 <asp:DropDownList ID="drpSSchoolType" runat="server"></asp:DropDownList></div>
<div>Province <select id="selProvince" runat="server"></select></div>
<div>City <select id="selCity" runat="server"></select></div>
<div>班级 <asp:TextBox ID="txtSBJ8" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSBJ9" runat="server" /></div>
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
<div>文件路径 <asp:TextBox ID="txtSFace" runat="server" /></div>
<div>奖惩 <asp:TextBox ID="txtSAward" runat="server" /></div>
<div>变动情况 <asp:TextBox ID="txtSChanges" runat="server" /></div>
<div>在校自我鉴定 <asp:TextBox ID="txtSSelfIdentification" runat="server" /></div>
<div>班组初步意见 <asp:TextBox ID="txtSClassIdentification" runat="server" /></div>
<div>学校最后意见 <asp:TextBox ID="txtSSchoolIdentification" runat="server" /></div>
<div>SAdd1 <asp:TextBox ID="txtSAdd1" runat="server" /></div>
<div>SAdd2 <asp:TextBox ID="txtSAdd2" runat="server" /></div>
<div>SAdd3 <asp:TextBox ID="txtSAdd3" runat="server" /></div>
<div>SAdd4 <asp:TextBox ID="txtSAdd4" runat="server" /></div>
<div>SAdd5 <asp:TextBox ID="txtSAdd5" runat="server" /></div>
<div>缴费情况 <asp:TextBox ID="txtSAdd6" runat="server" /></div>
<div>缴费 <asp:DropDownList ID="drpSIsPayment" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已缴费</asp:ListItem><asp:ListItem Value="2">未缴费</asp:ListItem></asp:DropDownList></div>
<div>SPaymentMoney <asp:TextBox ID="txtSPaymentMoney" runat="server" /></div>
<div>是否退费 <asp:TextBox ID="txtSPaymentNumber" runat="server" /></div>
<div>注册 <asp:DropDownList ID="drpSZhuce" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已注册</asp:ListItem><asp:ListItem Value="2">未注册</asp:ListItem></asp:DropDownList></div>
<div>退费时间 <asp:DropDownList ID="drpSIsOut" runat="server"></asp:DropDownList></div>
<div>退费原因 <asp:TextBox ID="txtSOutDate" runat="server" /></div>
<div>/ <asp:DropDownList ID="drpSOutAgree" runat="server"></asp:DropDownList></div>
<div>退费金額 <asp:DropDownList ID="drpSIsOutMoney" runat="server"></asp:DropDownList></div>
<div>SOutMoney <asp:TextBox ID="txtSOutMoney" runat="server" /></div>
<div>校方审批签章 <asp:TextBox ID="txtSOutReason" runat="server" /></div>
<div>个人情况 <asp:TextBox ID="txtSZhiwu" runat="server" /></div>
<div>个人情况 <asp:TextBox ID="txtSZuopin" runat="server" /></div>
<div>个人情况 <asp:TextBox ID="txtSTechang" runat="server" /></div>
<div>家庭情况 <asp:TextBox ID="txtSZonghe" runat="server" /></div>
<div>家庭情况 <asp:TextBox ID="txtSJiafang" runat="server" /></div>
<div>入学情况 <asp:TextBox ID="txtSQita" runat="server" /></div>
<div>SJType <asp:DropDownList ID="drpSJType" runat="server"></asp:DropDownList></div>
<div>SJName <asp:TextBox ID="txtSJName" runat="server" /></div>
<div>SJMoney <asp:TextBox ID="txtSJMoney" runat="server" /></div>
<div>消费 <asp:TextBox ID="txtSJNote" runat="server" /></div>
<div>SCType <asp:DropDownList ID="drpSCType" runat="server"></asp:DropDownList></div>
<div>SCName <asp:TextBox ID="txtSCName" runat="server" /></div>
<div>赠予 <asp:TextBox ID="txtSCNote" runat="server" /></div>
<div>SZType <asp:DropDownList ID="drpSZType" runat="server"></asp:DropDownList></div>
<div>SZName <asp:TextBox ID="txtSZName" runat="server" /></div>
<div>SZMoney <asp:TextBox ID="txtSZMoney" runat="server" /></div>
<div>退费 <asp:TextBox ID="txtSZNote" runat="server" /></div>
<div>SDType <asp:DropDownList ID="drpSDType" runat="server"></asp:DropDownList></div>
<div>SDName <asp:TextBox ID="txtSDName" runat="server" /></div>
<div>SDMoney <asp:TextBox ID="txtSDMoney" runat="server" /></div>
<div>学生奖惩 <asp:TextBox ID="txtSDNote" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnSubmitClose" runat="server" Text="保存并关闭" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
