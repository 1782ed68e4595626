<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.courseclasslist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>班级课程</title></head>
<body>
<form id="Form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTIDName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyTIDName_SelectedIndexChanged"></asp:DropDownList></div>
<div>院系 <asp:TextBox ID="txtSkyDID" runat="server" /></div>
<div>专业 <asp:TextBox ID="txtSkyPID" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCID" runat="server" /></div>
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" /></div>
<div>批次 <asp:DropDownList ID="drpSkyTID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAdd" runat="server" OnClick="SkyLnkBAMD_Click">添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton> <asp:LinkButton ID="LnkSave" runat="server" OnClick="SkyLnkBAMD_Click">保存</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>学期</th><th></th><th>课程编号</th><th>课程名称</th><th>课程类型</th><th>课时</th><th>学分</th><th>教室</th></tr></HeaderTemplate>
<ItemTemplate><tr><td id="SkyTID" runat="server" InnerText='<%# drpSkyTIDName.SelectedItem == null ? "" : drpSkyTIDName.SelectedItem.Text %>' /><td><asp:CheckBox ID="chkIDS" runat="server" ToolTip='<%# Eval("sCourseID") %>' /><asp:HiddenField ID="hidSel" runat="server" Value="0" /><asp:HiddenField ID="hidAddressID" runat="server" Value='<%# Eval("sAddressID") %>' /><asp:HiddenField ID="hidID" runat="server" Value='<%# Eval("sAddress") %>' /></td><td><%# Eval("sCourseID") %></td><td><%# Eval("sName") %></td><td><%# Eval("sCourseType") %></td><td><%# Eval("sCourseHours") %></td><td><%# Eval("sCourseCredit") %></td><td><%# Eval("sAddress") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
