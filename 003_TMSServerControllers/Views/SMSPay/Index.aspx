<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>短信充值</title>
    <script type="text/javascript">
        // 金额 = 数量 × 单价
        function calc() {
            var f = document.forms["payForm"];
            f.money.value = ((parseInt(f.count.value, 10) || 0) * <%= ViewData["price"] %>).toFixed(2);
        }
        // 提交前校验验证码
        function check() {
            var f = document.forms["payForm"];
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "<%: Url.Action("Validate") %>?code=" + encodeURIComponent(f.code.value), false);
            xhr.send();
            var r = JSON.parse(xhr.responseText);
            if (r.code != "0") { alert(r.message); return false; }
            return true;
        }
    </script>
</head>
<body>
    <h2>短信充值</h2>
    <form name="payForm" method="post" action="<%: Url.Action("Pay") %>" onsubmit="return check();">
        <input type="hidden" name="companyId" value="<%: ViewData["companyId"] %>" />
        <p>公司：<%: ViewData["companyName"] %></p>
        <p>剩余短信：<%: ViewData["count"] %> 条，单价：<%: ViewData["price"] %> 元/条</p>
        <p>充值数量：<input type="text" name="count" onkeyup="calc()" /> 条</p>
        <p>金额：<input type="text" name="money" readonly="readonly" /> 元</p>
        <p>备注：<input type="text" name="remark" /></p>
        <p>验证码：<input type="text" name="code" /> <img src="<%: Url.Action("GetValidateImg") %>" alt="验证码" onclick="this.src='<%: Url.Action("GetValidateImg") %>?' + Math.random()" /></p>
        <p><input type="submit" value="支付宝支付" /></p>
    </form>
</body>
</html>
