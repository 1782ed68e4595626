<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamplanmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>考试计划</title></head>
<body>
<form id="form1" runat="server">
<div>考试计划名称 <asp:TextBox ID="txtEppName" runat="server" required="required" /></div>
<div>考试类型 <asp:DropDownList ID="drpEppType" runat="server"><asp:ListItem Value="0">考试</asp:ListItem><asp:ListItem Value="1">测验</asp:ListItem></asp:DropDownList></div>
<div>考试方式 <asp:DropDownList ID="drpEppMode" runat="server"><asp:ListItem Value="0">在线</asp:ListItem><asp:ListItem Value="1">线下</asp:ListItem></asp:DropDownList></div>
<div>试卷编号 <asp:TextBox ID="txtEPID" runat="server" /> <a href="extexampaperlistselect.aspx?SkyRBLListID=txtEPID" target="_blank">选择试卷</a></div>
<div>试卷名称 <asp:TextBox ID="txtEPName" runat="server" /></div>
<div>考试次数 <asp:DropDownList ID="drpEppNumber" runat="server"><asp:ListItem Value="">不限制</asp:ListItem><asp:ListItem Value="1">只考一次</asp:ListItem></asp:DropDownList></div>
<div>有效时间 <asp:DropDownList ID="drpEppDate" runat="server"><asp:ListItem Value="">永久有效</asp:ListItem><asp:ListItem Value="0">限定时间段</asp:ListItem></asp:DropDownList></div>
<div>开始日期 <asp:TextBox ID="txtEppStartDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEppEndDate" runat="server" /></div>
<div>成绩显示 <asp:DropDownList ID="drpEppShowScoreType" runat="server"><asp:ListItem Value="0">交卷后显示</asp:ListItem><asp:ListItem Value="1">不显示</asp:ListItem></asp:DropDownList></div>
<div>显示分数 <asp:TextBox ID="txtEppShowScore" runat="server" /></div>
<div>监考老师 <asp:TextBox ID="txtEppTeacher" runat="server" /></div>
<div>考试密码 <asp:DropDownList ID="drpEppIsPwd" runat="server"><asp:ListItem Value="">否</asp:ListItem><asp:ListItem Value="true">是</asp:ListItem></asp:DropDownList></div>
<div>密码 <asp:TextBox ID="txtEppPwd" runat="server" /></div>
<div>考试说明 <asp:TextBox ID="txtEppInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
