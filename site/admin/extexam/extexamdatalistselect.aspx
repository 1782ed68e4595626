<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamdatalistselect" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>选择试题</title></head>
<body>
<form id="Form1" runat="server">
<div>试题编号 <asp:TextBox ID="txtDID" runat="server" /></div>
<div>分类编号 <asp:TextBox ID="txtSID" runat="server" /></div>
<div>题型 <asp:DropDownList ID="drpTID" runat="server"></asp:DropDownList></div>
<div>难度 <asp:DropDownList ID="drpDGrade" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">容易</asp:ListItem><asp:ListItem Value="2">一般</asp:ListItem><asp:ListItem Value="3">困难</asp:ListItem></asp:DropDownList></div>
<div>使用状态 <asp:DropDownList ID="drpEnableState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>标题 <asp:TextBox ID="txtDTitle" runat="server" /></div>
<div>题量要求 <asp:TextBox ID="txtIsDEL" runat="server" /> 最多 <asp:Label ID="labMust" runat="server" /> 题，已选 <asp:Label ID="labInfo" runat="server" /> 题</div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcelDataQx" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton> <asp:LinkButton ID="LnkBSelect" runat="server" OnClick="SkyLnkBAMD_Click">选择勾选的试题</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server" OnItemCommand="rptInfo_ItemCommand">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>删除</th><th>选择</th><th>试题编号</th><th>标题</th><th>题型</th><th>难度</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><asp:CheckBox ID="cbRow" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sDID") %></td><td><%# Eval("sDTitle") %></td><td><%# Eval("sTID") %></td><td><%# Eval("sDGrade") %></td><td><asp:LinkButton ID="lnkSelect" runat="server" CommandName="select" CommandArgument='<%# Eval("iID") %>'>选择</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div>已选试题<br /><asp:ListBox ID="listSrc" runat="server" SelectionMode="Multiple" Rows="12"></asp:ListBox></div>
<div><asp:Button ID="btnUp" runat="server" Text="上移" OnClick="btn_Click" /> <asp:Button ID="btnDown" runat="server" Text="下移" OnClick="btn_Click" /> <asp:Button ID="btntoDel" runat="server" Text="移除" OnClick="btn_Click" /> <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
