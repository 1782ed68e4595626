<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjpcourse.extjpcoursewaremanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑网站图片</title></head>
<body>
<form id="form1" runat="server">
<div>课件编号 <asp:TextBox ID="txtEECID" runat="server" ReadOnly="true" /></div>
<div>课件名称 <asp:TextBox ID="txtEECName" runat="server" required="required" /></div>
<div>是否启用 <asp:DropDownList ID="drpEECState" runat="server"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:DropDownList></div>
<div>排序 <asp:TextBox ID="txtShowID" runat="server" /></div>
<div>课件类型 <asp:DropDownList ID="drpEECType" runat="server"><asp:ListItem Value="课件">课件</asp:ListItem><asp:ListItem Value="教案">教案</asp:ListItem><asp:ListItem Value="习题">习题</asp:ListItem></asp:DropDownList></div>
<div>存放位置 <asp:DropDownList ID="drpEECISLocal" runat="server"><asp:ListItem Value="1">本地</asp:ListItem><asp:ListItem Value="0">外部</asp:ListItem></asp:DropDownList></div>
<div>地址 <asp:TextBox ID="txtEECAddr" runat="server" /></div>
<div>文件类别 <asp:DropDownList ID="drpWareType" runat="server"><asp:ListItem Value="文档">文档</asp:ListItem><asp:ListItem Value="视频">视频</asp:ListItem><asp:ListItem Value="图片">图片</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></div>
<div>大小 <asp:TextBox ID="txtWareSize" runat="server" /></div>
<div>级别 <asp:DropDownList ID="drpEECGrade" runat="server"><asp:ListItem Value="1">一般</asp:ListItem><asp:ListItem Value="2">推荐</asp:ListItem></asp:DropDownList></div>
<div>来源 <asp:DropDownList ID="drpEECSource" runat="server"><asp:ListItem Value="1">原创</asp:ListItem><asp:ListItem Value="2">转载</asp:ListItem></asp:DropDownList></div>
<div>课程 <asp:DropDownList ID="drpCourseID" runat="server"></asp:DropDownList></div>
<div>说明 <asp:TextBox ID="txtEECInfo" runat="server" TextMode="MultiLine" Rows="5" /></div>
<div><asp:Literal ID="litregscript" runat="server" /><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
