<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursemanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>课程</title></head>
<body>
<form id="form1" runat="server">
<div>课程编号 <asp:TextBox ID="txtCourseID" runat="server" ReadOnly="true" /></div>
<div>课程名称 <asp:TextBox ID="txtCourseName" runat="server" required="required" /></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>是否显示 <asp:DropDownList ID="drpIsShow" runat="server"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></div>
<div>所属院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>所属专业 <asp:DropDownList ID="drpSkyPID" runat="server"></asp:DropDownList></div>
<div>课程级别 <asp:DropDownList ID="drpCourseLevel" runat="server"><asp:ListItem Value="国家级">国家级</asp:ListItem><asp:ListItem Value="省级">省级</asp:ListItem><asp:ListItem Value="校级">校级</asp:ListItem></asp:DropDownList></div>
<div>课程类型 <asp:DropDownList ID="drpCourseType" runat="server"><asp:ListItem Value="必修课">必修课</asp:ListItem><asp:ListItem Value="选修课">选修课</asp:ListItem></asp:DropDownList></div>
<div>课程简介 <asp:TextBox ID="txtCourseNote" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div>负责人院系 <asp:DropDownList ID="drpUSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpUSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>课程负责人 <asp:DropDownList ID="drpUserID" runat="server"></asp:DropDownList></div>
<div>课程Logo <asp:TextBox ID="txtCLogo" runat="server" /></div>
<div>首页栏目编号 <asp:TextBox ID="txtCourseNavID" runat="server" /></div>
<div>页头 <asp:TextBox ID="txtCHeader" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div>页脚 <asp:TextBox ID="txtCFoot" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div>技术支持 <asp:TextBox ID="txtCSupport" runat="server" /></div>
<div>版权 <asp:TextBox ID="txtCCopyright" runat="server" /></div>
<div>模板 <asp:DropDownList ID="drpCModel" runat="server"><asp:ListItem Value="1">默认</asp:ListItem></asp:DropDownList></div>
<div>访问人数 <asp:TextBox ID="txtCNumber" runat="server" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
