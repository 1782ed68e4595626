<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extexam.extexamcoursetypelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>课程类型信息</title></head>
<body>
<form id="Form1" runat="server">
<div>分类ID <asp:TextBox ID="txtCTID" runat="server" /></div>
<div>分类名称 <asp:TextBox ID="txtCTName" runat="server" /></div>
<div>分类类型 <asp:DropDownList ID="drpCTType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">课程分类</asp:ListItem><asp:ListItem Value="0">课程</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>分类ID</th><th>分类名称</th><th>分类类型</th><th>分类描述</th><th>排序</th><th>创建人</th><th>创建时间</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sCTID") %></td><td><%# Eval("sCTName") %></td><td><%# Eval("sCTType") %></td><td><%# Eval("sCTInfo") %></td><td><%# Eval("iShowID") %></td><td><%# Eval("sCreator") %></td><td><%# Eval("dCreateDate") %></td><td><a href='extexamcoursetypemanager.aspx?ctt_iID=<%# Eval("iID") %>'>编辑</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
