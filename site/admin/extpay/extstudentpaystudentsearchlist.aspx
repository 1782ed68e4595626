<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaystudentsearchlist" %>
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
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>s用户编号</th><th>s名称</th><th>s性别</th><th>s欠费状态</th><th>s保险状态</th><th>s所属院系</th><th>s所属班级</th><th>s准考证号</th><th>s身份证</th><th>s是否贫困家庭</th><th>s贫困证</th><th>s缴费学期名称</th><th>s全日制或业余</th><th>s缴费类型</th><th>s学费应缴</th><th>s住宿费应缴</th><th>s书本费应缴</th><th>s校服费应缴</th><th>s餐费应缴</th><th>s体检费应缴</th><th>s军训费应缴</th><th>s财政减免</th><th>s六年级放弃医保</th><th>s其他费用应缴</th><th>s应缴费用合计</th><th>s实缴费用</th><th>s欠缴费用</th><th>s优惠费用合计</th><th>s折后应缴汇总</th><th>s缴费费用</th><th>s欠缴费用</th><th>s余额</th><th>s收费人</th><th>s说明</th><th>费用状态</th><th>s创建人</th><th>d创建时间</th><th>s更新人</th><th>d更新时间</th><th>is删除标记</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("s用户编号") %></td><td><%# Eval("s名称") %></td><td><%# Eval("s性别") %></td><td><%# Eval("s欠费状态") %></td><td><%# Eval("s保险状态") %></td><td><%# Eval("s所属院系") %></td><td><%# Eval("s所属班级") %></td><td><%# Eval("s准考证号") %></td><td><%# Eval("s身份证") %></td><td><%# Eval("s是否贫困家庭") %></td><td><%# Eval("s贫困证") %></td><td><%# Eval("s缴费学期名称") %></td><td><%# Eval("s全日制或业余") %></td><td><%# Eval("s缴费类型") %></td><td><%# Eval("s学费应缴") %></td><td><%# Eval("s住宿费应缴") %></td><td><%# Eval("s书本费应缴") %></td><td><%# Eval("s校服费应缴") %></td><td><%# Eval("s餐费应缴") %></td><td><%# Eval("s体检费应缴") %></td><td><%# Eval("s军训费应缴") %></td><td><%# Eval("s财政减免") %></td><td><%# Eval("s六年级放弃医保") %></td><td><%# Eval("s其他费用应缴") %></td><td><%# Eval("s应缴费用合计") %></td><td><%# Eval("s实缴费用") %></td><td><%# Eval("s欠缴费用") %></td><td><%# Eval("s优惠费用合计") %></td><td><%# Eval("s折后应缴汇总") %></td><td><%# Eval("s缴费费用") %></td><td><%# Eval("s欠缴费用") %></td><td><%# Eval("s余额") %></td><td><%# Eval("s收费人") %></td><td><%# Eval("s说明") %></td><td><%# Eval("费用状态") %></td><td><%# Eval("s创建人") %></td><td><%# Eval("d创建时间") %></td><td><%# Eval("s更新人") %></td><td><%# Eval("d更新时间") %></td><td><%# Eval("is删除标记") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><%= sSPID %></div>
</form>
</body>
</html>
