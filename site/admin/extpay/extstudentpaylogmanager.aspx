<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaylogmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>缴费商品详情</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>批次 <asp:TextBox ID="txtSPID" runat="server" /></div>
<div>学校 <asp:TextBox ID="txtSkyYID" runat="server" /></div>
<div>学期 <asp:TextBox ID="txtSkyTID" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCID" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>角色 <asp:TextBox ID="txtRoleID" runat="server" /></div>
<div>操作人ID <asp:TextBox ID="txtOprID" runat="server" /></div>
<div>操作人 <asp:TextBox ID="txtOprName" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtPLName" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtPLInfo" runat="server" /></div>
<div>日志状态 <asp:TextBox ID="txtPLState" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSPState" runat="server"><asp:ListItem Value="0">未提交</asp:ListItem><asp:ListItem Value="1">已提交</asp:ListItem><asp:ListItem Value="2">已确认</asp:ListItem><asp:ListItem Value="5">已审核</asp:ListItem></asp:DropDownList></div>
<div>说明 <asp:TextBox ID="txtSPInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
