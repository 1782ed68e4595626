<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckcardmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>考勤打卡记录</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtID" runat="server" /></div>
<div>编号 <asp:TextBox ID="txtKeyID" runat="server" /></div>
<div>角色 <asp:DropDownList ID="drpRoleID" runat="server"><asp:ListItem Value="1">学生</asp:ListItem><asp:ListItem Value="2">教师</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtEName" runat="server" /></div>
<div>打卡时间 <asp:TextBox ID="txtCardDate" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpEState" runat="server"><asp:ListItem Value="1">有效</asp:ListItem><asp:ListItem Value="0">无效</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpEType" runat="server"><asp:ListItem Value="0">签到</asp:ListItem><asp:ListItem Value="1">签退</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
