<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubbtnlink" %>
<asp:LinkButton ID="lnkbButton" runat="server" OnClick="lnkbButton_Click"></asp:LinkButton><asp:Literal ID="litLiInfo" runat="server" />
