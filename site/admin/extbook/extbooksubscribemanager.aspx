<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooksubscribemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>图书征订</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>单据ID <asp:TextBox ID="txtBSID" runat="server" /></div>
<div>单据名称 <asp:TextBox ID="txtBSName" runat="server" /></div>
<div>单据类型 <asp:DropDownList ID="drpBSType" runat="server"><asp:ListItem Value="0">团队</asp:ListItem><asp:ListItem Value="1">单项</asp:ListItem></asp:DropDownList></div>
<div>日期 <asp:TextBox ID="txtBSDate" runat="server" /></div>
<div>部门 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"></asp:DropDownList></div>
<div>领用人 <asp:TextBox ID="txtBSUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtBSUserTel" runat="server" /></div>
<div>流程 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>备注信息 <asp:TextBox ID="txtBSInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
<div><a href='extbooksubscribedetaillist.aspx?Param=<%= sBSID %>'>征订明细</a></div>
</form>
</body>
</html>
