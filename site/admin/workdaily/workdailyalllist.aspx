<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.workdailyalllist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工作日报列表</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>编号 <asp:TextBox ID="txtWorkID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtWorkName" runat="server" /></div>
<div>大类 <asp:DropDownList ID="drpBITypeID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpBITypeID_SelectedIndexChanged"></asp:DropDownList></div>
<div>小类 <asp:DropDownList ID="drpSITypeID" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpWorkState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">保留</asp:ListItem><asp:ListItem Value="1">申报</asp:ListItem><asp:ListItem Value="2">已评估</asp:ListItem><asp:ListItem Value="3">已完成</asp:ListItem></asp:DropDownList></div>
<div>负责人 <asp:TextBox ID="txtPUserName" runat="server" /></div>
<div>负责单位 <asp:TextBox ID="txtPFUserName" runat="server" /></div>
<div>部门 <asp:TextBox ID="txtDeptID" runat="server" /></div>
<div>岗位 <asp:TextBox ID="txtPostID" runat="server" /></div>
<div>开始日期 <asp:TextBox ID="txtBeginDate" runat="server" /></div>
<div>结束日期 <asp:TextBox ID="txtEndDate" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>编号</th><th>月份</th><th>工作名称</th><th>目标分类</th><th>价值分类</th><th>阶段状态</th><th>阶段编号</th><th>阶段申请人</th><th>专员审核人及通过日期</th><th>项目管理人审核人及通过日期</th><th>创建日期</th><th>评级平台</th><th>评价指标体系</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("iID") %></td><td><%# Eval("sDateID") %></td><td><%# Eval("sWorkName") %></td><td><%# Eval("sITypeName") %></td><td><%# Eval("sBITypeName") %></td><td><%# Eval("sPStepName") %></td><td><%# Eval("sEvalStatus") %></td><td><%# Eval("sPUserName") %></td><td><%# Eval("sPFInfo") %></td><td><%# Eval("sFinfo") %></td><td><%# Eval("dCreateDate") %></td><td><%# Eval("sEvalAddr") %></td><td><%# Eval("sEvalInfo") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
