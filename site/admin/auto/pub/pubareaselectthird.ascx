<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.auto.pub.pubareaselectthird" %>
<asp:DropDownList ID="drpArea" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpArea_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList ID="drpRoomType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpRoomType_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList ID="drpRoom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpRoom_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList ID="drpState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpState_SelectedIndexChanged"><asp:ListItem Value="有">有</asp:ListItem><asp:ListItem Value="无">无</asp:ListItem></asp:DropDownList>
