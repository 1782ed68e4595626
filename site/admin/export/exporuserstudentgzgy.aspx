<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.export.exporuserstudentgzgy" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导出</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div><asp:RadioButton ID="radOutput" runat="server" GroupName="mode" Text="导出" Checked="true" AutoPostBack="true" OnCheckedChanged="radOutput_CheckedChanged" /> <asp:RadioButton ID="radInput" runat="server" GroupName="mode" Text="导入" AutoPostBack="true" OnCheckedChanged="radInput_CheckedChanged" /></div>
<div id="tbOutput" runat="server"><asp:RadioButton ID="radPDF" runat="server" GroupName="fmt" Text="PDF" /> <asp:RadioButton ID="radRTF" runat="server" GroupName="fmt" Text="RTF" /> <asp:RadioButton ID="radCVS" runat="server" GroupName="fmt" Text="Excel" Checked="true" /></div>
<div id="tbInput" runat="server" visible="false">文件路径 <asp:TextBox ID="txtPath" runat="server" /> <asp:RadioButton ID="radUpdate" runat="server" GroupName="opr" Text="更新已有记录" Checked="true" /> <asp:RadioButton ID="radNoOpr" runat="server" GroupName="opr" Text="保留已有记录" /></div>
<div><asp:Button ID="btnSubmit1" runat="server" Text="确定" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
