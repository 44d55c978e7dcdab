<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>运输管理系统</title>
</head>
<body>
    <h1>运输管理系统</h1>
    <p>服务端接口: <%: Url.Content("~/api/") %>{Controller}/{Action}</p>
    <p><a href="<%: Url.Action("Index", "SMSPay") %>">短信充值</a></p>
</body>
</html>
