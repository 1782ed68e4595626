<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexport.exportextcalendar" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>校历导入导出</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"></asp:DropDownList></div>
<div><asp:RadioButton ID="radOutput" runat="server" GroupName="oi" Text="导出" AutoPostBack="true" OnCheckedChanged="radOutput_CheckedChanged" Checked="true" /> <asp:RadioButton ID="radInput" runat="server" GroupName="oi" Text="导入" AutoPostBack="true" OnCheckedChanged="radInput_CheckedChanged" /></div>
<div id="tbOutput" runat="server"></div>
<div id="tbInput" runat="server" visible="false">文件路径 <asp:TextBox ID="txtPath" runat="server" /> <asp:CheckBox ID="chkDel1" runat="server" Text="先删除本学期数据（含试上）" /> <asp:CheckBox ID="chkDel2" runat="server" Text="先删除本学期数据（不含试上）" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /></div>
<iframe src="exportmainserver.aspx" width="100%" height="300"></iframe>
</form>
</body>
</html>
