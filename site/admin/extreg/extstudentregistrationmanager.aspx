<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extreg.extstudentregistrationmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生报名情况</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="Form1" runat="server">
<div>流程号 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>系部 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div><asp:Image ID="imaSpic" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>性别 <asp:DropDownList ID="drpSSex" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>Spic <asp:TextBox ID="txtSpic" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>UState2013 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SCYM <asp:TextBox ID="txtSCYM" runat="server" /></div>
<div>SAge <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>SZhengzhi <asp:DropDownList ID="drpSZhengzhi" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SZMoney <asp:TextBox ID="txtSZMoney" runat="server" /></div>
<div>SDMoney <asp:TextBox ID="txtSDMoney" runat="server" /></div>
<div>国别 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>民族 <asp:DropDownList ID="drpSNational" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SEntryDate <asp:TextBox ID="txtSEntryDate" runat="server" /></div>
<div>SRXSchool <asp:TextBox ID="txtSRXSchool" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSBJ2" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="txtsInd" runat="server" /></div>
<div>家庭地址 <asp:TextBox ID="txtSFAddr" runat="server" /></div>
<div>SState <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>签发机关 <asp:TextBox ID="txtIssuedAt" runat="server" /></div>
<div>有效期 <asp:TextBox ID="txtEffectedDate" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>SEntryWay <asp:DropDownList ID="drpSEntryWay" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SSystem <asp:DropDownList ID="drpSSystem" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SForms <asp:DropDownList ID="drpSForms" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>缴费类型 <asp:DropDownList ID="drpSJType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>是否缴费 <asp:DropDownList ID="drpSIsOutMoney" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>SSuShe <asp:TextBox ID="txtSSuShe" runat="server" /></div>
<div>SZName <asp:TextBox ID="txtSZName" runat="server" /></div>
<div>SkyStudentType <asp:DropDownList ID="drpSkyStudentType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>收费标准 <asp:DropDownList ID="drpRuleID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SkyHoldover <asp:DropDownList ID="drpSkyHoldover" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SLevel <asp:DropDownList ID="drpSLevel" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SJName <asp:TextBox ID="txtSJName" runat="server" /></div>
<div>STuiMian <asp:DropDownList ID="drpSTuiMian" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SIsOut <asp:DropDownList ID="drpSIsOut" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SPaymentNumber <asp:TextBox ID="txtSPaymentNumber" runat="server" /></div>
<div>SIsPayment <asp:DropDownList ID="drpSIsPayment" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SAccount <asp:DropDownList ID="drpSAccount" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<select id="selProvince" runat="server"></select>
<select id="selCity" runat="server"></select>
<div>SBJ8 <asp:TextBox ID="txtSBJ8" runat="server" /></div>
<div>SBJ9 <asp:TextBox ID="txtSBJ9" runat="server" /></div>
<div>SJNote <asp:TextBox ID="txtSJNote" runat="server" /></div>
<div>SDNote <asp:TextBox ID="txtSDNote" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
<div>SCPost <asp:TextBox ID="txtSCPost" runat="server" /></div>
<div>SShengyuandi <asp:TextBox ID="txtSShengyuandi" runat="server" /></div>
<div>SHuochezhan <asp:TextBox ID="txtSHuochezhan" runat="server" /></div>
<div>SCName <asp:TextBox ID="txtSCName" runat="server" /></div>
<div>SBDate <asp:TextBox ID="txtSBDate" runat="server" /></div>
<div>SUClassPosition <asp:DropDownList ID="drpSUClassPosition" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SUClassGroup <asp:TextBox ID="txtSUClassGroup" runat="server" /></div>
<div>SRegistration <asp:TextBox ID="txtSRegistration" runat="server" /></div>
<div>SRegistrationDate <asp:TextBox ID="txtSRegistrationDate" runat="server" /></div>
<div>SStudentAdd1 <asp:TextBox ID="txtSStudentAdd1" runat="server" /></div>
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
<div>SStudentAdd30 <asp:TextBox ID="txtSStudentAdd30" runat="server" /></div>
<div>SSelfIdentification <asp:TextBox ID="txtSSelfIdentification" runat="server" /></div>
<div>SSchoolIdentification <asp:TextBox ID="txtSSchoolIdentification" runat="server" /></div>
<div>SFace <asp:TextBox ID="txtSFace" runat="server" /></div>
<div>SAward <asp:TextBox ID="txtSAward" runat="server" /></div>
<div>SChanges <asp:TextBox ID="txtSChanges" runat="server" /></div>
<div>SClassIdentification <asp:TextBox ID="txtSClassIdentification" runat="server" /></div>
<div>SAdd1 <asp:TextBox ID="txtSAdd1" runat="server" /></div>
<div>SAdd2 <asp:TextBox ID="txtSAdd2" runat="server" /></div>
<div>SAdd3 <asp:TextBox ID="txtSAdd3" runat="server" /></div>
<div>SAdd4 <asp:TextBox ID="txtSAdd4" runat="server" /></div>
<div>SAdd5 <asp:TextBox ID="txtSAdd5" runat="server" /></div>
<div>SAdd6 <asp:TextBox ID="txtSAdd6" runat="server" /></div>
<div>SZhuce <asp:DropDownList ID="drpSZhuce" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SOutDate <asp:TextBox ID="txtSOutDate" runat="server" /></div>
<div>SOutAgree <asp:DropDownList ID="drpSOutAgree" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SOutReason <asp:TextBox ID="txtSOutReason" runat="server" /></div>
<div>SZhiwu <asp:TextBox ID="txtSZhiwu" runat="server" /></div>
<div>SZuopin <asp:TextBox ID="txtSZuopin" runat="server" /></div>
<div>STechang <asp:TextBox ID="txtSTechang" runat="server" /></div>
<div>SZonghe <asp:TextBox ID="txtSZonghe" runat="server" /></div>
<div>SJiafang <asp:TextBox ID="txtSJiafang" runat="server" /></div>
<div>SQita <asp:TextBox ID="txtSQita" runat="server" /></div>
<div>SkyDSDID <asp:DropDownList ID="drpSkyDSDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDSDID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SkyDSUserID <asp:DropDownList ID="drpSkyDSUserID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>StudentInType <asp:DropDownList ID="drpStudentInType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SBenKeZhuanye <asp:TextBox ID="txtSBenKeZhuanye" runat="server" /></div>
<div>SCTel <asp:TextBox ID="txtSCTel" runat="server" /></div>
<div>SCengren <asp:TextBox ID="txtSCengren" runat="server" /></div>
<div>SZkZeng <asp:TextBox ID="txtSZkZeng" runat="server" /></div>
<div>SCompany <asp:TextBox ID="txtSCompany" runat="server" /></div>
<div>SPositions <asp:TextBox ID="txtSPositions" runat="server" /></div>
<div>SCAddr <asp:TextBox ID="txtSCAddr" runat="server" /></div>
<div>SFTel <asp:TextBox ID="txtSFTel" runat="server" /></div>
<div>SBJ1 <asp:TextBox ID="txtSBJ1" runat="server" /></div>
<div>SBJ2 <asp:TextBox ID="txtSBJ2" runat="server" /></div>
<div>SBJ3 <asp:TextBox ID="txtSBJ3" runat="server" /></div>
<div>SBJ4 <asp:TextBox ID="txtSBJ4" runat="server" /></div>
<div>SBJ5 <asp:TextBox ID="txtSBJ5" runat="server" /></div>
<div>SBJ6 <asp:TextBox ID="txtSBJ6" runat="server" /></div>
<div>SBJ7 <asp:TextBox ID="txtSBJ7" runat="server" /></div>
<div>SSchoolType <asp:DropDownList ID="drpSSchoolType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SJMoney <asp:TextBox ID="txtSJMoney" runat="server" /></div>
<div>SZType <asp:DropDownList ID="drpSZType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SZNote <asp:TextBox ID="txtSZNote" runat="server" /></div>
<div>SDType <asp:DropDownList ID="drpSDType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>SDName <asp:TextBox ID="txtSDName" runat="server" /></div>
<div><asp:Button ID="btnClass" runat="server" Text="收费标准" OnClick="btnClass_Click" /> <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
