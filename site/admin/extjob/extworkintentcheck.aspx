<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extworkintentcheck" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>活动信息跟踪</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>简历名称 <asp:TextBox ID="txtProName" runat="server" /></div>
<div>简历状态 <asp:DropDownList ID="drpProState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>求职意向 <asp:TextBox ID="txtSQZYX" runat="server" /></div>
<div>爱好特长 <asp:TextBox ID="txtSAHTC" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>出生年月 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>民族 <asp:DropDownList ID="drpUserMZ" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>政治面貌 <asp:DropDownList ID="drpUserZZMM" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>生源地 <asp:TextBox ID="txtUserSYD" runat="server" /></div>
<div>家庭地址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>手机 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>电子邮件 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
<div>班级职务 <asp:DropDownList ID="drpUserBJZW" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>学制 <asp:DropDownList ID="drpSsystem" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>国别 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>入学日期 <asp:TextBox ID="txtSEntryDate" runat="server" /></div>
<div>减免金额 <asp:TextBox ID="txtSZMoney" runat="server" /></div>
<div>入学方式 <asp:DropDownList ID="drpSEntryWay" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>户口类型 <asp:DropDownList ID="drpSAccount" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>是否交费 <asp:DropDownList ID="drpSIsPayment" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem></asp:DropDownList></div>
<div>备注信息 <asp:TextBox ID="txtSBJ8" runat="server" /></div>
<div>备注信息2 <asp:TextBox ID="txtSBJ9" runat="server" /></div>
<div>简短评述 <asp:TextBox ID="txtSJNote" runat="server" /></div>
<div>邮政编码 <asp:TextBox ID="txtSCPost" runat="server" /></div>
<div>备注说明 <asp:TextBox ID="txtSBZSM" runat="server" TextMode="MultiLine" /></div>
<div>自我介绍 <asp:TextBox ID="txtSZJX" runat="server" TextMode="MultiLine" /></div>
<div>获奖情况 <asp:TextBox ID="txtSHJQK" runat="server" TextMode="MultiLine" /></div>
<div>学习经历 <asp:TextBox ID="txtSZYJL" runat="server" TextMode="MultiLine" /></div>
<div>补充信息1 <asp:TextBox ID="txtSStudentAdd1" runat="server" /></div>
<div>补充信息2 <asp:TextBox ID="txtSStudentAdd2" runat="server" /></div>
<div>补充信息3 <asp:TextBox ID="txtSStudentAdd3" runat="server" /></div>
<div>补充信息4 <asp:TextBox ID="txtSStudentAdd4" runat="server" /></div>
<div>补充信息5 <asp:TextBox ID="txtSStudentAdd5" runat="server" /></div>
<div>补充信息6 <asp:TextBox ID="txtSStudentAdd6" runat="server" /></div>
<div>补充信息7 <asp:TextBox ID="txtSStudentAdd7" runat="server" /></div>
<div>补充信息8 <asp:TextBox ID="txtSStudentAdd8" runat="server" /></div>
<div>补充信息9 <asp:TextBox ID="txtSStudentAdd9" runat="server" /></div>
<div>补充信息10 <asp:TextBox ID="txtSStudentAdd10" runat="server" /></div>
<div>补充信息11 <asp:TextBox ID="txtSStudentAdd11" runat="server" /></div>
<div>补充信息12 <asp:TextBox ID="txtSStudentAdd12" runat="server" /></div>
<div>补充信息13 <asp:TextBox ID="txtSStudentAdd13" runat="server" /></div>
<div>补充信息14 <asp:TextBox ID="txtSStudentAdd14" runat="server" /></div>
<div>补充信息15 <asp:TextBox ID="txtSStudentAdd15" runat="server" /></div>
<div>补充信息16 <asp:TextBox ID="txtSStudentAdd16" runat="server" /></div>
<div>补充信息17 <asp:TextBox ID="txtSStudentAdd17" runat="server" /></div>
<div>补充信息18 <asp:TextBox ID="txtSStudentAdd18" runat="server" /></div>
<div>补充信息19 <asp:TextBox ID="txtSStudentAdd19" runat="server" /></div>
<div>补充信息20 <asp:TextBox ID="txtSStudentAdd20" runat="server" /></div>
<div>补充信息21 <asp:TextBox ID="txtSStudentAdd21" runat="server" /></div>
<div>补充信息22 <asp:TextBox ID="txtSStudentAdd22" runat="server" /></div>
<div>补充信息23 <asp:TextBox ID="txtSStudentAdd23" runat="server" /></div>
<div>补充信息24 <asp:TextBox ID="txtSStudentAdd24" runat="server" /></div>
<div>补充信息25 <asp:TextBox ID="txtSStudentAdd25" runat="server" /></div>
<div>补充信息26 <asp:TextBox ID="txtSStudentAdd26" runat="server" /></div>
<div>补充信息27 <asp:TextBox ID="txtSStudentAdd27" runat="server" /></div>
<div>补充信息28 <asp:TextBox ID="txtSStudentAdd28" runat="server" /></div>
<div>补充信息29 <asp:TextBox ID="txtSStudentAdd29" runat="server" /></div>
<div>补充信息30 <asp:TextBox ID="txtSStudentAdd30" runat="server" /></div>
<div>在校表现 <asp:TextBox ID="txtSZXBX" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtUserAttach" runat="server" /></div>
<div>就业状态 <asp:DropDownList ID="drpEmploymentStatus" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="未就业">未就业</asp:ListItem><asp:ListItem Value="待就业">待就业</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div>录取情况反馈 <asp:TextBox ID="txtAdmitFeedback" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
