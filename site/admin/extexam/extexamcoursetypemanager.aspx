<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamcoursetypemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>课程类型信息</title></head>
<body>
<form id="form1" runat="server">
<div>分类ID <asp:TextBox ID="txtCTID" runat="server" ReadOnly="true" /></div>
<div>分类名称 <asp:TextBox ID="txtCTName" runat="server" required="required" /></div>
<div>分类类型 <asp:DropDownList ID="drpCTType" runat="server"><asp:ListItem Value="1">课程分类</asp:ListItem><asp:ListItem Value="0">课程</asp:ListItem></asp:DropDownList></div>
<div>上级分类编号 <asp:TextBox ID="txtCTParentID" runat="server" /></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>分类描述 <asp:TextBox ID="txtCTInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
