<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentchangemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>区域变更</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>申请日期 <asp:TextBox ID="txtSDate" runat="server" /></div>
<div>生源地 <asp:TextBox ID="txtSkyAName" runat="server" /></div>
<div>照片 <asp:Image ID="imaSpic" runat="server" /></div>
<div>院系 <asp:TextBox ID="txtSkyDName" runat="server" /></div>
<div>专业 <asp:TextBox ID="txtSkyPName" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCName" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtSPTel" runat="server" /></div>
<div>性别 <asp:TextBox ID="txtSSexName" runat="server" /></div>
<div>年龄 <asp:TextBox ID="txtSAge" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>变更类型 <asp:DropDownList ID="drpCAType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>变更后生源地 <asp:DropDownList ID="drpSShengyuandi" runat="server"></asp:DropDownList></div>
<div>变更后院系 <asp:DropDownList ID="DepartmentDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>变更后专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>变更后班级 <asp:DropDownList ID="ClassDropDown" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>地址 <asp:TextBox ID="txtSkyAddr" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtSkyNote" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
