<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extresourcesmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>资源</title></head>
<body>
<form id="form1" runat="server">
<div>资源名称 <asp:TextBox ID="txtRName" runat="server" required="required" /></div>
<div>资源英文名 <asp:TextBox ID="txtREnglish" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtRInfo" runat="server" /></div>
<div>资源内容 <asp:TextBox ID="txtRResources" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div>备注 <asp:TextBox ID="txtRBak" runat="server" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
