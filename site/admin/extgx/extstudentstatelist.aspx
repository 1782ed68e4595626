<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentstatelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>学生信息</title></head>
<body>
<form id="Form1" runat="server">
<div>路径 <asp:TextBox ID="txtPath" runat="server" /></div>
<div>导入文件 <asp:TextBox ID="txtExcel" runat="server" /></div>
<div>学号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>姓名 <asp:TextBox ID="txtUserName" runat="server" /></div>
<div>院系 <asp:DropDownList ID="drpSkyDID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSkyDID_SelectedIndexChanged"></asp:DropDownList></div>
<div>专业 <asp:DropDownList ID="drpSkyPID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>班级 <asp:DropDownList ID="drpSkyCID" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>学籍状态 <asp:DropDownList ID="drpSState" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>性别 <asp:DropDownList ID="drpSSex" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></div>
<div>身份证号 <asp:TextBox ID="txtSInd" runat="server" /></div>
<div>生源地 <asp:DropDownList ID="drpSShengyuandi" runat="server"></asp:DropDownList></div>
<div>复学状态 <asp:DropDownList ID="drpUState2013" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="复学">复学</asp:ListItem></asp:DropDownList></div>
<div>毕业去向 <asp:DropDownList ID="drpSDNote" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>照片 <asp:DropDownList ID="drpSPic" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="有户">有照片</asp:ListItem><asp:ListItem Value="无">无照片</asp:ListItem></asp:DropDownList></div>
<div>政治面貌 <asp:DropDownList ID="drpSZhengzhi" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div>民族 <asp:DropDownList ID="drpSNational" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBAddMul" runat="server" OnClick="SkyLnkBAMD_Click">批量添加</asp:LinkButton> <asp:LinkButton ID="LnkBEdit" runat="server" OnClick="SkyLnkBAMD_Click">编辑</asp:LinkButton> <asp:LinkButton ID="LnkBDelete" runat="server" OnClick="SkyLnkBAMD_Click" OnClientClick="return confirm('确认删除？');">删除</asp:LinkButton> <asp:LinkButton ID="LnkBSave" runat="server" OnClick="SkyLnkBAMD_Click">保存</asp:LinkButton></div>
<asp:Repeater ID="rptInfo" runat="server" OnItemDataBound="rptInfo_ItemDataBound">
<HeaderTemplate><table border="1" cellspacing="0"><tr><th></th><th>学号</th><th>姓名</th><th>院系</th><th>专业</th><th>班级</th><th>性别</th><th>学籍状态</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="chkSkyChoose" runat="server" ToolTip='<%# Eval("iID") %>' /></td><td><%# Eval("sUserID") %></td><td><%# Eval("sUserName") %></td><td><%# Eval("sSkyDID") %></td><td><%# Eval("sSkyPID") %></td><td><%# Eval("sSkyCID") %></td><td><%# Eval("sSSex") %></td><td><%# Eval("sSState") %></td><td><asp:HiddenField ID="hSSstateV5" runat="server" Value='<%# Eval("sSState") %>' /><asp:DropDownList ID="drpSSstate" runat="server" /> <asp:CheckBox ID="cbRxs" runat="server" ToolTip='<%# Eval("sUserID") %>' /> <asp:DropDownList ID="ddlRxType" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem Value="复学">复学</asp:ListItem></asp:DropDownList> <asp:DropDownList ID="ddlIsFX" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem Value="是">是</asp:ListItem><asp:ListItem Value="否">否</asp:ListItem></asp:DropDownList></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
