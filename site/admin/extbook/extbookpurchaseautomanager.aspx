<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookpurchaseautomanager" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>进货单</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>采购单编号 <asp:TextBox ID="txtBPID" runat="server" /></div>
<div>采购单名称 <asp:TextBox ID="txtBPName" runat="server" /></div>
<div>采购日期 <asp:TextBox ID="txtBPDate" runat="server" /></div>
<div>供应商 <asp:DropDownList ID="drpUserID" runat="server"></asp:DropDownList></div>
<div>明细说明 <asp:DropDownList ID="drpSDDetail" runat="server"><asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem Value="4">待提交</asp:ListItem></asp:DropDownList></div>
<div>备注信息 <asp:TextBox ID="txtBSInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>书籍ID</th><th>ISBN书号</th><th>书名</th><th>价格</th><th>本数</th><th>金额</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chk" runat="server" ToolTip='<%# Eval("sBID") %>' /></td><td><%# Eval("sBID") %></td><td><%# Eval("sISBN") %></td><td><%# Eval("sBName") %></td><td><%# Eval("sBookPrice") %></td><td><%# Eval("sBCount") %></td><td><%# Eval("sBookALLPrice") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><a href='extbookpurchasedetailmanager.aspx?sBPID=<%= sBPID %>'>添加明细</a></div>
</form>
</body>
</html>
