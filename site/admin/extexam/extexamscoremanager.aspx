<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamscoremanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>得分表</title></head>
<body>
<form id="form1" runat="server">
<div>成绩编号 <asp:TextBox ID="txtEESID" runat="server" /></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /></div>
<div>考试计划编号 <asp:TextBox ID="txtEppID" runat="server" /></div>
<div>满分 <asp:TextBox ID="txtEPSumScore" runat="server" /></div>
<div>合格分 <asp:TextBox ID="txtEPOKScore" runat="server" /></div>
<div>得分 <asp:TextBox ID="txtEPScore" runat="server" /></div>
<div>是否合格 <asp:DropDownList ID="drpEPISOK" runat="server"><asp:ListItem Value="1">合格</asp:ListItem><asp:ListItem Value="0">不合格</asp:ListItem></asp:DropDownList></div>
<div>自动评分 <asp:TextBox ID="txtEPAutoScore" runat="server" /></div>
<div>人工评分 <asp:TextBox ID="txtEPHandScore" runat="server" /></div>
<div>开始时间 <asp:TextBox ID="txtEppStartDate" runat="server" /></div>
<div>结束时间 <asp:TextBox ID="txtEppEndDate" runat="server" /></div>
<div>考生ID <asp:TextBox ID="txtEppUserID" runat="server" /></div>
<div>考生姓名 <asp:TextBox ID="txtEppUserName" runat="server" /></div>
<div>题目数 <asp:TextBox ID="txtEETCount" runat="server" /></div>
<div>客观题对 <asp:TextBox ID="txtEETCountYes" runat="server" /></div>
<div>客观题错 <asp:TextBox ID="txtEETCountNo" runat="server" /></div>
<div>主观题对 <asp:TextBox ID="txtEETCountAYes" runat="server" /></div>
<div>主观题错 <asp:TextBox ID="txtEETCountANo" runat="server" /></div>
<div>答题状态 <asp:DropDownList ID="drpEppState" runat="server"><asp:ListItem Value="1">已交卷</asp:ListItem><asp:ListItem Value="0">未交卷</asp:ListItem></asp:DropDownList></div>
<div>判卷人ID <asp:TextBox ID="txtEppHandUserID" runat="server" /></div>
<div>判卷人姓名 <asp:TextBox ID="txtEppHandUserName" runat="server" /></div>
<div>判卷日期 <asp:TextBox ID="txtEppHandDate" runat="server" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
