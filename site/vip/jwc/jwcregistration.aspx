<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.jwc.jwcregistration" %>
<%@ Register Src="jwcusertop.ascx" TagName="jwcusertop" TagPrefix="uc1" %>
<%@ Register Src="jwcuserfoot.ascx" TagName="jwcuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>报名</title></head>
<body>
<form id="form1" runat="server">
<uc1:jwcusertop ID="jwcusertop1" runat="server" />
<asp:Literal ID="litregscript" runat="server" />
<div>报名类别 <asp:DropDownList ID="drpSUTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSUTID_SelectedIndexChanged"></asp:DropDownList></div>
<div><asp:Literal ID="InfoLiteral" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /> 截止日期 <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /></div>
<div>联系人 <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /> 联系电话 <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" required="required" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>Email <asp:TextBox ID="txtUserEmail" runat="server" /></div>
<div>金额 <asp:TextBox ID="txtUserMoney" runat="server" /></div>
<div>地址 <asp:TextBox ID="txtUserAddr" runat="server" /></div>
<div>报名日期 <asp:TextBox ID="txtStartDate" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSUState" runat="server"><asp:ListItem Value="0">待审核</asp:ListItem></asp:DropDownList></div>
<div>备注 <asp:TextBox ID="txtUserNote" runat="server" TextMode="MultiLine" Rows="4" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="报名" OnClick="btnSubmit_Click" /></div>
<uc1:jwcuserfoot ID="jwcuserfoot1" runat="server" />
</form>
</body>
</html>
