<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.workflow.workflowdetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>工作流步骤</title></head>
<body>
<form id="Form1" runat="server">
<div>流程编码 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>步骤编码 <asp:TextBox ID="txtFDetailID" runat="server" /></div>
<div>步骤名称 <asp:TextBox ID="txtFDetailName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpFDetailState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>类型 <asp:DropDownList ID="drpFDetailType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="p">普通步骤</asp:ListItem><asp:ListItem Value="yb">终止</asp:ListItem><asp:ListItem Value="fb">阻塞</asp:ListItem><asp:ListItem Value="1000">终止流程</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>流程编码</th><th>步骤编码</th><th>步骤名称</th><th>状态</th><th>类型</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sFlowID") %></td><td><%# Eval("sFDetailID") %></td><td><%# Eval("sFDetailName") %></td><td><%# Eval("sFDetailState") %></td><td><%# Eval("sFDetailType") %></td><td><a href='workflowdetailmanager.aspx?DataKey=<%# Eval("iID") %>&id=<%# Eval("sFlowID") %>'>编辑</a> </td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
