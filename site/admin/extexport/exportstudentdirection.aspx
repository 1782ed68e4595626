<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexport.exportstudentdirection" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生就业方向导入导出</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div><asp:RadioButton ID="radOutput" runat="server" GroupName="oi" Text="导出" AutoPostBack="true" OnCheckedChanged="radOutput_CheckedChanged" Checked="true" /> <asp:RadioButton ID="radInput" runat="server" GroupName="oi" Text="导入" AutoPostBack="true" OnCheckedChanged="radInput_CheckedChanged" /></div>
<div id="tbOutput" runat="server"><asp:RadioButton ID="radCVS" runat="server" GroupName="fmt" Text="Excel" Checked="true" /> <asp:RadioButton ID="radPDF" runat="server" GroupName="fmt" Text="PDF" /> <asp:RadioButton ID="radRTF" runat="server" GroupName="fmt" Text="RTF" /></div>
<div id="tbInput" runat="server" visible="false">文件路径 <asp:TextBox ID="txtPath" runat="server" /> <asp:RadioButton ID="radUpdate" runat="server" GroupName="opr" Text="更新已有数据" Checked="true" /> <asp:RadioButton ID="radNoOpr" runat="server" GroupName="opr" Text="跳过已有数据" /></div>
<div><asp:Button ID="btnSubmit1" runat="server" Text="确定" OnClick="btnSubmit_Click" /></div>
<iframe src="exportmainserver.aspx" width="100%" height="300"></iframe>
</form>
</body>
</html>
