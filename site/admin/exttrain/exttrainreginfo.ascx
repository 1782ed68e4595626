<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainreginfo" %>
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>费用 <asp:TextBox ID="txtBMModey" runat="server" /></div>
<div>报名开始 <asp:TextBox ID="txtBMDate" runat="server" /></div>
<div>报名截止 <asp:TextBox ID="txtBMEndDate" runat="server" /></div>
<div>缴费开始 <asp:TextBox ID="txtJFDate" runat="server" /></div>
<div>缴费截止 <asp:TextBox ID="txtJFEndDate" runat="server" /></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"></asp:DropDownList></div>
<div>出生日期 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>家庭地址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
