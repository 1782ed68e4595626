<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentchangestateinfo" %>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>申请表编号 <asp:TextBox ID="txtBNumber" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>生源地 <asp:TextBox ID="txtSkyAName" runat="server" /></div>
<div>院系 <asp:TextBox ID="txtSkyDName" runat="server" /></div>
<div>专业 <asp:TextBox ID="txtSkyPName" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCName" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>性别 <asp:TextBox ID="txtSSexName" runat="server" /></div>
<div>年龄 <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>变更内容 <asp:DropDownList ID="drpSState" runat="server"></asp:DropDownList></div>
<div>学籍状态 <asp:TextBox ID="txtSStateName" runat="server" /></div>
<div>毕业去向 <asp:TextBox ID="txtSDNoteName" runat="server" /></div>
