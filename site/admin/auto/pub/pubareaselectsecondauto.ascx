<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubareaselectsecondauto" %>
<asp:Literal ID="LitForName" runat="server" /><asp:Label ID="LabName" runat="server" /> <asp:DropDownList ID="drpName" runat="server" OnSelectedIndexChanged="drpName_SelectedIndexChanged"></asp:DropDownList>
