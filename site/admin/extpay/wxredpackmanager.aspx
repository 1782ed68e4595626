<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.wxredpackmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>【企业微信红包管理】</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>金额 <asp:TextBox ID="txtRPMoney" runat="server" /></div>
<div>规则 <asp:DropDownList ID="drpRPRuleID" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpRPState" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpRPType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>标题 <asp:TextBox ID="txtRPTitle" runat="server" /></div>
<div>应用ID <asp:TextBox ID="txtAgentID" runat="server" /></div>
<div>流水号 <asp:TextBox ID="txtRPSeqNO" runat="server" /></div>
<div>发送数据 <asp:TextBox ID="txtSData" runat="server" /></div>
<div>接收数据 <asp:TextBox ID="txtRData" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
