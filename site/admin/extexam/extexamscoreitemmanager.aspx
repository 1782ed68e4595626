<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamscoreitemmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>试题得分选项内容管理</title></head>
<body>
<form id="form1" runat="server">
<div>成绩编号 <asp:TextBox ID="txtEESID" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>考试计划编号 <asp:TextBox ID="txtEppID" runat="server" /></div>
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>标准答案 <asp:TextBox ID="txtDAnswer" runat="server" /></div>
<div>是否正确 <asp:DropDownList ID="drpEESIsRight" runat="server"><asp:ListItem Value="1">正确</asp:ListItem><asp:ListItem Value="0">错误</asp:ListItem></asp:DropDownList></div>
<div>得分 <asp:TextBox ID="txtEPScore" runat="server" /></div>
<div>考生答案 <asp:TextBox ID="txtDUserAnswer" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
