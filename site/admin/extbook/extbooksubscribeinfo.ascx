<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooksubscribeinfo" %>
<div>征订单号 <asp:TextBox ID="txtBSID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtBSName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpBSType" runat="server"></asp:DropDownList></div>
<div>日期 <asp:TextBox ID="txtBSDate" runat="server" /></div>
<div>征订人 <asp:TextBox ID="txtBSUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtBSUserTel" runat="server" /></div>
