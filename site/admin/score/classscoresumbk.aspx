<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.score.classscoresumbk" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>班级成绩汇总</title></head>
<body>
<form id="Form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyPID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"></asp:DropDownList></div>
<div>显示方式 <asp:DropDownList ID="drpShowType" runat="server"><asp:ListItem Value="Used">已使用</asp:ListItem><asp:ListItem Value="NoUsed">未使用</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:Literal ID="LiteralInfo" runat="server" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton></div>
<asp:GridView ID="gvInfo" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvInfo_RowDataBound"></asp:GridView>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Literal ID="LiteralScript" runat="server" /></div>
</form>
</body>
</html>
