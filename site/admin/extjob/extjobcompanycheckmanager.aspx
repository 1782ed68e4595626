<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extjob.extjobcompanycheckmanager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>公司信息审核</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
<div>公司名 <asp:TextBox ID="txtCName" runat="server" /></div>
<div>公司账号 <asp:TextBox ID="txtUserID" runat="server" /></div>
<div>联系人 <asp:TextBox ID="txtCUser" runat="server" /></div>
<div>电话 <asp:TextBox ID="txtCTel" runat="server" /></div>
<div>组织机构代码 <asp:TextBox ID="txtOCCertificate" runat="server" /></div>
<div>地址 <asp:TextBox ID="txtCAddr" runat="server" /></div>
<div>邮箱 <asp:TextBox ID="txtCEmail" runat="server" /></div>
<div>网址 <asp:TextBox ID="txtCURL" runat="server" /></div>
<div>公司类型 <asp:DropDownList ID="drpCompanyType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>行业领域 <asp:DropDownList ID="drpIndustry" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>公司规模 <asp:DropDownList ID="drpCSScale" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>公司性质 <asp:DropDownList ID="drpCSType" runat="server"><asp:ListItem Value="">请选择</asp:ListItem></asp:DropDownList></div>
<div>照片 <asp:TextBox ID="txtUPhotos" runat="server" /></div>
<div>上传地址 <asp:TextBox ID="txtUAddr" runat="server" /></div>
<div>公司状态 <asp:DropDownList ID="drpActive" runat="server"><asp:ListItem Value="0">未激活</asp:ListItem><asp:ListItem Value="1">已激活</asp:ListItem></asp:DropDownList></div>
<div>公司简介 <asp:TextBox ID="txtCinfo" runat="server" TextMode="MultiLine" /></div>
<div>信息审核 <asp:DropDownList ID="drpVerify" runat="server"><asp:ListItem Value="0">未审核</asp:ListItem><asp:ListItem Value="1">已审核</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnExit" runat="server" Text="返回" OnClientClick="history.back();return false;" /></div>
</form>
</body>
</html>
