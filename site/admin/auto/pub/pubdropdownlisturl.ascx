<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubdropdownlisturl" %>
<asp:Label ID="LabName" runat="server" /> <asp:DropDownList ID="drpName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpName_SelectedIndexChanged"></asp:DropDownList><asp:Literal ID="LitForName" runat="server" />
