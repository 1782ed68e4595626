<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extworkintentcheckself" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>意向实习反馈</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>就业状态 <asp:DropDownList ID="drpEmploymentStatus" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="未就业">未就业</asp:ListItem><asp:ListItem Value="待就业">待就业</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div>反馈日期 <asp:TextBox ID="txtFeedbackDate" runat="server" /></div>
<div>录取情况反馈 <asp:TextBox ID="txtAdmitFeedback" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
