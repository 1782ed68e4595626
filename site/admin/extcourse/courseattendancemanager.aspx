<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extcourse.courseattendancemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑教师考勤</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>考勤标题 <asp:TextBox ID="txtSATtile" runat="server" required="required" ToolTip="考勤标题" /></div>
<div>考勤日期 <asp:TextBox ID="txtSADate" runat="server" /></div>
<div>考勤类型 <asp:DropDownList ID="drpSAType" runat="server"><asp:ListItem Value="申请考勤">申请考勤</asp:ListItem></asp:DropDownList></div>
<div>应到人数 <asp:TextBox ID="txtSANumber" runat="server" /></div>
<div>班级 <asp:TextBox ID="txtSkyCID" runat="server" /></div>
<div>考勤编号 <asp:TextBox ID="txtAttID" runat="server" /></div>
<div>开课编号 <asp:TextBox ID="txtSkyDepartCourseID" runat="server" /></div>
<div>出勤人数 <asp:TextBox ID="txtSAYesNumber" runat="server" /></div>
<div>出勤率 <asp:TextBox ID="txtSAYesP" runat="server" /></div>
<div>缺勤人数 <asp:TextBox ID="txtSANoNumber" runat="server" /></div>
<div>缺勤率 <asp:TextBox ID="txtSANoP" runat="server" /></div>
<div>备注 <asp:TextBox ID="txtSAInfo" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /> <asp:Button ID="btnInit" runat="server" Text="初始化考勤" OnClick="btnInit_Click" /> <asp:Button ID="btnSync" runat="server" Text="同步考勤" OnClick="btnSync_Click" /> <asp:Button ID="btnSave" runat="server" Text="保存考勤" OnClick="btnSave_Click" /></div>
<asp:Repeater ID="rptInfo" runat="server">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th>序号</th><th>学号</th><th>姓名</th><th>考勤情况</th><th>备注</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Container.ItemIndex + 1 %><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("sSAD_ID") %>' /><asp:HiddenField ID="hfIndex" runat="server" Value='<%# Container.ItemIndex + 1 %>' /><asp:HiddenField ID="hfSAttState" runat="server" Value='<%# Eval("sSAD_Attend") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><asp:DropDownList ID="ddlAtten" runat="server" /></td><td><asp:TextBox ID="tbRemark" runat="server" Text='<%# Eval("sSAD_Remark") %>' /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div>导入文件（Excel 路径） <asp:TextBox ID="txtExcelPath" runat="server" /></div>
<div><asp:Button ID="btnImport" runat="server" Text="导入" OnClick="btnImport_Click" /> <asp:Button ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" /></div>
<asp:Literal ID="litImport" runat="server" />
</form>
</body>
</html>
