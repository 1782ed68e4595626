<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursenavigationmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导航栏目</title></head>
<body>
<form id="form1" runat="server">
<div>栏目名称 <asp:TextBox ID="txtNName" runat="server" required="required" /></div>
<div>英文名称 <asp:TextBox ID="txtNENName" runat="server" /></div>
<div>上级栏目编号 <asp:TextBox ID="txtParentID" runat="server" /></div>
<div>上级栏目名称 <asp:TextBox ID="txtParentName" runat="server" ReadOnly="true" /></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="2">隐藏</asp:ListItem></asp:DropDownList></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>位置 <asp:DropDownList ID="drpNPosition" runat="server"><asp:ListItem Value="1">顶部</asp:ListItem><asp:ListItem Value="2">左侧</asp:ListItem><asp:ListItem Value="3">底部</asp:ListItem></asp:DropDownList></div>
<div>打开方式 <asp:DropDownList ID="drpNTarget" runat="server"><asp:ListItem Value="_top">_top</asp:ListItem><asp:ListItem Value="_blank">_blank</asp:ListItem><asp:ListItem Value="_self">_self</asp:ListItem><asp:ListItem Value="_parent">_parent</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpNavType" runat="server"><asp:ListItem Value="1">导航</asp:ListItem><asp:ListItem Value="2">页面</asp:ListItem><asp:ListItem Value="3">按钮</asp:ListItem></asp:DropDownList></div>
<div>URL <asp:TextBox ID="txtNURL" runat="server" /></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div>说明 <asp:TextBox ID="txtNInfo" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确认删除该栏目及子栏目？');" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
