<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexport.exporuserstudentwordgzgy" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导出学生资料</title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="DepartmentList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="ClassList" runat="server"></asp:DropDownList></div>
<div>文件类型 <asp:DropDownList ID="drpFileType" runat="server"><asp:ListItem Value="doc">Word</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="导出" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
