<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooktypemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>图书类别</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>类别编码 <asp:TextBox ID="txtTypeID" runat="server" /></div>
<div>类别名称 <asp:TextBox ID="txtTypeName" runat="server" /></div>
<div>父类编码 <asp:TextBox ID="txtParentID" runat="server" /></div>
<div>父类别 <asp:TextBox ID="txtParentName" runat="server" /></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>启用 <asp:DropDownList ID="drpIsExpand" runat="server"><asp:ListItem Value="A">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" /></div>
</form>
</body>
</html>
