<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpayrefundselectlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
<form id="Form1" runat="server">
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>批次名称 <asp:TextBox ID="txtSPName" runat="server" /></div>
<div>序号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpSPState1" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>是否免除 <asp:DropDownList ID="drpISExempt" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>用户编号</th><th>学生姓名</th><th>所属专业</th><th>所属院系</th><th>所属班级</th><th>缴费学期</th><th>缴费类型</th><th>实收学费</th><th>应收学费</th><th>收费标准</th><th>减免标准</th><th>监管人</th><th>减免备注</th><th>收费人</th><th>收费状态</th><th>批次</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("s用户编号") %></td><td><%# Eval("s学生姓名") %></td><td><%# Eval("s所属专业") %></td><td><%# Eval("s学院名称") %></td><td><%# Eval("s班级名称") %></td><td><%# Eval("sSPTypeName") %></td><td><%# Eval("s缴费学期") %></td><td><%# Eval("d实收学费") %></td><td><%# Eval("d应收学费") %></td><td><%# Eval("s收费标准") %></td><td><%# Eval("s减免标准") %></td><td><%# Eval("sUnit") %></td><td><%# Eval("s减免备注") %></td><td><%# Eval("sReviewName") %></td><td><%# Eval("sSPStateName") %></td><td><%# Eval("iRID") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><%= sSPID %></div>
</form>
</body>
</html>
