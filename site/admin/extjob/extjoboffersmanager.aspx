<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extjoboffersmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>招聘信息</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>职位名称 <asp:TextBox ID="txtOName" runat="server" /></div>
<div>单位 <asp:DropDownList ID="drpCID" runat="server"></asp:DropDownList></div>
<div>薪资待遇 <asp:DropDownList ID="drpWSalary" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>职位类别 <asp:DropDownList ID="drpWSort" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>岗位性质 <asp:DropDownList ID="drpWNature" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>招聘人数 <asp:TextBox ID="txtRNumber" runat="server" /></div>
<div>工作经验 <asp:DropDownList ID="drpWExperience" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>最低学历 <asp:DropDownList ID="drpMinQualifications" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>福利待遇 <asp:DropDownList ID="drpIWelfare" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>工作地点 <asp:TextBox ID="txtWPlace" runat="server" /></div>
<div>招聘状态 <asp:DropDownList ID="drpWState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="正在招聘">正在招聘</asp:ListItem></asp:DropDownList></div>
<div>发布日期 <asp:TextBox ID="txtReleaseDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div>职位描述 <asp:TextBox ID="txtUInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
