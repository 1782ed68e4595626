<%@ Page Language="C#" AutoEventWireup="true" Inherits="LanviRen.admin.document.uploadone2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>上传</title><asp:Literal ID="litregscript" runat="server" /></head>
<body>
<form id="form1" runat="server">
</form>
<form action="/kindeditor/skyupload.aspx" method="post" enctype="multipart/form-data" target="upframe">
<input type="file" name="skyupfile" /> <input type="submit" value="上传" />
</form>
<iframe name="upframe" style="display:none"></iframe>
</body>
</html>
