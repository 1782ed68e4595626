<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workpfmanager" %>
<%@ Register Src="workinfo.ascx" TagName="workinfo" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>自评</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<uc1:workinfo ID="workinfo" runat="server" />
<asp:Repeater ID="rptInfo2" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>类别</th><th>维度标准</th><th>评价等级</th><th>分值(<%= sMin %>-<%= sMax %>)</th><th>说明</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("iID1") %><asp:TextBox ID="txtiID" runat="server" Visible="false" /><asp:TextBox ID="txtUserID" runat="server" Visible="false" Text='<%# Eval("iID") %>' ToolTip='<%# Eval("iID") %>' /><asp:TextBox ID="txtDeptID" runat="server" Visible="false" /></td><td><asp:DropDownList ID="drpSGID" runat="server" /></td><td><asp:DropDownList ID="drpWSType" runat="server" /></td><td><asp:TextBox ID="txtEValue" runat="server" /></td><td><asp:TextBox ID="txtEvalInfo" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
