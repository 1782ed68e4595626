<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.company.register2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>企业注册</title></head>
<body>
<h2><%= entity.sCName %></h2>
<div><%= entity.sUserID %></div>
<div><%= entity.sCEmail %></div>
<form action="checkcompanyupdate.aspx" method="post" onsubmit="return regStep2(this);">
<div>Email <input type="email" name="sCEmail" value="<%= Server.HtmlEncode(entity.sCEmail) %>" /></div>
<div>省份 <input type="text" name="sCProvice" /></div>
<div>地区 <input type="text" name="sCAddr" /></div>
<div>工商注册地址 <input type="text" name="sUAddr" /></div>
<div>组织机构代码证 <input type="text" name="sOCCertificate" /></div>
<div>行业 <input type="text" name="sIndustry" /></div>
<div>人数规模 <input type="text" name="sCSScale" /></div>
<div>类型 <input type="text" name="sCSType" /></div>
<div>联系人 <input type="text" name="sCUser" /></div>
<div>联系电话 <input type="text" name="sCTel" /></div>
<div>网址 <input type="text" name="sCURL" /></div>
<div>备注 <textarea name="sCinfo"></textarea></div>
<div id="msg"></div>
<div><input type="submit" value="下一步" /></div>
</form>
<script>
// checkcompanyupdate.aspx keeps step 2 and answers {"sResult":"succ"} (or "err" once the registration has left the
// session); step 3 (register3.aspx) shows the finished registration.
function regStep2(f) {
  var x = new XMLHttpRequest(); x.open("POST", "checkcompanyupdate.aspx", true);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.onload = function () {
    if (JSON.parse(x.responseText).sResult == "succ") location.href = "register3.aspx";
    else document.getElementById("msg").innerHTML = "注册已失效，请重新<a href=\"register.aspx\">注册</a>";
  };
  x.send(new URLSearchParams(new FormData(f)).toString());
  return false;
}
</script>
</body>
</html>
