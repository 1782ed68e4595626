<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexampapermanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>extExam试卷</title></head>
<body>
<form id="form1" runat="server">
<div>试卷名称 <asp:TextBox ID="txtEPName" runat="server" required="required" /></div>
<div>作者 <asp:TextBox ID="txtEPAuthor" runat="server" /></div>
<div>题目数 <asp:TextBox ID="txtEPCount" runat="server" /></div>
<div>考试时长（分钟） <asp:TextBox ID="txtEPLong" runat="server" /></div>
<div>总分 <asp:TextBox ID="txtEPSumScore" runat="server" /></div>
<div>合格分 <asp:TextBox ID="txtEPOKScore" runat="server" /></div>
<div>试卷分类 <asp:DropDownList ID="drpEPCType" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>试卷类型 <asp:DropDownList ID="drpEPType" runat="server"><asp:ListItem Value="8614">真题卷</asp:ListItem></asp:DropDownList></div>
<div>课程类型 <asp:DropDownList ID="drpCTType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpCTType_SelectedIndexChanged"><asp:ListItem Value="1">课程分类</asp:ListItem><asp:ListItem Value="0">课程</asp:ListItem></asp:DropDownList></div>
<div>课程 <asp:DropDownList ID="drpCTID" runat="server"></asp:DropDownList></div>
<div>分类编号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>分类名称 <asp:TextBox ID="txtSIDName" runat="server" /></div>
<div>是否公开 <asp:DropDownList ID="drpIsPublic" runat="server"><asp:ListItem Value="0">公开</asp:ListItem><asp:ListItem Value="1">不公开</asp:ListItem></asp:DropDownList></div>
<div>试卷说明 <asp:TextBox ID="txtDInfo" runat="server" TextMode="MultiLine" /></div>
<div>考试要求 <asp:TextBox ID="txtPAsk" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
