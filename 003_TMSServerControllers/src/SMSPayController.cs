/*
 * Sells SMS message credit to companies through Alipay's direct-pay interface. Index shows a
 * company's current message balance and the unit price. GetValidateImg and Validate serve and
 * check a captcha. Pay checks the captcha and the form input, stores a pending Sys_SMSPay order,
 * and returns a form that submits itself to the Alipay gateway. Notify takes Alipay's asynchronous
 * callback, verifies it by MD5 signature and by asking Alipay about the notify_id, records the
 * payment in Sys_Pay, and credits the order's message count to the company once. The generated
 * order number is the only link between the order written in Pay and the callback in Notify.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Utility;
using TMS.Core.Utility.Alipay;

namespace TMS.Server.Controllers
{
    public class SMSPayController : Controller
    {
        /// <summary>
        /// Context created once per controller instance. Pay disposes it through its using block,
        /// so nothing later in the same request may use this field after Pay saves the order.
        /// </summary>
        Entities db = new Entities();
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Base URL read from the "Host" app setting. "SMSPay/Notify" and "SMSPay/Index" are
        /// appended to it directly, so the setting must end with a slash.
        /// </summary>
        private static readonly string host = Convert.ToString(ConfigurationManager.AppSettings["Host"]);

        /// <summary>
        /// Price of one message. Index displays it, and Pay multiplies it by the requested count,
        /// e.g. 300 messages × 0.10 = 30.00.
        /// </summary>
        private static readonly decimal price = 0.10M;

        #region 获取验证码
        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <returns></returns>
        public ActionResult GetValidateImg()
        {
            // The image is written into a fresh MemoryStream as JPEG, and its bytes are returned
            // as the response body.
            var validateImage = new ValidateImage();
            var image = validateImage.Image;
            var output = new MemoryStream();
            image.Save(output, System.Drawing.Imaging.ImageFormat.Jpeg);
            return File(output.ToArray(), "image/jpeg");
        }

        /// <summary>
        /// 验证验证码
        /// </summary>
        public ActionResult Validate()
        {
            // The reply is a small JSON object: "0" means the captcha matched, "-1" means it was
            // empty or wrong, and "-999" means the check threw.
            string code = "";
            string message = "";
            try
            {
                var valCode = Convert.ToString(Request["code"]);
                // An empty or missing code is rejected before ValidateImage.Validate is called.
                if (string.IsNullOrEmpty(valCode))
                {
                    code = "-1";
                    message = "验证码不能为空！";
                }
                else if (ValidateImage.Validate(valCode))
                {
                    code = "0";
                    message = "验证码正确！";
                }
                else
                {
                    code = "-1";
                    message = "验证码错误！";
                }
            }
            catch (Exception ex)
            {
                log.Error("短信充值验证码校验异常", ex);
                code = "-999";
                message = "验证码校验异常！";
            }
            JObject jo = new JObject();
            jo.Add("code", code);
            jo.Add("message", message);
            return Content(jo.ToString(), "text/json");
        }
        #endregion

        #region  支付宝短信支付 === 创建支付
        /// <summary>
        /// 支付短信充值
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // companyId comes only from the query string. Without it, the view still renders, with
            // an empty name and a count of 0.
            var companyId = Request.QueryString["companyId"];
            var companyName = "";
            var count = 0;
            if (!string.IsNullOrEmpty(companyId))
            {
                // SingleOrDefault throws if two companies share the id. That exception is not
                // caught here.
                var company = db.Sys_Company.SingleOrDefault(o => o.CompanyId == companyId);
                if (company != null)
                {
                    companyName = company.CompanyName;
                }

                // A separate context shadows the field for the balance query and is disposed
                // straight away.
                using (var db = new Entities())
                {
                    // The sum over a company's Sys_SMSCount rows is null when there are no rows,
                    // so "?? 0" shows a balance of 0 in that case.
                    count = db.Sys_SMSCount.Where(o => o.Owner == companyId).Sum(o => o.Count) ?? 0;
                }
            }

            ViewData["companyId"] = companyId;
            ViewData["companyName"] = companyName;
            ViewData["count"] = count;
            ViewData["price"] = price;
            return View();
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <returns></returns>
        public ActionResult Pay()
        {
            // Holds the whole HTML response. It is either the self-submitting payment form or a
            // script that shows an alert and goes back one page.
            StringBuilder sb = new StringBuilder();
            //交易日志
            try
            {
                string companyId = Convert.ToString(Request["companyId"]);
                // Convert.ToInt32 turns a missing count into 0, which then fails the count > 0
                // check. Non-numeric text throws and lands in the catch.
                int count = Convert.ToInt32(Request["count"]);
                string remark = Convert.ToString(Request["remark"]);
                string code = Convert.ToString(Request["code"]);
                // money is parsed, so a non-numeric value throws into the catch. The amount
                // actually charged comes from count alone, through totalPrice.
                decimal money = Convert.ToDecimal(Convert.ToString(Request["money"]));
                decimal totalPrice = price * count;

                // The captcha is checked last. Short-circuiting means ValidateImage.Validate runs
                // only once the other four checks have passed.
                if (!string.IsNullOrEmpty(companyId) && count > 0 && !string.IsNullOrEmpty(remark) && !string.IsNullOrEmpty(code) && ValidateImage.Validate(code))
                {
                    //支付接口服务名
                    string service = "create_direct_pay_by_user";
                    //交易时预先设置的合作伙伴卖家邮箱
                    string seller_email = "seller@payments.example";
                    //交易时预先设置的加密方式
                    string sign_type = "MD5";
                    //交易时预先设置的加密密钥，需要从支付宝申请获得
                    string key = "YOUR_ALIPAY_KEY";
                    //交易时预先设置的合作伙伴身份，需要从支付宝申请，以2088开头的16位数字
                    string partner = "YOUR_ALIPAY_PARTNER_ID";
                    //交易时预先设置的返回页面字符集编码方式
                    string _input_charset = "GBK";

                    //交易时预先设置的卖家支付宝账户URL
                    string show_url = "http://www.alipay.com/";
                    //交易订单号
                    string out_trade_no = "TMSDXCZ" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    //交易名称
                    string subject = "短信充值";
                    //交易描述
                    string body = " [ " + companyId + " ] 充值短信 [ " + count + " ] 条，共计： [ " + totalPrice + " ] 元，备注：" + remark;
                    //交易总金额
                    string total_fee = Convert.ToString(totalPrice);

                    // Alipay posts its asynchronous result to this URL, which is the Notify action
                    // below.
                    string notify_url = host + @"SMSPay/Notify";
                    string return_url = host + @"SMSPay/Index"; //指定返回页，暂时为支付页面

                    // These name=value pairs are what AliPayUtils.CreatUrl signs. They must carry
                    // the same values as the hidden form fields, or the gateway's signature check
                    // will not match.
                    string[] curParameter = new string[] 
                                {
                                    "service=" + service,
                                    "partner=" + partner,
                                    "seller_email=" + seller_email,
                                    "out_trade_no=" + out_trade_no,
                                    "subject=" + subject,
                                    "body=" + body,
                                    "total_fee=" + total_fee,
                                    "show_url=" + show_url,
                                    "payment_type=1",
                                    "notify_url=" + notify_url,
                                    "return_url=" + return_url,
                                    "_input_charset=" + _input_charset,
                                };
                    Dictionary<string, string> dicParameter = new Dictionary<string, string>();
                    dicParameter.Add("service", service);
                    dicParameter.Add("partner", partner);
                    dicParameter.Add("seller_email", seller_email);
                    dicParameter.Add("out_trade_no", out_trade_no);
                    dicParameter.Add("subject", subject);
                    dicParameter.Add("body", body);
                    dicParameter.Add("total_fee", total_fee);
                    dicParameter.Add("show_url", show_url);
                    dicParameter.Add("payment_type", "1");
                    dicParameter.Add("notify_url", notify_url);
                    dicParameter.Add("return_url", return_url);
                    dicParameter.Add("_input_charset", _input_charset);

                    // The result is sent as the sign field, together with sign_type, so the
                    // gateway can verify the posted parameters.
                    string sign = AliPayUtils.CreatUrl(curParameter, _input_charset, sign_type, key);
                    //构造表单提交HTML数据
                    sb.Append("<form name='alipaysubmit' method='post' action='https://mapi.alipay.com/gateway.do?_input_charset=GBK'>");
                    // The form posts to the gateway with _input_charset=GBK in its URL. The
                    // response is also encoded in GBK at the end, so the Chinese text in subject
                    // and body reaches Alipay as the charset that was signed.
                    sb.Append("<input type='hidden' name='service' value='" + service + "'>");
                    sb.Append("<input type='hidden' name='partner' value='" + partner + "'>");
                    sb.Append("<input type='hidden' name='seller_email' value='" + seller_email + "'>");
                    sb.Append("<input type='hidden' name='out_trade_no' value='" + out_trade_no + "'>");
                    sb.Append("<input type='hidden' name='subject' value='" + subject + "'>");
                    // body includes the user's remark, so only this field is
                    // HTML-attribute-encoded before being placed in a single-quoted value.
                    sb.Append("<input type='hidden' name='body' value='" + HttpUtility.HtmlAttributeEncode(body) + "'>");
                    sb.Append("<input type='hidden' name='total_fee' value='" + total_fee + "'>");
                    sb.Append("<input type='hidden' name='show_url' value='" + show_url + "'>");
                    sb.Append("<input type='hidden' name='return_url' value='" + return_url + "'>");
                    sb.Append("<input type='hidden' name='notify_url' value='" + notify_url + "'>");
                    sb.Append("<input type='hidden' name='payment_type' value='1'>");
                    sb.Append("<input type='hidden' name='sign' value='" + sign + "'>");
                    sb.Append("<input type='hidden' name='sign_type' value='" + sign_type + "'>");
                    sb.Append("</form>");
                    sb.Append("<script>");
                    sb.Append("document.alipaysubmit.submit()");
                    sb.Append("</script>");

                    // The order row is written after the form text is built but before the
                    // response is sent. If SaveChanges throws, the catch replaces the form with an
                    // error script, so no payment form goes out for an order that was never
                    // stored.
                    using (db)
                    {
                        // The order starts with IsPay 0, PayMoney 0 and status WaitBuyerPay.
                        // Notify later finds it by OrderNo, compares TotalPrice with the amount
                        // paid, and sets IsPay to 1.
                        var pay = new Sys_SMSPay()
                        {
                            OrderNo = out_trade_no,
                            Type = "",
                            Count = count,
                            Price = 0.1M,
                            TotalPrice = totalPrice,
                            BuyDate = DateTime.Now,
                            Operator = "",
                            BuyMethod = "在线充值",
                            HasInvoice = 0,
                            IsPay = 0,
                            PayMoney = 0,
                            PayDate = null,
                            Owner = companyId,
                            Remark = "短信在线充值",
                            Status = (int)PayResult.WaitBuyerPay,
                            CreatedBy = "System",
                            CreatedDate = DateTime.Now,
                            UpdatedBy = "",
                            UpdatedDate = null
                        };
                        db.Sys_SMSPay.Add(pay);
                        db.SaveChanges();
                    }
                }
                else
                {
                    sb.Append("<script>");
                    sb.Append("alert('填写信息有误，请重新填写！');");
                    sb.Append("history.go(-1);");
                    sb.Append("</script>");
                }

                // The complete HTML, or the error script, is logged for every request that gets
                // this far.
                log.Info(sb.ToString());
            }
            catch (Exception ex)
            {
                log.Error("短信支付异常", ex);
                // The builder is replaced so that a half-built form is never sent together with
                // the error script.
                sb = new StringBuilder();
                sb.Append("<script type='text/javascript'>");
                sb.Append("alert('加载支付信息异常，请重试！');");
                sb.Append("history.go(-1);");
                sb.Append("</script>");
            }
            // GBK here matches the _input_charset declared to Alipay.
            return Content(sb.ToString(), "text/html", Encoding.GetEncoding("GBK"));
        }
        #endregion

        #region 支付宝短信支付 === 通知回调
        /// <summary>
        /// 支付异步通知
        /// </summary>
        public void Notify()
        {
            try
            {
                //交易日志
                log.Info("【支付宝支付通知回调】");
                // The raw notification fields are logged before any check, so rejected callbacks
                // still leave a trace.
                log.Info("notify_id = " + Request.Form["notify_id"]);
                log.Info("sign = " + Request.Form["sign"]);
                log.Info("sign_type = " + Request.Form["sign_type"]);
                log.Info("trade_status = " + Request.Form["trade_status"]);
                log.Info("out_trade_no = " + Request.Form["out_trade_no"]);
                log.Info("total_fee = " + Request.Form["total_fee"]);

                //验证通知是否正确
                //判断responsetTxt是否为true，isSign是否为true
                //notify_id从通知校验URL中得到


                string strUrl = ConfigurationManager.AppSettings["alipayNotifyVerifyUrl"];
                // This value is sent as the partner parameter of the verification request.
                string seller_email = "YOUR_ALIPAY_PARTNER_ID";
                string key = "YOUR_ALIPAY_KEY";
                string _input_charset = "GBK";

                // The notify_id from the callback is sent back to Alipay. Only the literal reply
                // "true" counts as confirmation in the check further down.
                strUrl = strUrl + "&partner=" + seller_email + "&notify_id=" + Request.Form["notify_id"];
                // 120000 is passed as the timeout argument of the blocking HTTP GET.
                string responseTxt = AliPayUtils.Get_Http(strUrl, 120000);
                log.Info("[responseTxt]" + responseTxt);

                //获取支付宝的通知返回参数，可参考技术文档中页面跳转同步通知参数列表(以上仅供参考)//
                //获取支付宝的通知返回参数，可参考技术文档中页面跳转同步通知参数列表(以上仅供参考)//
                NameValueCollection coll; //Load Form variables into NameValueCollection variable.
                // Every posted field takes part in the signature, not only the known ones.
                coll = Request.Form;

                // Get names of all forms into a string array.
                String[] requestarr = coll.AllKeys;
                // Keys are sorted so that the signed string is built in the order
                // AliPayUtils.BubbleSort gives. The MD5 only matches when both sides concatenate
                // the same pairs in the same order.
                String[] Sortedstr = AliPayUtils.BubbleSort(requestarr);
                StringBuilder prestr = new StringBuilder();
                for (int i = 0; i < Sortedstr.Length; i++)
                {
                    // Empty values and the sign and sign_type fields are left out. Each kept pair
                    // is written as key=value, with "&" after it unless it sits at the final index
                    // of the sorted array. For example, a=1 and b=2 give "a=1&b=2".
                    if (Request.Form[Sortedstr[i]] != "" && Sortedstr[i] != "sign" && Sortedstr[i] != "sign_type")
                    {
                        if (i == Sortedstr.Length - 1)
                        {
                            prestr.Append(Sortedstr[i] + "=" + Request.Form[Sortedstr[i]]);
                        }
                        else
                        {
                            prestr.Append(Sortedstr[i] + "=" + Request.Form[Sortedstr[i]] + "&");
                        }
                    }
                }
                // The secret key is appended directly after the last pair, with no separator,
                // before hashing with the GBK charset.
                prestr.Append(key);
                String mysign = AliPayUtils.GetMD5(prestr.ToString(), _input_charset);
                String sign = Request.Form["sign"];

                // Both checks must pass: the local MD5 must equal the posted sign, and Alipay must
                // answer "true" for this notify_id. If either fails, nothing is written to the
                // database and no "success" reply is sent.
                if (mysign == sign && responseTxt == "true")
                {
                    // A WAIT_BUYER_PAY notification is only logged. Nothing is credited until a
                    // finished or success status arrives.
                    if (Request.Form["trade_status"] == "WAIT_BUYER_PAY")
                    {
                        String out_trade_no = Request.Form["out_trade_no"];
                        String total_fee = Request.Form["total_fee"];
                        string str = "MD5结果:mysign=" + mysign + ",sign=" + sign + ",responseTxt=" + responseTxt;
                        log.Info(str + "订单号：" + out_trade_no.ToString().Trim() + "  金额：" + total_fee.ToString().Trim());
                    }
                    else if (Request.Form["trade_status"] == "TRADE_FINISHED" || Request.Form["trade_status"] == "TRADE_SUCCESS")
                    {
                        String out_trade_no = Request.Form["out_trade_no"];
                        String total_fee = Request.Form["total_fee"];

                        log.Info("支付宝支付通知：success");

                        // The callback fields are copied once into an anonymous object, so the
                        // lookups and inserts below all use the same strings.
                        var asr = new
                        {
                            out_trade_no = Convert.ToString(Request.Form["out_trade_no"]),
                            subject = Convert.ToString(Request.Form["subject"]),
                            trade_status = Convert.ToString(Request.Form["trade_status"]),
                            seller_id = Convert.ToString(Request.Form["seller_id"]),
                            buyer_id = Convert.ToString(Request.Form["buyer_id"]),
                            total_fee = Convert.ToString(Request.Form["total_fee"]),
                            notify_time = Convert.ToString(Request.Form["notify_time"]),
                            body = Convert.ToString(Request.Form["body"])
                        };
                        using (var db = new Entities())
                        {
                            // The Sys_Pay record is keyed by order number. A repeated callback
                            // updates PayResult only when the status changed, instead of inserting
                            // a second row.
                            var sysPay = db.Sys_Pay.Where(o => o.OrderNo == asr.out_trade_no).SingleOrDefault();
                            if (sysPay != null)
                            {
                                if (sysPay.PayResult != asr.trade_status)
                                {
                                    sysPay.PayResult = asr.trade_status;
                                    sysPay.UpdatedBy = "System";
                                    sysPay.UpdatedDate = DateTime.Now;
                                }
                            }
                            else
                            {
                                sysPay = new Sys_Pay()
                                {
                                    OrderNo = asr.out_trade_no,
                                    Subject = asr.subject,
                                    PayResult = asr.trade_status,
                                    SellerAccount = asr.seller_id,
                                    BuyerAccount = asr.buyer_id,
                                    TotalMoney = Convert.ToDecimal(asr.total_fee),
                                    PayDate = DateTime.Now,
                                    Remark = asr.body,
                                    CreatedBy = "System",
                                    CreatedDate = DateTime.Now
                                };
                                db.Sys_Pay.Add(sysPay);
                            }
                            // The Sys_Pay row is saved before the SMS credit step. A failure while
                            // crediting still leaves the payment recorded.
                            db.SaveChanges();
                            log.Info("保存支付信息成功：");
                            log.Info(sysPay);
                            var sysSMSPay = db.Sys_SMSPay.Where(o => o.OrderNo == asr.out_trade_no).SingleOrDefault();
                            // IsPay == 1 marks an order that was already credited. Alipay may send
                            // the same notification several times, and this check stops the count
                            // from being added twice.
                            if (sysSMSPay != null && sysSMSPay.IsPay == 1)
                            {
                                log.Info("订单[" + asr.out_trade_no + "]已入账，不再重复增加短信数量！");
                            }
                            else if (sysSMSPay != null && sysSMSPay.TotalPrice != Convert.ToDecimal(asr.total_fee))
                            {
                                log.Info("订单[" + asr.out_trade_no + "]支付金额[" + asr.total_fee + "]与订单金额[" + sysSMSPay.TotalPrice + "]不符！");
                            }
                            else if (sysSMSPay != null)
                            {
                                string company = sysSMSPay.Owner;//公司
                                int? count = sysSMSPay.Count;//购买数
                                // SingleOrDefault assumes at most one Sys_SMSCount row per
                                // company. If there are more, it throws into the outer catch after
                                // Sys_Pay has already been saved.
                                var sysSMSCount = db.Sys_SMSCount.Where(o => o.Owner == company).SingleOrDefault();
                                if (sysSMSCount != null)
                                {
                                    // Adds the purchased count to the existing balance, e.g. 1200
                                    // + 300 gives 1700.
                                    sysSMSCount.Count = sysSMSCount.Count + count;
                                    sysSMSCount.UpdatedBy = "System";
                                    sysSMSCount.UpdatedDate = DateTime.Now;
                                }
                                else
                                {
                                    // The first purchase for a company creates its balance row,
                                    // starting at the purchased count.
                                    sysSMSCount = new Sys_SMSCount()
                                    {
                                        Count = count,
                                        Owner = company,
                                        Remark = "",
                                        Status = (int)Status.Enable,
                                        CreatedBy = "System",
                                        CreatedDate = DateTime.Now
                                    };
                                    db.Sys_SMSCount.Add(sysSMSCount);
                                    log.Info("根据公司Id[" + company + "]未找到短信信息，数据已经初始化！");
                                }
                                sysSMSPay.Status = (int)Status.Enable;

                                sysSMSPay.IsPay = 1;
                                sysSMSPay.PayDate = DateTime.Now;
                                sysSMSPay.PayMoney = Convert.ToDecimal(asr.total_fee);
                                // The balance change and the IsPay flag are saved in one
                                // SaveChanges call, so they are stored together.
                                db.SaveChanges();
                                log.Info("公司[" + company + "],增加短信数量[" + count + "],当前短信数量[" + sysSMSCount.Count + "]");
                            }
                            else
                            {
                                log.Info("没有根据订单号[" + asr.out_trade_no + "]查询到订单信息！");
                            }
                        }

                    }
                    log.Info("支付宝支付通知：success");
                    // "success" is written whenever both verifications pass, including
                    // WAIT_BUYER_PAY, an amount mismatch and an unknown order number. Alipay
                    // treats this reply as the acknowledgement of the notification.
                    Response.Write("success");
                }
                else
                {
                    log.Info("支付宝支付通知：fail");
                }

                // The signature comparison is logged on both the accepted and the rejected path.
                string str1 = "MD5结果:mysign=" + mysign + ",sign=" + sign + ",responseTxt=" + responseTxt;
                log.Info(str1);
            }
            catch (Exception ex)
            {
                // Failures are only logged. No acknowledgement is written in that case.
                log.Error("接收通知失败", ex);
            }
        }
        #endregion
    }
}
