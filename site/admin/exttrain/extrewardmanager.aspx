<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.extrewardmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>奖励</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>编号 <asp:TextBox ID="txtRID" runat="server" /></div>
<div>名称 <asp:TextBox ID="txtRName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpRewardType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">奖励</asp:ListItem><asp:ListItem Value="2">处罚</asp:ListItem></asp:DropDownList></div>
<div>类别 <asp:DropDownList ID="drpRewardCType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>单位 <asp:TextBox ID="txtRCompany" runat="server" /></div>
<div>依据 <asp:TextBox ID="txtRPolicy" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtRInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
