<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcourseselectmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>课程组合</title></head>
<body>
<form id="form1" runat="server">
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" ReadOnly="true" /></div>
<div>组合1 <asp:TextBox ID="txtLan1" runat="server" /></div><div>名称1 <asp:TextBox ID="txtLanName1" runat="server" ReadOnly="true" /></div>
<div>组合2 <asp:TextBox ID="txtLan2" runat="server" /></div><div>名称2 <asp:TextBox ID="txtLanName2" runat="server" ReadOnly="true" /></div>
<div>组合3 <asp:TextBox ID="txtLan3" runat="server" /></div><div>名称3 <asp:TextBox ID="txtLanName3" runat="server" ReadOnly="true" /></div>
<div>组合4 <asp:TextBox ID="txtLan4" runat="server" /></div><div>名称4 <asp:TextBox ID="txtLanName4" runat="server" ReadOnly="true" /></div>
<div>组合5 <asp:TextBox ID="txtLan5" runat="server" /></div><div>名称5 <asp:TextBox ID="txtLanName5" runat="server" ReadOnly="true" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
