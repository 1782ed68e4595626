<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.exam.examplanselectdo" %>
<%@ Register Src="examusertop.ascx" TagName="examusertop" TagPrefix="uc1" %>
<%@ Register Src="examuserfoot.ascx" TagName="examuserfoot" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>考试</title>
<script type="text/javascript">
function doSubmit(fn) {
  var g = {}, sc = [], info = [], c = document.getElementsByTagName("input"), t = document.getElementsByTagName("textarea");
  for (var i = 0; i < c.length; i++) { if (c[i].type == "checkbox" && c[i].checked && c[i].value.length > 1) { var d = c[i].value.substring(0, c[i].value.length - 1); g[d] = (g[d] || "") + c[i].value; } }
  for (var k in g) { sc.push(k + ":" + g[k]); }
  for (var i = 0; i < t.length; i++) { if (t[i].id.charAt(0) == "C") { info.push(t[i].id.substring(1) + ":" + t[i].value.replace(/[,:]/g, " ")); } }
  var x = new XMLHttpRequest(); x.open("POST", "examplansave.aspx", false); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.send("function=" + fn + "&ESID=" + encodeURIComponent("<%= sPaperID %>") + "&EESID=" + encodeURIComponent("<%= sEESID %>") + "&EPID=" + encodeURIComponent("<%= sPlanID %>") + "&ExamLimitTime=<%= sEPLong %>&EXScore=" + encodeURIComponent(sc.join(",")) + "&EXInfo=" + encodeURIComponent(info.join(",")));
  alert(x.status == 200 ? "已交卷" : "交卷失败"); return false;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<uc1:examusertop ID="examusertop" runat="server" />
<h2><%= entity.sEPName %></h2>
<div>共 <%= sEPCount %> 题，限时 <%= sEPLong %> 秒</div>
<div><%= sNavHTML %></div>
<div><%= sBodyHTML %></div>
<div><%= sDTKHTML %></div>
<div><input type="button" value="交卷" onclick="return doSubmit('examplansave');" /></div>
<uc1:examuserfoot ID="examuserfoot" runat="server" />
</form>
</body>
</html>
