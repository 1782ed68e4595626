<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookpurchasemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>采购单</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>采购单编号 <asp:TextBox ID="txtBPID" runat="server" /></div>
<div>采购单名称 <asp:TextBox ID="txtBPName" runat="server" /></div>
<div>采购日期 <asp:TextBox ID="txtBPDate" runat="server" /></div>
<div>供应商 <asp:DropDownList ID="drpUserID" runat="server"></asp:DropDownList></div>
<div>明细说明 <asp:DropDownList ID="drpSDDetail" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="4">待提交</asp:ListItem></asp:DropDownList></div>
<div>备注信息 <asp:TextBox ID="txtBSInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
<div><a href='extbookpurchasedetaillist.aspx?sBPID=<%= sBPID %>'>采购明细</a></div>
</form>
</body>
</html>
