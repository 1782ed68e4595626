<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexampapertypemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>试卷分类</title></head>
<body>
<form id="form1" runat="server">
<div>题型 <asp:DropDownList ID="drpTID" runat="server"></asp:DropDownList></div>
<div>名称 <asp:TextBox ID="txtEPTName" runat="server" required="required" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>编号 <asp:TextBox ID="txtEPTID" runat="server" /></div>
<div>题目数 <asp:TextBox ID="txtEPTCount" runat="server" /></div>
<div>题库题目数 <asp:TextBox ID="txtEPTAllCount" runat="server" /></div>
<div>每题分值 <asp:TextBox ID="txtEPTScore" runat="server" /></div>
<div>总分 <asp:TextBox ID="txtEPTSumScore" runat="server" /></div>
<div>试卷分类 <asp:DropDownList ID="drpEPCType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>描述 <asp:TextBox ID="txtEPTInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
