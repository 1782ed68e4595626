<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentchangeinfo" %>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>变更类型 <asp:DropDownList ID="drpCAType" runat="server"></asp:DropDownList></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>生源地 <asp:TextBox ID="txtSkyAName" runat="server" /></div>
<div>院系 <asp:TextBox ID="txtSkyDName" runat="server" /></div>
<div>专业 <asp:TextBox ID="txtSkyPName" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCName" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>性别 <asp:TextBox ID="txtSSexName" runat="server" /></div>
<div>年龄 <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>变更后生源地 <asp:TextBox ID="txtSkyAName1" runat="server" /></div>
<div>变更后院系 <asp:TextBox ID="txtSkyDName1" runat="server" /></div>
<div>变更后专业 <asp:TextBox ID="txtSkyPName1" runat="server" /></div>
<div>变更后班级 <asp:TextBox ID="txtSkyCName1" runat="server" /></div>
