<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extchecksynclogmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>扩展收费结账同步</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>同步类型 <asp:DropDownList ID="drpSyncType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="1000">学生信息</asp:ListItem><asp:ListItem Value="9999">报名考试费用</asp:ListItem><asp:ListItem Value="1001">报名考试费用[支付]</asp:ListItem></asp:DropDownList></div>
<div>返回信息 <asp:TextBox ID="txtSReturn" runat="server" /></div>
<div>发送数据 <asp:TextBox ID="txtSData" runat="server" /></div>
<div>接收数据 <asp:TextBox ID="txtRData" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
