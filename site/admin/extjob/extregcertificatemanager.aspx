<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extregcertificatemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>证书</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>流水号 <asp:TextBox ID="txtRCSEQ" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>地址 <asp:TextBox ID="txtCAddr" runat="server" /></div>
<div>证明内容 <asp:TextBox ID="txtRCInfo" runat="server" TextMode="MultiLine" /></div>
<div>年份 <asp:TextBox ID="txtRCYear" runat="server" /></div>
<div>学校名称 <asp:TextBox ID="txtSchoolName" runat="server" /></div>
<div>用户姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>用户编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpUserSex" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>所属专业 <asp:DropDownList ID="drpSkyPID" runat="server"></asp:DropDownList></div>
<div>学制 <asp:DropDownList ID="drpSsystem" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>证明性质 <asp:TextBox ID="txtRCXZ" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtStartDate" runat="server" required="required" title="开始日期" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" required="required" title="结束日期" /></div>
<div>证明抬头 <asp:TextBox ID="txtRCHead" runat="server" /></div>
<div>证明编号 <asp:TextBox ID="txtRCNumber" runat="server" /></div>
<div>版本标记 <asp:DropDownList ID="drpRCIsVersion" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div>是否已导出 <asp:DropDownList ID="drpRCIsExport" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem><asp:ListItem Value="0">已导出</asp:ListItem></asp:DropDownList></div>
<div>备注 <asp:TextBox ID="txtRCNote" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
