<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.examplan.planmoneysumbyteacher" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>实训费用统计表</title></head>
<body>
<form id="Form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTID_SelectedIndexChanged"></asp:DropDownList></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>教师 <asp:DropDownList ID="drpUserID" runat="server"></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<asp:GridView ID="gvInfo" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvInfo_RowDataBound" OnRowCommand="gvInfo_RowCommand"><Columns><asp:BoundField DataField="SkyID" HeaderText="编号" /><asp:ButtonField ButtonType="Link" CommandName="lnkbupdplan" Text="计划" /><asp:ButtonField ButtonType="Link" CommandName="lnkbupdprogram" Text="方案" /><asp:ButtonField ButtonType="Link" CommandName="lnkbupdrecord" Text="记录" /></Columns></asp:GridView>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Literal ID="LiteralScript" runat="server" /></div>
</form>
</body>
</html>
