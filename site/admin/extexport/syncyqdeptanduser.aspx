<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexport.syncyqdeptanduser" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>部门与用户同步</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div><asp:RadioButton ID="radOutput" runat="server" GroupName="oi" Text="导出" AutoPostBack="true" OnCheckedChanged="radOutput_CheckedChanged" /> <asp:RadioButton ID="radInput" runat="server" GroupName="oi" Text="导入" AutoPostBack="true" OnCheckedChanged="radInput_CheckedChanged" Checked="true" /></div>
<div id="tbOutput" runat="server" visible="false"></div>
<div id="tbInput" runat="server">文件路径 <asp:TextBox ID="txtPath" runat="server" /> （同步时为每行间隔毫秒数） <asp:RadioButton ID="radSDeptment" runat="server" GroupName="sync" Text="部门" Checked="true" /> <asp:RadioButton ID="radSTeacher" runat="server" GroupName="sync" Text="教师" /> <asp:RadioButton ID="radSStudent" runat="server" GroupName="sync" Text="学生" /></div>
<div><asp:Button ID="btnSubmit1" runat="server" Text="确定" OnClick="btnSubmit_Click" /></div>
<iframe src="exportmainserver.aspx" width="100%" height="300"></iframe>
</form>
</body>
</html>
