<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookinfomanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>图书信息</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>ISBN书号 <asp:TextBox ID="txtISBN" runat="server" /></div>
<div>书名 <asp:TextBox ID="txtBName" runat="server" /></div>
<div>出版社 <asp:DropDownList ID="drpBookPress" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>出版日期 <asp:TextBox ID="txtPressDate" runat="server" /></div>
<div>单价 <asp:TextBox ID="txtBookPrice" runat="server" /></div>
<div>作者 <asp:TextBox ID="txtBookAuthor" runat="server" /></div>
<div>版次 <asp:TextBox ID="txtPressNumber" runat="server" /></div>
<div>装帧 <asp:DropDownList ID="drpBookPacking" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>开本 <asp:DropDownList ID="drpBookFolio" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>纸张 <asp:DropDownList ID="drpBookPaper" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>页数 <asp:TextBox ID="txtBookPage" runat="server" /></div>
<div>字数 <asp:TextBox ID="txtBookFont" runat="server" /></div>
<div>语种 <asp:DropDownList ID="drpBookLanguage" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>存放地址 <asp:TextBox ID="txtBookAddr" runat="server" /></div>
<div>书库 <asp:DropDownList ID="drpBookHouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpBookHouse_SelectedIndexChanged"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>书架 <asp:DropDownList ID="drpSID" runat="server"></asp:DropDownList></div>
<div>类别编码 <asp:TextBox ID="txtTypeID" runat="server" /></div>
<div>父类别 <asp:TextBox ID="txtParentName" runat="server" /></div>
<div>图书类别 <asp:DropDownList ID="drpBookType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>适用层次 <asp:DropDownList ID="drpBookLevel" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>单位 <asp:DropDownList ID="drpBookUnit" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>内容简介 <asp:TextBox ID="txtBookInfo" runat="server" /></div>
<div>编号 <asp:TextBox ID="txtID" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /> <asp:Button ID="btnGetData" runat="server" Text="取图书信息" OnClick="btnGetData_Click" /> <a id="selectInfo" runat="server" href="#">选择</a> <a id="selectInfo1" runat="server" href="#">选择</a></div>
</form>
</body>
</html>
