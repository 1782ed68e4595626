<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extpay.extstudentpaymanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>缴费商品</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>批次 <asp:TextBox ID="txtSPID" runat="server" /></div>
<div>学校 <asp:TextBox ID="txtSkyYID" runat="server" /></div>
<div>学期 <asp:TextBox ID="txtSkyTID" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCID" runat="server" /></div>
<div>学费总额 <asp:TextBox ID="txt学费总额" runat="server" /></div>
<div>住宿费总额 <asp:TextBox ID="txt住宿费总额" runat="server" /></div>
<div>书本费总额 <asp:TextBox ID="txt书本费总额" runat="server" /></div>
<div>校服费总额 <asp:TextBox ID="txt校服费总额" runat="server" /></div>
<div>餐费总额 <asp:TextBox ID="txt餐费总额" runat="server" /></div>
<div>体检费总额 <asp:TextBox ID="txt体检费总额" runat="server" /></div>
<div>军训费总额 <asp:TextBox ID="txt军训费总额" runat="server" /></div>
<div>一老一小医保总额 <asp:TextBox ID="txt一老一小医保总额" runat="server" /></div>
<div>应缴费总额 <asp:TextBox ID="txt应缴费总额" runat="server" /></div>
<div>实缴费总额 <asp:TextBox ID="txt实缴费总额" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
