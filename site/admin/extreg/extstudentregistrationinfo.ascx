<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extreg.extstudentregistrationinfo" %>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>国别 <asp:TextBox ID="txtSGuoBie" runat="server" /></div>
<div>民族 <asp:DropDownList ID="drpSNational" runat="server"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSBJ2" runat="server"></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="txtsInd" runat="server" /></div>
<div>缴费类型 <asp:DropDownList ID="drpSJType" runat="server"></asp:DropDownList></div>
<div>是否缴费 <asp:DropDownList ID="drpSIsOutMoney" runat="server"></asp:DropDownList></div>
<div>家庭地址 <asp:TextBox ID="txtSFAddr" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>签发机关 <asp:TextBox ID="txtIssuedAt" runat="server" /></div>
<div>有效期 <asp:TextBox ID="txtEffectedDate" runat="server" /></div>
