<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.student.studentlistnk" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生信息管理</title></head>
<body>
<form id="Form1" runat="server">
<div>学号 <asp:TextBox ID="txtID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtName" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtInd" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"></asp:DropDownList></div>
<div>注册 <asp:DropDownList ID="drpSZhuce" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已注册</asp:ListItem><asp:ListItem Value="2">未注册</asp:ListItem></asp:DropDownList></div>
<div>缴费 <asp:DropDownList ID="drpSIsPayment" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已缴费</asp:ListItem><asp:ListItem Value="2">未缴费</asp:ListItem></asp:DropDownList></div>
<div>登录名 <asp:TextBox ID="txtSkyDSUserID" runat="server" /></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Literal ID="LSelectAll" runat="server" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBModify" runat="server" OnClick="SkyLnkBAMD_Click">修改</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:GridView ID="gvInfo" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvInfo_RowDataBound"><Columns><asp:BoundField DataField="UID" HeaderText="编号" /><asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("UID") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="SkyUserID" HeaderText="学号" /><asp:BoundField DataField="SkyLoginName" HeaderText="登录名" /><asp:BoundField DataField="Sname" HeaderText="姓名" /><asp:BoundField DataField="SDname" HeaderText="部门" /><asp:BoundField DataField="SPname" HeaderText="专业" /><asp:BoundField DataField="SCname" HeaderText="班级" /><asp:BoundField DataField="SIdentityType" HeaderText="身份" /><asp:BoundField DataField="SWorkType" HeaderText="类别" /><asp:BoundField DataField="SZhuce" HeaderText="注册" /><asp:BoundField DataField="SIsPayment" HeaderText="缴费" /><asp:BoundField DataField="SState" HeaderText="状态" /><asp:ButtonField ButtonType="Link" CommandName="modify" Text="修改" /><asp:ButtonField ButtonType="Link" CommandName="detail" Text="详细资料" /><asp:ButtonField ButtonType="Link" CommandName="print" Text="打印名片" /><asp:ButtonField ButtonType="Link" CommandName="limit" Text="浏览权限" /></Columns></asp:GridView>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Literal ID="LiteralScript" runat="server" /></div>
</form>
</body>
</html>
