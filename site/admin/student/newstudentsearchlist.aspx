<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.student.newstudentsearchlist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>学生查询</title></head>
<body>
<form id="Form1" runat="server">
<div>学号 <asp:TextBox ID="txtID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtName" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtInd" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"></asp:DropDownList></div>
<div>状态 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">待审</asp:ListItem><asp:ListItem Value="2">通过</asp:ListItem><asp:ListItem Value="3">未通过</asp:ListItem></asp:DropDownList></div>
<div>注册 <asp:DropDownList ID="drpSZhuce" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已注册</asp:ListItem><asp:ListItem Value="2">未注册</asp:ListItem></asp:DropDownList></div>
<div>缴费 <asp:DropDownList ID="drpSIsPayment" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">已缴费</asp:ListItem><asp:ListItem Value="2">未缴费</asp:ListItem></asp:DropDownList></div>
<div>学籍状态 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">在读</asp:ListItem><asp:ListItem Value="2">休学</asp:ListItem><asp:ListItem Value="3">毕业</asp:ListItem><asp:ListItem Value="4">退学</asp:ListItem></asp:DropDownList></div>
<div>年级 <asp:DropDownList ID="drpSGrade" runat="server"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:GridView ID="gvInfo" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="stuid" HeaderText="学号" /><asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("stuid") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="sstuname" HeaderText="姓名" /><asp:BoundField DataField="sstucardnumber" HeaderText="身份证号" /><asp:BoundField DataField="sstugrade" HeaderText="年级" /><asp:BoundField DataField="sstudepartment" HeaderText="院系" /><asp:BoundField DataField="sstuprofessional" HeaderText="专业" /><asp:BoundField DataField="sstuclass" HeaderText="班级" /><asp:BoundField DataField="sCName" HeaderText="班级名称" /><asp:BoundField DataField="sstate" HeaderText="状态" /><asp:BoundField DataField="tblexam" HeaderText="学籍" /><asp:BoundField DataField="sisAppointment" HeaderText="缴费" /><asp:BoundField DataField="sseatnumber" HeaderText="注册" /><asp:BoundField DataField="sstumaster" HeaderText="班主任" /><asp:ButtonField ButtonType="Link" CommandName="edit" Text="修改" /></Columns></asp:GridView>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Literal ID="LiteralScript" runat="server" /></div>
</form>
</body>
</html>
