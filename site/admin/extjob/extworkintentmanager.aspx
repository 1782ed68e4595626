<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extworkintentmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>求职管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>岗位 <asp:TextBox ID="txtJID" runat="server" /></div>
<div>企业 <asp:TextBox ID="txtCID" runat="server" /></div>
<div>填写日期 <asp:TextBox ID="txtWDate" runat="server" /></div>
<div>简历编号 <asp:TextBox ID="txtProID" runat="server" /></div>
<div>岗位状态 <asp:DropDownList ID="drpJobStatus" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="正在招聘">正在招聘</asp:ListItem></asp:DropDownList></div>
<div>就业状态 <asp:DropDownList ID="drpEmploymentStatus" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="未就业">未就业</asp:ListItem><asp:ListItem Value="待就业">待就业</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div>录取情况反馈 <asp:TextBox ID="txtAdmitFeedback" runat="server" TextMode="MultiLine" /></div>
<div>反馈日期 <asp:TextBox ID="txtFeedbackDate" runat="server" /></div>
<div>反馈内容 <asp:TextBox ID="txtContentfeedback" runat="server" TextMode="MultiLine" /></div>
<div>奖励 <asp:TextBox ID="txtIncentive" runat="server" /></div>
<div>附件 <asp:TextBox ID="txtAccessories" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
