<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaystudentmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生缴费情况维护</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>年 <asp:TextBox ID="txt年" runat="server" /></div>
<div>月 <asp:TextBox ID="txt月" runat="server" /></div>
<div>用户编号 <asp:TextBox ID="txt用户编号" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txt姓名" runat="server" /></div>
<div>性别 <asp:DropDownList ID="drpSSex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>序号 <asp:TextBox ID="txtsInd" runat="server" /></div>
<div>所属院系 <asp:DropDownList ID="drp所属院系" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>所属班级 <asp:DropDownList ID="drp所属班级" runat="server"></asp:DropDownList></div>
<div>缴费类型 <asp:DropDownList ID="drp缴费类型" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>缴费学期 <asp:DropDownList ID="drp缴费学期" runat="server"></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpSPState" runat="server"><asp:ListItem Value="0">未提交</asp:ListItem><asp:ListItem Value="1">已提交</asp:ListItem><asp:ListItem Value="2">已确认</asp:ListItem><asp:ListItem Value="5">已审核</asp:ListItem></asp:DropDownList></div>
<div>计算规则 <asp:DropDownList ID="drpRuleID" runat="server"></asp:DropDownList></div>
<div>是否免除 <asp:DropDownList ID="drpISExempt" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></div>
<div>学费 <asp:TextBox ID="txt学费" runat="server" /></div>
<div>住宿费 <asp:TextBox ID="txt住宿费" runat="server" /></div>
<div>书本费 <asp:TextBox ID="txt书本费" runat="server" /></div>
<div>校服费 <asp:TextBox ID="txt校服费" runat="server" /></div>
<div>餐费 <asp:TextBox ID="txt餐费" runat="server" /></div>
<div>体检费 <asp:TextBox ID="txt体检费" runat="server" /></div>
<div>军训费 <asp:TextBox ID="txt军训费" runat="server" /></div>
<div>一老一小医保 <asp:TextBox ID="txt一老一小医保" runat="server" /></div>
<div>余额 <asp:TextBox ID="txt余额" runat="server" /></div>
<div>应缴费用 <asp:TextBox ID="txt应缴费用" runat="server" /></div>
<div>实缴费用 <asp:TextBox ID="txt实缴费用" runat="server" /></div>
<div>收费人 <asp:TextBox ID="txt收费人" runat="server" /></div>
<div>说明 <asp:TextBox ID="txt说明" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>操作人</th><th>内容</th><th>状态</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sOprName") ? ((System.Data.DataRowView)Container.DataItem)["sOprName"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sPLInfo") ? ((System.Data.DataRowView)Container.DataItem)["sPLInfo"] : "" %></td><td><%# ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Contains("sSPState") ? ((System.Data.DataRowView)Container.DataItem)["sSPState"] : "" %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
