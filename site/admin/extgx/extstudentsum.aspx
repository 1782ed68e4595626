<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extgx.extstudentsum" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Us.FrameWork" Namespace="Us.FrameWork" TagPrefix="us" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>学生统计</title></head>
<body>
<form id="Form1" runat="server">
<div>路径 <asp:TextBox ID="txtPath" runat="server" /></div>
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
<div>统计类型 <asp:DropDownList ID="drpSumType" runat="server"><asp:ListItem Value="1">2017度毕业学生名单表</asp:ListItem><asp:ListItem Value="2">学生基本信息</asp:ListItem><asp:ListItem Value="3">学生基本资料表</asp:ListItem><asp:ListItem Value="4">学生学习资料单</asp:ListItem><asp:ListItem Value="5">毕业生基本资料</asp:ListItem><asp:ListItem Value="6">学生学习基本信息表</asp:ListItem><asp:ListItem Value="7">新生基本信息表</asp:ListItem><asp:ListItem Value="8">研究生基本信息</asp:ListItem><asp:ListItem Value="21">成都市级教育教学质量监测登记表（学生用表1-3-3）</asp:ListItem><asp:ListItem Value="22">甘孜州八县基础教育质量监测登记表（学生用表1-3-3）</asp:ListItem><asp:ListItem Value="23">甘孜州非八县基础教育质量监测登记表（学生用表1-3-3）</asp:ListItem><asp:ListItem Value="24">阿坝州基础教育质量监测登记表（学生用表1-3-3）</asp:ListItem><asp:ListItem Value="25">凉山州基础教育质量监测登记表（学生用表1-3-3）</asp:ListItem><asp:ListItem Value="26">中职基础教育质量监测登记表（学生用表1-3-3）</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /> <asp:LinkButton ID="LnkBList" runat="server" OnClick="SkyLnkBAMD_Click">图表</asp:LinkButton> <asp:LinkButton ID="LnkBReport" runat="server" OnClick="SkyLnkBAMD_Click">列表</asp:LinkButton> <asp:LinkButton ID="LnkBExcel" runat="server" OnClick="SkyLnkBAMD_Click">导出</asp:LinkButton></div>
<div><asp:Label ID="labInfo" runat="server" /></div>
<us:UsGridView ID="rptInfo" runat="server" AutoGenerateColumns="false" AllowSorting="true" ShowHeaderWhenEmpty="true" OnSorting="gvList_Sorting"></us:UsGridView>
<us:UsChart ID="UsChart1" runat="server" Visible="false" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" OnPageChanged="Pager_PageChanged" />
</form>
</body>
</html>
