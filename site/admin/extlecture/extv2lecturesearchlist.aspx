<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extlecture.extv2lecturesearchlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系列讲座查询</title></head>
<body>
<form id="Form1" runat="server">
<div>类型 <asp:DropDownList ID="drpLecType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="01">01 直播</asp:ListItem><asp:ListItem Value="02">02</asp:ListItem><asp:ListItem Value="11">11 录播</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>名称 <asp:TextBox ID="txtLecName" runat="server" /></div>
<div>教师编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>节次名称 <asp:TextBox ID="txtUserIDN" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>截止日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBDel" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>名称</th><th>类型</th><th>日期</th><th>主讲教师</th><th>院系</th><th>班级</th><th>节次</th><th>课时</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sLecName") %></td><td><%# Eval("sLecType") %></td><td><%# Eval("sLecDate") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("dName") %></td><td><%# Eval("cName") %></td><td><%# Eval("sLecJieName") %></td><td><%# Eval("iLecCount") %></td><td><a href='extv2lecturemessage.aspx?ID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
