<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workpflist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>自评</title></head>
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
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>名称</th><th>填报人</th><th>负责人</th><th>负责单位</th><th>部门</th><th>状态</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sWorkName") %></td><td><%# Eval("UserName") %></td><td><%# Eval("PUserName") %></td><td><%# Eval("PFUserName") %></td><td><%# Eval("DeptName") %></td><td><%# Eval("sWorkState") %></td><td><a href='workpfmanager.aspx?iID=<%# Eval("iID") %>'>自评</a> <a href='workfkmanager.aspx?id=<%# Eval("iID") %>'>反馈</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
