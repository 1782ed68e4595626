<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extlecture.extv2lecturemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>直播管理</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>学期 <asp:DropDownList ID="drpSkyTID" runat="server"></asp:DropDownList></div>
<div>名称 <asp:TextBox ID="txtLecName" runat="server" /></div>
<div>类型 <asp:DropDownList ID="drpLecType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpLecType_SelectedIndexChanged"><asp:ListItem Value="01">01 直播</asp:ListItem><asp:ListItem Value="02">02</asp:ListItem><asp:ListItem Value="11">11 录播</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem></asp:DropDownList></div>
<div>日期 <asp:TextBox ID="txtLecDate" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyCID_SelectedIndexChanged"><asp:ListItem Value="">--请选择--</asp:ListItem></asp:DropDownList></div>
<div id="tbody1" runat="server">
<div>课程 <asp:DropDownList ID="drpSkyDepartCourseID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDepartCourseID_SelectedIndexChanged"></asp:DropDownList></div>
<div>教师编号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>教师姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>节次 <asp:DropDownList ID="drpLecJie" runat="server"></asp:DropDownList></div>
<div>节次 <asp:TextBox ID="txtLecJie" runat="server" /></div>
<div>课时 <asp:TextBox ID="txtLecCount" runat="server" /></div>
<div>节次名称 <asp:TextBox ID="txtLecJieName" runat="server" /></div>
</div>
<div id="tbody2" runat="server">
<div>第二日期 <asp:TextBox ID="txtLecDateN" runat="server" /></div>
<div>第二课程 <asp:DropDownList ID="drpSkyDepartCourseIDN" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDepartCourseIDN_SelectedIndexChanged"></asp:DropDownList></div>
<div>第二教师编号 <asp:TextBox ID="txtUserIDN" runat="server" /></div>
<div>第二教师姓名 <asp:TextBox ID="txtUserNameN" runat="server" /></div>
<div>第二节次 <asp:DropDownList ID="drpLecJieN" runat="server"></asp:DropDownList></div>
<div>第二节次 <asp:TextBox ID="txtLecJieN" runat="server" /></div>
<div>第二节次名称 <asp:TextBox ID="txtLecJieNameN" runat="server" /></div>
</div>
<div>备注 <asp:TextBox ID="txtLecInfo" runat="server" TextMode="MultiLine" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
