<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.workevaliddetail" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工作考核查看</title></head>
<body>
<form id="Form1" runat="server">
<div><%= sDate1 %></div>
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>岗位 <asp:DropDownList ID="drpPostID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpPostID_SelectedIndexChanged"></asp:DropDownList></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>评价指标 <asp:DropDownList ID="drpEvalID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>部门</th><th>姓名</th><th>从账号</th><th>指标</th><th>1-5分</th><th>评分说明</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("sDeptmentN") %></td><td><%# Eval("sUsername") %></td><td><%# Eval("sEvalName") %></td><td><%# Eval("contentN") %></td><td><%# Eval("iValueN") %></td><td><%# Eval("sContent") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div><asp:Literal ID="usloadscript" runat="server" /></div>
</form>
</body>
</html>
