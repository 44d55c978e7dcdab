/*
 * Exposes Web API endpoints for a per-company SMS quota: listing balances, send history and
 * recharge records, reading a balance, sending messages and recharging. Each company's remaining
 * message count lives in one Sys_SMSCount row keyed by Owner. SendSMS consumes that balance and
 * logs to Sys_SMSSend, while SMSRecharge adds to it and logs to Sys_SMSPay. All actions share one
 * Entities context per controller instance, and every action catches exceptions, logs them and
 * returns either null or a failure JsonResultData.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Results;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Server;
using TMS.Core.Server.WebAPI;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// 短信
    /// </summary>
    public class SMSController : ApiController
    {
        /// <summary>
        /// Shared by every action; SendSMS and GetSMSCount wrap it in a using block, which disposes
        /// it when that block ends.
        /// </summary>
        private Entities db = new Entities();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取短信数量列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public List<Sys_SMSCount> GetSMSCountList([FromBody]Sys_SMSCount model)
        {
            List<Sys_SMSCount> result = null;
            try
            {
                // Query stays deferred so the optional filters below compose into one database
                // query.
                var list = db.Sys_SMSCount.AsQueryable();
                if (model != null)
                {
                    if (!string.IsNullOrEmpty(model.Owner))
                    {
                        list = list.Where(o => o.Owner == model.Owner);
                    }
                }
                // Only rows in the normal status are kept, whether or not an owner filter was
                // given.
                list = list.Where(o => o.Status == (int)TMS_Enums.Status.正常);
                // The filtered balances are loaded first, then joined in memory against the
                // company set, so a balance whose Owner matches no CompanyId is dropped. In the
                // projected rows Owner holds the company name, not the id, and only Count, Remark
                // and UpdatedDate are copied.
                result = list.ToList().Join(db.Sys_Company, s => s.Owner, c => c.CompanyId, (s, c) => new Sys_SMSCount { Owner = c.CompanyName, Count = s.Count, Remark = s.Remark, UpdatedDate = s.UpdatedDate }).ToList();
            }
            catch (Exception ex)
            {
                log.Error("获取短信数量列表异常", ex);
            }
            // Stays null when the query throws, so callers get null rather than an empty list on
            // error.
            return result;
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult<JsonResultData> SendSMS([FromBody]string[] paras)
        {
            // The body is a positional array: company id, creating user, comma-separated phone
            // list, then message content.
            var companyId = paras[0];
            var createdBy = paras[1];
            var phone = paras[2];
            var content = paras[3];
            try
            {
                // Rejecting empty content here also guarantees content.Length is at least 1 for
                // the cost formula below.
                if (string.IsNullOrEmpty(companyId) || string.IsNullOrEmpty(createdBy) || string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(content))
                {
                    return Json(JsonResultHelper.GetFailureResult("传入参数[公司Id][用户Id][手机号][短信内容]均不能为空！"));
                }

                int? count = 0;
                // Default signature used only if no company row is found, and in that case the
                // method returns a failure before sending.
                string shortName = "运输管理系统";

                using (db)
                {
                    //获取公司简称
                    var company = db.Sys_Company.SingleOrDefault(o => o.CompanyId == companyId);
                    if (company != null)
                    {
                        shortName = company.ShortName;
                        //预扣短信数量
                        var smsCount = db.Sys_SMSCount.SingleOrDefault(o => o.Owner == companyId);
                        if (smsCount != null)
                        {
                            // A null Count makes the comparison below false, so the request fails
                            // as insufficient balance.
                            count = smsCount.Count;
                            //计算发送短信需要的数量
                            var arrPhone = phone.Split(',');//计算手机号数量
                            // Cost is phones times 70-character segments, rounded up, measured on
                            // the content before the greeting and signature are added. Example: 2
                            // phones and 141 characters gives (140 / 70 + 1) = 3 segments, so 6
                            // messages.
                            var tmpCount = arrPhone.Length * ((content.Length - 1) / 70 + 1);//每个号段发送短信（内容长度 / 70）向上取整）
                            // The check uses the balance read above; the deduction is not made
                            // until after the send and the log row are saved.
                            if (count >= tmpCount)//短信数量够用
                            {
                                //退订回N处理
                                content = "尊敬的用户，您好！" + content + "退订回N【" + shortName + "】";
                                SMSHelper sh = new SMSHelper();
                                //发送短信
                                string ret = "";
                                // The balance is deducted whatever result string comes back;
                                // result is stored as SendResult and the out text as Remark.
                                string result = sh.SendSMS(companyId, phone, content, out ret);

                                //插入短信发送信息
                                var smsSend = new Sys_SMSSend
                                {
                                    Phone = phone,
                                    Content = content,
                                    Count = tmpCount,
                                    SendTime = DateTime.Now,
                                    SendResult = result,
                                    Status = (int)TMS_Enums.Status.正常,
                                    Remark = ret,
                                    Owner = companyId,
                                    CreatedBy = createdBy,
                                    CreatedDate = DateTime.Now
                                };
                                db.Sys_SMSSend.Add(smsSend);
                                // The send record is committed first, in its own save, before the
                                // balance changes.
                                db.SaveChanges();

                                //修改剩余短信数量
                                smsCount.Count = smsCount.Count - tmpCount;//修改余量
                                // Second save persists the deduction on the tracked smsCount
                                // entity, e.g. 100 minus 6 leaves 94.
                                db.SaveChanges();

                                return Json(JsonResultHelper.GetSuccessResult("短信发送成功！"));
                            }
                            else
                            {
                                return Json(JsonResultHelper.GetFailureResult("短信数量不足[剩余：" + count + "]，无法发送短信！"));
                            }
                        }
                        else
                        {
                            return Json(JsonResultHelper.GetFailureResult("短信数量不足！"));
                        }
                    }
                    // Reached only when no company matches companyId; the inner branches all
                    // return before this.
                    return Json(JsonResultHelper.GetFailureResult("公司信息不存在！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("短信发送异常！", ex);
                // Covers database and sender failures; the caller only sees a generic message
                // while the detail goes to the log.
                return Json(JsonResultHelper.GetFailureResult("发送短信异常！"));
            }
        }

        /// <summary>
        /// 获取短信发送列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public List<Sys_SMSSend> GetSMSSendList([FromBody]Sys_SMSSend model)
        {
            List<Sys_SMSSend> result = null;
            try
            {
                // Starts from normal-status records; each non-empty field of the model narrows the
                // query further.
                var list = db.Sys_SMSSend.Where(o => o.Status == (int)TMS_Enums.Status.正常);
                if (model != null)
                {
                    if (!string.IsNullOrEmpty(model.Owner))
                    {
                        list = list.Where(o => o.Owner == model.Owner);
                    }
                    if (!string.IsNullOrEmpty(model.Phone))
                    {
                        // Phone and Content are matched as substrings, so a partial number finds
                        // every record containing it.
                        list = list.Where(o => o.Phone.Contains(model.Phone));
                    }
                    if (!string.IsNullOrEmpty(model.Content))
                    {
                        list = list.Where(o => o.Content.Contains(model.Content));
                    }
                }
                // Newest sends come first; on an exception the method returns null.
                result = list.OrderByDescending(o => o.SendTime).ToList();
            }
            catch (Exception ex)
            {
                log.Error("获取短信发送列表异常", ex);
            }
            return result;
        }


        /// <summary>
        /// 获取短信充值记录
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult<JsonResultData> GetSMSPayList([FromBody]Sys_SMSPay model)
        {
            List<Sys_SMSPay> result = null;
            try
            {
                // No status filter is applied here, unlike the other list actions.
                var list = db.Sys_SMSPay.AsQueryable();
                if (model != null)
                {
                    if (!string.IsNullOrEmpty(model.Owner))
                    {
                        list = list.Where(o => o.Owner == model.Owner);
                    }
                }
                result = list.ToList();
                // The entity list is round-tripped through JSON so it can be passed to the helper
                // as a JArray payload.
                var jArray = JArray.Parse(JsonConvert.SerializeObject(result));
                return Json(JsonResultHelper.GetSuccessResult("获取短信充值记录成功！", jArray));
            }
            catch (Exception ex)
            {
                log.Error("获取短信充值记录异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("获取短信充值记录异常！"));
            }
        }

        /// <summary>
        /// 获取短信数量
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public JsonResult<JsonResultData> GetSMSCount(string companyId)
        {
            try
            {
                int? count = 0;
                using (db)
                {
                    // Sums Count over every balance row for the company, regardless of status, and
                    // returns the total under the key "count".
                    count = db.Sys_SMSCount.Where(o => o.Owner == companyId).Sum(o => o.Count);
                }
                //定义json
                JObject jsonObj = new JObject();
                jsonObj.Add("count", count);
                return Json(JsonResultHelper.GetSuccessResult("获取短信数量成功！", jsonObj));
            }
            catch (Exception ex)
            {
                log.Error("获取短信数量异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("获取短信数量异常！"));
            }
        }

        /// <summary>
        /// 短信充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult<JsonResultData> SMSRecharge([FromBody]Sys_SMSCount model)
        {
            try
            {
                // Checks run in order and return on the first failure: payload, company, amount,
                // remark, then operator rights.
                if (model == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("传入数据不能为空！"));
                }
                if (string.IsNullOrEmpty(model.Owner))
                {
                    return Json(JsonResultHelper.GetFailureResult("公司不能为空！"));
                }
                // Accepts only whole amounts from 1 to 10000 per recharge.
                if (model.Count == null || model.Count < 1 || model.Count > 10000)
                {
                    return Json(JsonResultHelper.GetFailureResult("充值数量不合法！"));
                }
                if (string.IsNullOrEmpty(model.Remark))
                {
                    return Json(JsonResultHelper.GetFailureResult("备注不能为空！"));
                }
                //获取操作人
                string operater = "";
                // The operator is UpdatedBy when given, otherwise CreatedBy; with neither, the
                // request is refused.
                if (!string.IsNullOrEmpty(model.UpdatedBy))
                {
                    operater = model.UpdatedBy;
                }
                else
                {
                    operater = model.CreatedBy;
                }
                if (string.IsNullOrEmpty(operater))
                {
                    return Json(JsonResultHelper.GetFailureResult("您无权操作！"));
                }
                //搜索该操作人是否是管理员
                var biz = db.Sys_User.Where(o => o.UserName.ToUpper() == operater.ToUpper()).FirstOrDefault();
                if (biz == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("您无权操作！"));
                }
                // Roles is checked as a plain substring for "10000", so any Roles text containing
                // that sequence passes.
                if (string.IsNullOrEmpty(biz.Roles) || !biz.Roles.Contains("10000"))
                {
                    return Json(JsonResultHelper.GetFailureResult("您无权操作！"));
                }
                //插入充值记录
                var smsPay = new Sys_SMSPay
                {
                    OrderNo = "TMSDXCZ" + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                    Type = "后台充值",
                    Count = model.Count,
                    Price = 0,
                    TotalPrice = 0,
                    Operator = operater,
                    BuyDate = DateTime.Now,
                    IsPay = (int)TMS_Enums.YesNo.No,
                    HasInvoice = (int)TMS_Enums.YesNo.No,
                    PayMoney = 0,
                    BuyMethod = "后台充值",
                    PayMethod = "后台充值",
                    Remark = "短信后台充值",
                    Status = (int)TMS_Enums.Status.正常,
                    Owner = model.Owner,
                    CreatedBy = "",
                    CreatedDate = DateTime.Now
                };
                // The pay record is only staged here; it is committed together with the balance
                // change in the single save below.
                db.Sys_SMSPay.Add(smsPay);
                //插入数量信息
                var smsCount = db.Sys_SMSCount.Where(o => o.Owner == model.Owner).SingleOrDefault();
                // An existing row is topped up and set back to the normal status, so a disabled
                // balance becomes visible to the list and send actions again.
                if (smsCount != null)
                {
                    smsCount.Count = smsCount.Count + model.Count;
                    smsCount.Remark = model.Remark;
                    smsCount.Status = (int)TMS_Enums.Status.正常;
                    smsCount.UpdatedBy = operater;
                    smsCount.UpdatedDate = DateTime.Now;
                }
                else
                {
                    // With no row yet, the recharge amount becomes the opening balance.
                    smsCount = new Sys_SMSCount();
                    smsCount.Owner = model.Owner;
                    smsCount.Count = model.Count;
                    smsCount.Remark = model.Remark;
                    smsCount.Status = (int)TMS_Enums.Status.正常;
                    smsCount.CreatedBy = operater;
                    smsCount.CreatedDate = DateTime.Now;
                    db.Sys_SMSCount.Add(smsCount);
                }
                // One SaveChanges writes both the pay record and the balance, so neither is saved
                // if this call throws.
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("短信充值成功！"));
            }
            catch (Exception ex)
            {
                log.Error("短信充值异常", ex);
                return Json(JsonResultHelper.GetFailureResult("短信充值异常！"));
            }
        }
    }
}
