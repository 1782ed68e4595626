<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extjobcompanylist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公司信息</title></head>
<body>
<form id="Form1" runat="server">
<div>公司名 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>公司账号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>联系人 <asp:TextBox ID="txtCUser" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtCTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtCEmail" runat="server" /></div>
<div>公司类型 <asp:DropDownList ID="drpCompanyType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>公司规模 <asp:DropDownList ID="drpCSScale" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>公司状态 <asp:DropDownList ID="drpActive" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未激活</asp:ListItem><asp:ListItem Value="1">已激活</asp:ListItem></asp:DropDownList></div>
<div>信息审核 <asp:DropDownList ID="drpVerify" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem><asp:ListItem Value="1">已审核</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>公司名</th><th>公司账号</th><th>联系人</th><th>电话</th><th>邮箱</th><th>公司规模</th><th>公司类型</th><th>行业领域</th><th>公司状态</th><th>信息审核</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCName") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sCUser") %></td><td><%# Eval("sCTel") %></td><td><%# Eval("sCEmail") %></td><td><%# Eval("sCSScale") %></td><td><%# Eval("sCompanyType") %></td><td><%# Eval("sIndustry") %></td><td><%# Eval("sActive") %></td><td><%# Eval("sVerify") %></td><td><a href='extjobcompanymanager.aspx?m=<%# Eval("iID") %>'>编辑</a> <a href='extjobcompanycheckmanager.aspx?m=<%# Eval("iID") %>'>审核</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
