<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.extgoodstudentinfo" %>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>出生日期 <asp:TextBox ID="txtUserDate" runat="server" /></div>
<div>证件号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>照片 <asp:TextBox ID="txtUserPic" runat="server" /></div>
<div>家庭住址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
