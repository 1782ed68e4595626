<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extjobofferslist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>招聘信息</title></head>
<body>
<form id="Form1" runat="server">
<div>职位名称 <asp:TextBox ID="txtOName" runat="server" /></div>
<div>岗位性质 <asp:DropDownList ID="drpWNature" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>薪资待遇 <asp:DropDownList ID="drpWSalary" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>福利待遇 <asp:DropDownList ID="drpIWelfare" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>工作地点 <asp:TextBox ID="txtWPlace" runat="server" /></div>
<div>招聘状态 <asp:DropDownList ID="drpWState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="正在招聘">正在招聘</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>职位名称</th><th>单位</th><th>岗位性质</th><th>薪资待遇</th><th>福利待遇</th><th>工作地点</th><th>招聘状态</th><th>发布日期</th><th>截止日期</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sOName") %></td><td><%# Eval("sCName") %></td><td><%# Eval("sWNature") %></td><td><%# Eval("sWSalary") %></td><td><%# Eval("sIWelfare") %></td><td><%# Eval("sWPlace") %></td><td><%# Eval("sWState") %></td><td><%# Eval("sReleaseDate") %></td><td><%# Eval("sEndDate") %></td><td><a href='extjoboffersmanager.aspx?id=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
