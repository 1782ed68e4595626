<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.extrewardcfdetailinfo" %>
<div>名称 <asp:TextBox ID="txtRDName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpRewardType" runat="server"></asp:DropDownList></div>
<div>类别 <asp:DropDownList ID="drpRewardCType" runat="server"></asp:DropDownList></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>申请人 <asp:TextBox ID="txtRDUser" runat="server" /></div>
<div>单位 <asp:TextBox ID="txtRDCompany" runat="server" /></div>
<div>地点 <asp:TextBox ID="txtRDAddr" runat="server" /></div>
