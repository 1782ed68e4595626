<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamcollectionmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>题库信息</title></head>
<body>
<form id="form1" runat="server">
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>试题名称 <asp:TextBox ID="txtDName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpEECType" runat="server"><asp:ListItem Value="1">收藏</asp:ListItem><asp:ListItem Value="0">解析反馈</asp:ListItem></asp:DropDownList></div>
<div>内容 <asp:TextBox ID="txtEECInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
