<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursearticlemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>专业理论知识栏目</title></head>
<body>
<form id="form1" runat="server">
<div>文章名称 <asp:TextBox ID="txtAName" runat="server" required="required" /></div>
<div>标题颜色 <asp:TextBox ID="txtAColor" runat="server" /></div>
<div>关键字 <asp:TextBox ID="txtCKeywords" runat="server" /></div>
<div>描述 <asp:TextBox ID="txtCDescription" runat="server" /></div>
<div>跳转链接 <asp:TextBox ID="txtCURL" runat="server" /></div>
<div>图片 <asp:TextBox ID="txtAImages" runat="server" /></div>
<div>浏览量 <asp:TextBox ID="txtAFlux" runat="server" /></div>
<div>作者 <asp:TextBox ID="txtAAuthor" runat="server" /></div>
<div>来源 <asp:TextBox ID="txtASrc" runat="server" /></div>
<div>打开方式 <asp:DropDownList ID="drpNTarget" runat="server"><asp:ListItem Value="_top">_top</asp:ListItem><asp:ListItem Value="_blank">_blank</asp:ListItem><asp:ListItem Value="_self">_self</asp:ListItem><asp:ListItem Value="_parent">_parent</asp:ListItem></asp:DropDownList></div>
<div>置顶 <asp:DropDownList ID="drpATop" runat="server"><asp:ListItem Value="是">是</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem></asp:DropDownList></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div>栏目编号 <asp:TextBox ID="txtNID" runat="server" /></div>
<div>提示 <asp:TextBox ID="txtCToolTip" runat="server" /></div>
<div>内容 <asp:TextBox ID="txtAInfo" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
