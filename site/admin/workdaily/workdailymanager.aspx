<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.workdailymanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>工作日报</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>负责人 <asp:TextBox ID="txtPUserName" runat="server" /></div>
<div>负责人编号 <asp:TextBox ID="txtPUserID" runat="server" /></div>
<div><asp:Button ID="btnChange" runat="server" Text="更换" OnClick="btnChange_Click" /> <a id="lnkGo" runat="server" href="#">选择</a> 负责单位 <asp:TextBox ID="txtPFUserName" runat="server" /></div>
<div>评分部门 <asp:TextBox ID="txtPFUserID" runat="server" /></div>
<div>大类 <asp:DropDownList ID="drpBITypeID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpBITypeID_SelectedIndexChanged"></asp:DropDownList></div>
<div>小类 <asp:DropDownList ID="drpSITypeID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSITypeID_SelectedIndexChanged"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div>评价指标 <asp:DropDownList ID="drpEvalID" runat="server"></asp:DropDownList></div>
<div>名称 <asp:TextBox ID="txtWorkName" runat="server" ToolTip="名称" required="required" /></div>
<div>工作内容 <asp:TextBox ID="txtWorkInfo" runat="server" TextMode="MultiLine" /></div>
<div>原因说明 <asp:TextBox ID="txtReasonDesc" runat="server" TextMode="MultiLine" /></div>
<div>参考分值 <asp:TextBox ID="txtEvalueCK" runat="server" /></div>
<div>分值 <asp:TextBox ID="txtEvalue" runat="server" /></div>
<div>期间 <asp:DropDownList ID="drpDateID" runat="server"></asp:DropDownList></div>
<div>日期 <asp:TextBox ID="txtPFDate" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpWorkState" runat="server"><asp:ListItem Value="0">保留</asp:ListItem><asp:ListItem Value="1">申报</asp:ListItem><asp:ListItem Value="2">已评估</asp:ListItem><asp:ListItem Value="3">已完成</asp:ListItem></asp:DropDownList></div>
<div>填报人 <asp:TextBox ID="txtFUserName" runat="server" /></div>
<div>填报人编号 <asp:TextBox ID="txtFUserID" runat="server" /></div>
<div>评价说明 <asp:TextBox ID="txtEvalInfo" runat="server" /></div>
<div>评价平台 <asp:TextBox ID="txtEvalAddr" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
