<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubtitle" %>
<asp:Literal ID="litName" runat="server" /> <asp:TextBox ID="txtName" runat="server" />
