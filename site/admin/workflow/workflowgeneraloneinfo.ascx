<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneraloneinfo" %>
<div>类型 <asp:DropDownList ID="drpGOType" runat="server"><asp:ListItem Value="2">日期类申请</asp:ListItem><asp:ListItem Value="1">课程类申请(1)</asp:ListItem><asp:ListItem Value="4">课程类申请(4)</asp:ListItem><asp:ListItem Value="10">课程类申请(10)</asp:ListItem><asp:ListItem Value="12">课程类申请(12)</asp:ListItem><asp:ListItem Value="13">课程类申请(13)</asp:ListItem><asp:ListItem Value="16">专业类申请</asp:ListItem><asp:ListItem Value="3">其他申请</asp:ListItem></asp:DropDownList></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>申请人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtUserAttach" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" /></div>
<div>学生 <asp:DropDownList ID="drpUserID" runat="server" /></div>
