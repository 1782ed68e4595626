<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookpurchaselist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>采购单</title></head>
<body>
<form id="Form1" runat="server">
<div>采购单编号 <asp:TextBox ID="txtBPID" runat="server" /></div>
<div>采购单名称 <asp:TextBox ID="txtBPName" runat="server" /></div>
<div>采购日期 <asp:TextBox ID="txtBPDate" runat="server" /></div>
<div>供应商 <asp:DropDownList ID="drpUserID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>明细说明 <asp:DropDownList ID="drpSDDetail" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="4">待提交</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBAdd1" runat="server" PostBackUrl="extbookpurchaseautomanager.aspx">自动采购</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>采购单编号</th><th>采购单名称</th><th>采购日期</th><th>采购总价</th><th>采购册数</th><th>供应商</th><th>状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sBPID") %></td><td><%# Eval("sBPName") %></td><td><%# Eval("sBPDate") %></td><td><%# Eval("sBookALLPrice") %></td><td><%# Eval("sBCount") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sSDDetail") %></td><td><a href='extbookpurchasemanager.aspx?iID=<%# Eval("iID") %>'>编辑</a> <a href='extbookpurchasedetaillist.aspx?sBPID=<%# Eval("sBPID") %>'>明细</a> <a href='extbookpurchaseautomanager.aspx?iId=<%# Eval("iID") %>'>进货单</a> <a href='extbookpurchaselistexport.aspx?iID=<%# Eval("iID") %>'>导出</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
