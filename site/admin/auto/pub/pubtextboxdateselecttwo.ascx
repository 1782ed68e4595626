<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubtextboxdateselecttwo" %>
<asp:Label ID="LabName" runat="server" /> <asp:TextBox ID="txtName" runat="server" /><asp:Literal ID="LitForName" runat="server" />
<asp:Label ID="LabName1" runat="server" /> <asp:TextBox ID="txtName1" runat="server" /><asp:Literal ID="LitForName1" runat="server" />
