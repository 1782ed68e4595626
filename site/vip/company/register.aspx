<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.vip.company.register" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>企业注册</title></head>
<body>
<form action="check.aspx" method="post" onsubmit="return regStep1(this);">
<div>企业名称 <input type="text" name="regname" required="required" /></div>
<div>Email <input type="email" name="regemail" required="required" /></div>
<div>密码 <input type="password" name="regpwd" required="required" /></div>
<div>验证码 <input type="text" name="txtCode" /> <img id="imgcode" runat="server" src="syscode.aspx" alt="" /></div>
<div id="msg"></div>
<div><input type="submit" value="注册" /></div>
</form>
<script>
// check.aspx answers each step: the picture code (toType=admin, {"code":1}), the e-mail not yet used (toType=email,
// "true" or the reason), then the registration ({"code":1}), after which step 2 (register2.aspx) follows.
function post(url, body, done) {
  var x = new XMLHttpRequest(); x.open("POST", url, true);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.onload = function () { done(x.responseText); }; x.send(body);
}
function regStep1(f) {
  var msg = document.getElementById("msg"), v = function (n) { return encodeURIComponent(f[n].value); };
  post("check.aspx", "toType=admin&txtCode=" + v("txtCode"), function (r) {
    r = JSON.parse(r); if (r.code != 1) { msg.innerHTML = r.message; return; }
    post("check.aspx", "toType=email&txtCode=" + v("regemail"), function (r) {
      if (r != "true") { msg.innerHTML = r; return; }
      post("check.aspx", "regname=" + v("regname") + "&regemail=" + v("regemail") + "&regpwd=" + v("regpwd"), function (r) {
        if (JSON.parse(r).code == 1) location.href = "register2.aspx";
      });
    });
  });
  return false;
}
</script>
</body>
</html>
