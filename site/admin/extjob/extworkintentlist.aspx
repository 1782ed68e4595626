<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extworkintentlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>学生工作意向登记查询</title></head>
<body>
<form id="Form1" runat="server">
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>岗位 <asp:TextBox ID="txtJID" runat="server" /></div>
<div>企业 <asp:TextBox ID="txtCID" runat="server" /></div>
<div>就业状态 <asp:DropDownList ID="drpEmploymentStatus" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="未就业">未就业</asp:ListItem><asp:ListItem Value="待就业">待就业</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>学号</th><th>姓名</th><th>岗位</th><th>企业</th><th>填写日期</th><th>就业状态</th><th>录取情况反馈</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("iID") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("iJID") %></td><td><%# Eval("iCID") %></td><td><%# Eval("sWDate") %></td><td><%# Eval("sEmploymentStatus") %></td><td><%# Eval("sAdmitFeedback") %></td><td><a href='extworkintentcheck.aspx?sProID=<%# Eval("sProID") %>&amp;ID=<%# Eval("iID") %>'>审核</a> <a href='extworkintentcheckself.aspx?ID=<%# Eval("iID") %>'>反馈</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
