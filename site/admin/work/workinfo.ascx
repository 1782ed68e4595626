<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.work.workinfo" %>
<div>
<div>名称 <asp:TextBox ID="txtWorkName" runat="server" /></div>
<div>大类 <asp:TextBox ID="txtBITypeID" runat="server" /></div>
<div>小类 <asp:TextBox ID="txtSITypeID" runat="server" /></div>
<div>评价指标 <asp:TextBox ID="txtEvalID" runat="server" /></div>
<div>分值 <asp:TextBox ID="txtEvalue" runat="server" /></div>
<div>状态 <asp:DropDownList ID="drpWorkState" runat="server"><asp:ListItem Value="0">保留</asp:ListItem><asp:ListItem Value="1">申报</asp:ListItem><asp:ListItem Value="2">已评估</asp:ListItem><asp:ListItem Value="3">已完成</asp:ListItem></asp:DropDownList></div>
<div>填报人 <asp:TextBox ID="txtFUserName" runat="server" /></div>
<div>填报人编号 <asp:TextBox ID="txtFUserID" runat="server" /></div>
<div>评价说明 <asp:Label ID="LabEvalInfo" runat="server" /></div>
<div>评价平台 <asp:TextBox ID="txtEvalAddr" runat="server" /></div>
<div>负责人 <asp:TextBox ID="txtPUserName" runat="server" /></div>
<div>负责人编号 <asp:TextBox ID="txtPUserID" runat="server" /></div>
<div>负责单位 <asp:TextBox ID="txtPFUserName" runat="server" /></div>
<div>评分部门 <asp:TextBox ID="txtPFUserID" runat="server" /></div>
</div>
<asp:Repeater ID="rptInfo1" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>反馈内容</th><th>日期</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("FInfo") %></td><td><%# Eval("Fdate") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Repeater ID="rptInfo2" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>管理人</th><th>单位</th><th>评估人</th><th>单位</th><th>状态</th><th>评估级别</th><th>分值</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("fullname") %></td><td><%# Eval("sUnitName") %></td><td><%# Eval("fullname2") %></td><td><%# Eval("sUnitName2") %></td><td><asp:DropDownList ID="DrpWorkState" runat="server" /><asp:TextBox ID="txtWorkStateCJC" runat="server" Visible="false" /></td><td><asp:DropDownList ID="DrpEvalulev" runat="server" /><asp:TextBox ID="txtEvalLevel" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtEvalue" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
