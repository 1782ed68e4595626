<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneralinfo" %>
<div>流程 <asp:DropDownList ID="drpFlowID" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSQDate" runat="server" /></div>
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>申请人 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtUserAttach" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" /></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" /></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" /></div>
<div>学生 <asp:DropDownList ID="drpUserID" runat="server" /></div>
