<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainregmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>培训报名</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtTrainID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>费用 <asp:TextBox ID="txtBMModey" runat="server" /></div>
<div>报名开始 <asp:TextBox ID="txtBMDate" runat="server" /></div>
<div>报名截止 <asp:TextBox ID="txtBMEndDate" runat="server" /></div>
<div>缴费开始 <asp:TextBox ID="txtJFDate" runat="server" /></div>
<div>缴费截止 <asp:TextBox ID="txtJFEndDate" runat="server" /></div>
<div>最少人数 <asp:TextBox ID="txtMinNumber" runat="server" /></div>
<div>最多人数 <asp:TextBox ID="txtMaxNumber" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtTrainInfo" runat="server" TextMode="MultiLine" /></div>
<div>报名类型 <asp:DropDownList ID="drpBMType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="个人">个人</asp:ListItem><asp:ListItem Value="单位">单位</asp:ListItem></asp:DropDownList></div>
<div>收费标准 <asp:DropDownList ID="drpRuleID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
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
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
