<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubtextbox" %>
<asp:Label ID="LabName" runat="server" /> <asp:TextBox ID="txtName" runat="server" /><asp:Literal ID="LitForName" runat="server" />
