<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extcheckruledetailmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>考勤规则-时间段设置</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>规则编码 <asp:TextBox ID="txtCRID" runat="server" /></div>
<div>周序号 <asp:DropDownList ID="drpWeekID" runat="server"><asp:ListItem Value="1">星期一</asp:ListItem><asp:ListItem Value="2">星期二</asp:ListItem><asp:ListItem Value="3">星期三</asp:ListItem><asp:ListItem Value="4">星期四</asp:ListItem><asp:ListItem Value="5">星期五</asp:ListItem><asp:ListItem Value="6">星期六</asp:ListItem><asp:ListItem Value="7">星期日</asp:ListItem></asp:DropDownList></div>
<div>InTimeEnable <asp:DropDownList ID="drpInTimeEnable" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">不启用</asp:ListItem></asp:DropDownList></div>
<div>InTimeS <asp:TextBox ID="txtInTimeS" runat="server" /></div>
<div>InTimeE <asp:TextBox ID="txtInTimeE" runat="server" /></div>
<div>InTimeC <asp:TextBox ID="txtInTimeC" runat="server" /></div>
<div>OutTimeEnable <asp:DropDownList ID="drpOutTimeEnable" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">不启用</asp:ListItem></asp:DropDownList></div>
<div>OutTimeZ <asp:TextBox ID="txtOutTimeZ" runat="server" /></div>
<div>OutTimeS <asp:TextBox ID="txtOutTimeS" runat="server" /></div>
<div>OutTimeE <asp:TextBox ID="txtOutTimeE" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
