<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckrulemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>考勤规则</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>规则编码 <asp:TextBox ID="txtCRID" runat="server" /></div>
<div>规则名称 <asp:TextBox ID="txtCRName" runat="server" /></div>
<div>角色 <asp:DropDownList ID="drpRoleID" runat="server"><asp:ListItem Value="1">学生</asp:ListItem><asp:ListItem Value="2">教师</asp:ListItem></asp:DropDownList></div>
<div>学生类型 <asp:DropDownList ID="drpStudentType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>显示顺序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtCRInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
