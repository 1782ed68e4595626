<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extmessagemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>留言</title></head>
<body>
<form id="form1" runat="server">
<div>留言标题 <asp:TextBox ID="txtMTitle" runat="server" /></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div>留言内容 <asp:TextBox ID="txtMInfo" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div>留言人 <asp:TextBox ID="txtMUserName" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtMUserTel" runat="server" /></div>
<div>联系Email <asp:TextBox ID="txtMUserEmail" runat="server" /></div>
<div>留言IP <asp:TextBox ID="txtMIP" runat="server" /></div>
<div>是否回复 <asp:DropDownList ID="drpMIsReplay" runat="server"><asp:ListItem Value="1">已回复</asp:ListItem><asp:ListItem Value="0">未回复</asp:ListItem></asp:DropDownList></div>
<div>回复内容 <asp:TextBox ID="txtMReplayInfo" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
