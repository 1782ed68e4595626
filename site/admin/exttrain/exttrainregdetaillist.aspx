<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainregdetaillist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>培训报名信息</title></head>
<body>
<form id="Form1" runat="server">
<div>培训 <asp:DropDownList ID="drpTrainID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>报名编号 <asp:TextBox ID="txtSTNumber" runat="server" /></div>
<div>学号/工号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>身份证号 <asp:TextBox ID="txtUserInd" runat="server" /></div>
<div>报名状态 <asp:DropDownList ID="drpBMState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="0">待审核</asp:ListItem><asp:ListItem Value="1">通过</asp:ListItem><asp:ListItem Value="2">未通过</asp:ListItem></asp:DropDownList></div>
<div>报名类型 <asp:DropDownList ID="drpBMType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="个人">个人</asp:ListItem><asp:ListItem Value="单位">单位</asp:ListItem></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>成绩状态 <asp:DropDownList ID="drpCJState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="合格">合格</asp:ListItem><asp:ListItem Value="不合格">不合格</asp:ListItem></asp:DropDownList></div>
<div>是否发证 <asp:DropDownList ID="drpCertIsHave" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="是">是</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem></asp:DropDownList></div>
<div>证书发放 <asp:DropDownList ID="drpCertSendState" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="已发放">已发放</asp:ListItem><asp:ListItem Value="未发放">未发放</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>报名编号</th><th>学号</th><th>姓名</th><th>身份证号</th><th>培训</th><th>报名状态</th><th>审核状态</th><th>成绩</th><th>是否发证</th><th>证书发放</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sSTNumber") %></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sUserInd") %></td><td><%# Eval("sTrainName") %></td><td><%# Eval("sBMState") %></td><td><%# Eval("sWFState") %></td><td><%# Eval("sCJState") %></td><td><%# Eval("sCertIsHave") %></td><td><%# Eval("sCertSendState") %></td><td><a href='exttrainregcertmanager.aspx?ID=<%# Eval("iID") %>'>编辑</a> <a href='exttrainregcertmanager.aspx?State=browseonly&amp;ID=<%# Eval("iID") %>'>查看</a> <asp:LinkButton ID="lnkLeaveQuit" runat="server" OnCommand="LeaveQuit" CommandArgument='<%# Eval("iID") %>'>请假离岗</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
