<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbookoutmainlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图书出库登记</title></head>
<body>
<form id="Form1" runat="server">
<div>单据ID <asp:TextBox ID="txtBSID" runat="server" /></div>
<div>单据名称 <asp:TextBox ID="txtBSName" runat="server" /></div>
<div>单据类型 <asp:DropDownList ID="drpBSType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">团队</asp:ListItem><asp:ListItem Value="1">单项</asp:ListItem></asp:DropDownList></div>
<div>部门 <asp:TextBox ID="txtSkyDID" runat="server" /></div>
<div>领用人 <asp:TextBox ID="txtBSUser" runat="server" /></div>
<div>联系电话 <asp:TextBox ID="txtBSUserTel" runat="server" /></div>
<div>单据状态 <asp:DropDownList ID="drpBSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>工作流状态 <asp:DropDownList ID="drpWFState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>单号</th><th>项目</th><th>类型</th><th>日期</th><th>部门</th><th>负责人</th><th>联系电话</th><th>状态</th><th>流程状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sBSID") %></td><td><%# Eval("sBSName") %></td><td><%# Eval("sBSType") %></td><td><%# Eval("sBSDate") %></td><td><%# Eval("sSkyDID") %></td><td><%# Eval("sBSUser") %></td><td><%# Eval("sBSUserTel") %></td><td><%# Eval("sBSState") %></td><td><%# Eval("sWFState") %></td><td><a href='extbookoutmainmanager.aspx?iID=<%# Eval("iID") %>'>编辑</a> <a href='extbookoutmainmanager.aspx?sAction=viw&amp;iID=<%# Eval("iID") %>'>查看</a> <a href='extbookoutmaindetaillist.aspx?bsid1=<%# Eval("sBSID") %>'>明细</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
