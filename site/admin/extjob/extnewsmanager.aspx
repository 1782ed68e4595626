<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extnewsmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>公告管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>公告标题 <asp:TextBox ID="txtNTitle" runat="server" /></div>
<div>副标题 <asp:TextBox ID="txtNCTitle" runat="server" /></div>
<div>链接 <asp:TextBox ID="txtNAddr" runat="server" /></div>
<div>公告类型 <asp:DropDownList ID="drpNType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpNState" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:DropDownList></div>
<div>等级 <asp:DropDownList ID="drpNGrade" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:DropDownList></div>
<div>范围 <asp:DropDownList ID="drpNSType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<table><tr id="trselectRoleID" runat="server"><td>角色 <asp:TextBox ID="txtNRoleIDName" runat="server" /> <asp:TextBox ID="txtNRoleID" runat="server" /></td></tr><tr id="trselectUserID" runat="server"><td>用户 <asp:TextBox ID="txtNUserIDName" runat="server" /> <asp:TextBox ID="txtNUserID" runat="server" /></td></tr></table>
<div>内容 <asp:TextBox ID="txtNInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
