<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamdatamanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>extExam题库</title></head>
<body>
<form id="form1" runat="server">
<div>分类编号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>分类名称 <asp:TextBox ID="txtParentName" runat="server" ReadOnly="true" /></div>
<div>使用状态 <asp:DropDownList ID="drpEnableState" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>题型 <asp:DropDownList ID="drpTID" runat="server"></asp:DropDownList></div>
<div>难度 <asp:DropDownList ID="drpDGrade" runat="server"><asp:ListItem Value="1">容易</asp:ListItem><asp:ListItem Value="2">一般</asp:ListItem><asp:ListItem Value="3">困难</asp:ListItem></asp:DropDownList></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>题目 <asp:TextBox ID="txtDTitle" runat="server" required="required" /></div>
<div>选项（每行一项） <asp:TextBox ID="txtDAsk" runat="server" TextMode="MultiLine" /></div>
<div>答案 <asp:TextBox ID="txtDAnswer" runat="server" TextMode="MultiLine" /></div>
<div>选项数 <asp:DropDownList ID="drpDNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpDNumber_SelectedIndexChanged"><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4" Selected="True">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem></asp:DropDownList></div>
<div>单选答案 <asp:RadioButtonList ID="radDAnswer" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></div>
<div>多选答案 <asp:CheckBoxList ID="cblDAnswer" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></div>
<div>解析 <asp:TextBox ID="txtDAnalysis" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
