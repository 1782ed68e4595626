<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.workdaily.userscoreanalysis" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>个人分析</title></head>
<body>
<form id="form1" runat="server">
<div>姓名：<%= entity.sUserName %> 部门：<%= entity.sPUserDepartment %> 日期：<%= entity.dCreateDate %></div>
<div>部门排名：<%= sort.departsort %>/<%= sort.departsortall %> 岗位排名：<%= sort.postsort %>/<%= sort.postsortall %> 评价分：<%= sort.pjf %> 总分：<%= sort.zzf %></div>
<div>期间：<%= sDateID %> <%= sDate1 %> <%= sDate4 %> <%= sDate2 %></div>
</form>
</body>
</html>
