<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamsortmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>专业分类</title></head>
<body>
<form id="form1" runat="server">
<div>分类编号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>分类名称 <asp:TextBox ID="txtSName" runat="server" required="required" /></div>
<div>上级分类编号 <asp:TextBox ID="txtParentID" runat="server" /></div>
<div>上级分类名称 <asp:TextBox ID="txtParentName" runat="server" /></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>分类路径 <asp:TextBox ID="txtSTree" runat="server" /></div>
<div>考试类型 <asp:DropDownList ID="drpSExamType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>描述 <asp:TextBox ID="txtSInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确认删除？');" /></div>
</form>
</body>
</html>
