<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workfkmanager" %>
<%@ Register Src="workinfo.ascx" TagName="workinfo" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>评估</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<uc1:workinfo ID="workinfo" runat="server" />
<div>反馈内容 <asp:TextBox ID="txtFInfo" runat="server" /></div>
<div>反馈对象 <asp:TextBox ID="txtFAddr" runat="server" /></div>
<div>反馈类型 <asp:DropDownList ID="drpWSFType" runat="server"><asp:ListItem Value="0">申报</asp:ListItem><asp:ListItem Value="1">反馈</asp:ListItem><asp:ListItem Value="2">评估</asp:ListItem><asp:ListItem Value="3">自评</asp:ListItem><asp:ListItem Value="4">归档</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
