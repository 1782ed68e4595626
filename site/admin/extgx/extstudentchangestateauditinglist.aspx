<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentchangestateauditinglist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>去向变更审批</title></head>
<body>
<form id="Form1" runat="server">
<div>申请表编号 <asp:TextBox ID="txtBNumber" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>院系 <asp:DropDownList ID="DepartmentDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">--全部--</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="ClassDropDown" runat="server"><asp:ListItem Value="">--全部--</asp:ListItem></asp:DropDownList></div>
<div>学籍状态 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>性别 <asp:DropDownList ID="drpSSex" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>生源地 <asp:DropDownList ID="drpSShengyuandi" runat="server"></asp:DropDownList></div>
<div>变更类型 <asp:DropDownList ID="drpCAType" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>审批状态 <asp:DropDownList ID="drpAuditState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>是否同意 <asp:DropDownList ID="drpYesNo" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>复学状态 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="复学">复学</asp:ListItem></asp:DropDownList></div>
<div>毕业去向 <asp:DropDownList ID="drpSDNote" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>照片 <asp:DropDownList ID="PicDropDown" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>申请表编号</th><th>变更状态</th><th>变更类型</th><th>流程状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sBnumber") %></td><td><%# Eval("sSState") %></td><td><%# Eval("sCAType") %></td><td><%# Eval("sWFState") %></td><td><asp:LinkButton ID="lnkLeaveQuit" runat="server" OnCommand="LeaveQuit" CommandArgument='<%# Eval("iID") %>'>提交</asp:LinkButton> <a href='extstudentchangestatemanager.aspx?ID=<%# Eval("iID") %>&amp;State=view'>查看</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
