<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowgeneraloneauditinglist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>一步通用表单审核</title></head>
<body>
<form id="Form1" runat="server">
<div>标题 <asp:TextBox ID="txtUserTitle" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpGOType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="2">日期类申请</asp:ListItem><asp:ListItem Value="1">课程类申请(1)</asp:ListItem><asp:ListItem Value="4">课程类申请(4)</asp:ListItem><asp:ListItem Value="10">课程类申请(10)</asp:ListItem><asp:ListItem Value="12">课程类申请(12)</asp:ListItem><asp:ListItem Value="13">课程类申请(13)</asp:ListItem><asp:ListItem Value="16">专业类申请</asp:ListItem><asp:ListItem Value="3">其他申请</asp:ListItem></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpWFState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="15">已提交</asp:ListItem><asp:ListItem Value="0">暂存</asp:ListItem></asp:DropDownList></div>
<div>已删除 <asp:DropDownList ID="drpYesNo" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>标题</th><th>申请人</th><th>电话</th><th>类型</th><th>申请日期</th><th>状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserTitle") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sUserTel") %></td><td><%# Eval("sGOType") %></td><td><%# Eval("sSQDate") %></td><td><%# Eval("sWFState") %></td><td><a href='workflowgeneralonemanager.aspx?id=<%# Eval("iID") %>&bs=read'>查看</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
