<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.extrewarddetailmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>奖励明细</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>奖惩项目 <asp:DropDownList ID="drpRID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpRID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>日期 <asp:TextBox ID="txtRDDate" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpRewardType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">奖励</asp:ListItem><asp:ListItem Value="2">处罚</asp:ListItem></asp:DropDownList></div>
<div>类别 <asp:DropDownList ID="drpRewardCType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>系部 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>学生 <asp:DropDownList ID="drpUserID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpUserID_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>流程号 <asp:TextBox ID="txtFlowID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtRDName" runat="server" /></div>
<div>申请人 <asp:TextBox ID="txtRDUser" runat="server" /></div>
<div>单位 <asp:TextBox ID="txtRDCompany" runat="server" /></div>
<div>详细情况 <asp:TextBox ID="txtRDInfo" runat="server" TextMode="MultiLine" /></div>
<div>地点 <asp:TextBox ID="txtRDAddr" runat="server" /></div>
<div>个人评分 <asp:TextBox ID="txtRDSelfNote" runat="server" /></div>
<div>单位评分 <asp:TextBox ID="txtRDCompanyNote" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
