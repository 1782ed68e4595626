<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pri.pridropdownlistphonemodels" %>
<asp:Literal ID="LitForName" runat="server" /><asp:Label ID="LabName" runat="server" /></label> <asp:DropDownList ID="drpName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpName_SelectedIndexChanged"></asp:DropDownList>
<asp:Literal ID="LitForName1" runat="server" /><asp:Label ID="LabName1" runat="server" /> <asp:DropDownList ID="drpName1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpName1_SelectedIndexChanged"></asp:DropDownList>
