<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainregcertmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>成绩证书信息管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtTrainID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>报名类型 <asp:DropDownList ID="drpBMType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="个人">个人</asp:ListItem><asp:ListItem Value="单位">单位</asp:ListItem></asp:DropDownList></div>
<div>角色 <asp:DropDownList ID="drpRoleID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>出生日期 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>家庭地址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
<div>国别 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>民族 <asp:DropDownList ID="drpUserMZ" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>班级职务 <asp:DropDownList ID="drpUserBJZW" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>政治面貌 <asp:DropDownList ID="drpUserZZMM" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>成绩状态 <asp:DropDownList ID="drpCJState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="合格">合格</asp:ListItem><asp:ListItem Value="不合格">不合格</asp:ListItem></asp:DropDownList></div>
<div>成绩 <asp:TextBox ID="txtBMScore" runat="server" /></div>
<div>是否发证 <asp:DropDownList ID="drpCertIsHave" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem></asp:DropDownList></div>
<div>证书名称 <asp:TextBox ID="txtCertName" runat="server" /></div>
<div>证书编号 <asp:TextBox ID="txtCertNumber" runat="server" /></div>
<div>发证单位 <asp:TextBox ID="txtCertAddr" runat="server" /></div>
<div>证书发放 <asp:DropDownList ID="drpCertSendState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="已发放">已发放</asp:ListItem><asp:ListItem Value="未发放">未发放</asp:ListItem></asp:DropDownList></div>
<div>发放日期 <asp:TextBox ID="txtCertSendDate" runat="server" /></div>
<div>接收人 <asp:TextBox ID="txtCertReceive" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
