<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workpfdetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>评分详细</title></head>
<body>
<form id="Form1" runat="server">
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>编号 <asp:TextBox ID="txtWorkID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtWorkName" runat="server" /></div>
<div>大类 <asp:DropDownList ID="drpBITypeID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpBITypeID_SelectedIndexChanged"></asp:DropDownList></div>
<div>小类 <asp:DropDownList ID="drpSITypeID" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>赋分类型 <asp:DropDownList ID="drpWSType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">不赋分</asp:ListItem><asp:ListItem Value="1">赋分</asp:ListItem></asp:DropDownList></div>
<div>用户 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>负责人 <asp:TextBox ID="txtPUserName" runat="server" /></div>
<div>评分部门 <asp:TextBox ID="txtPFUserID" runat="server" /></div>
<div>部门 <asp:TextBox ID="txtDeptID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>团队名称</th><th>填报类别</th><th>成果类别</th><th>级别</th><th>负责人</th><th>负责单位</th><th>创立人</th><th>成果简介</th><th>指标类型</th><th>赋分操作</th><th>参考依据</th><th>已赋分数</th><th>未用分数</th><th>评分日期</th><th>赋分时间</th><th>赋分人</th><th>评分详细</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("EvalInfo") %></td><td><%# Eval("BITypeName") %></td><td><%# Eval("SITypeName") %></td><td><%# Eval("TLevelName") %></td><td><%# Eval("PUserName") %></td><td><%# Eval("PFUserName") %></td><td><%# Eval("UserName") %></td><td><%# Eval("WorkInfo") %></td><td><%# Eval("WSTypeName") %></td><td><%# Eval("ScoreOperational") %></td><td><%# Eval("ScoreBasis") %></td><td><%# Eval("SumScoreOperational") %></td><td><%# Eval("SumScore") %></td><td><%# Eval("DateID") %></td><td><%# Eval("ScoreDate") %></td><td><%# Eval("FUserName") %></td><td><%# Eval("OperationalInfo") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
