<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookshelfmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>书架</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>书架号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtSName" runat="server" /></div>
<div>管理人 <asp:TextBox ID="txtSUser" runat="server" /></div>
<div>负责人电话 <asp:TextBox ID="txtSUserTel" runat="server" /></div>
<div>书库 <asp:DropDownList ID="drpBookHouse" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>图片 <asp:TextBox ID="txtSPic" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtSInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /> <a id="selectInfo" runat="server" href="#">选择</a> <a id="selectInfo1" runat="server" href="#">选择</a></div>
</form>
</body>
</html>
