<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.exttrain.exttrainplanmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>培训计划</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>名称 <asp:TextBox ID="txtTrainName" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpTPState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>报名开始 <asp:TextBox ID="txtBMDate" runat="server" /></div>
<div>报名截止 <asp:TextBox ID="txtBMEndDate" runat="server" /></div>
<div>缴费开始 <asp:TextBox ID="txtJFDate" runat="server" /></div>
<div>缴费截止 <asp:TextBox ID="txtJFEndDate" runat="server" /></div>
<div>最少人数 <asp:TextBox ID="txtMinNumber" runat="server" /></div>
<div>最多人数 <asp:TextBox ID="txtMaxNumber" runat="server" /></div>
<div>报名类型 <asp:DropDownList ID="drpBMType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="个人">个人</asp:ListItem><asp:ListItem Value="单位">单位</asp:ListItem></asp:DropDownList></div>
<div>费用 <asp:TextBox ID="txtBMModey" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>发布状态 <asp:DropDownList ID="drpExtTPState" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="1">已发布</asp:ListItem><asp:ListItem Value="0">未发布</asp:ListItem></asp:DropDownList></div>
<div>电话 <asp:TextBox ID="txtUserTel" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtSPEmail" runat="server" /></div>
<div>家庭地址 <asp:TextBox ID="txtUserJTDZ" runat="server" /></div>
<div>说明 <asp:TextBox ID="txtTrainInfo" runat="server" TextMode="MultiLine" /></div>
<div>简介 <asp:TextBox ID="txtTPTntro" runat="server" TextMode="MultiLine" /></div>
<div>安排 <asp:TextBox ID="txtTPPlan" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
