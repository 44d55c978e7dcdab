/*
 * Handles account work against one data context: login by phone or user name, two ways to change a
 * password, company details with vehicle and user counts, company and user lookups, notices,
 * throttled feedback, and the notice-confirmation timestamp. Every method works through the shared
 * db field, so an entity loaded in one call stays tracked, and a later SaveChanges on the same
 * instance writes all pending edits together. AddAdvice calls getLastAdviceDate to apply its
 * ten-minute limit. getNoticeByUserid and ConfirmUpdateNotice share the per-owner
 * NoticeLastUpdateDate setting row. Most methods rethrow errors; GetAllUserByOwner returns null
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;
using System.Data.Sql;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TMS.Core.DataService;
using Telerik.WinControls.UI;
using TMS.Core.Utility;
using TMS.Core.Common;


namespace TMS.Core.Server.Manage
{
    public class AccountManage
    {
        /// <summary>
        /// One context lives for the life of each AccountManage instance and is shared by every
        /// method. The sequences returned by getCorrelationCompany and getNoticeByUserid are
        /// unexecuted queries on it, so they must be enumerated before this context is disposed.
        /// </summary>
        private Entities db = new Entities();
        #region 登录验证
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="loginID">loginID</param>
        /// <param name="password">password</param>
        /// <returns>null 失败 其他为登陆人信息</returns>
        public Sys_User Login(string loginID, string password)
        {
            try
            {
                var AccountInfo = new Sys_User();
                // The first alternative takes 1 followed by ten digits, such as 13800000000, and
                // leads to a Phone lookup. The second takes a landline form with an optional
                // 0-prefixed area code and an optional extension. Any five- to eight-digit string
                // starting 1-9, such as 12345, also matches, so it is looked up as a phone and not
                // as a user name. A null loginID makes IsRegEx return false, so it falls to the
                // user-name lookup.
                if (IsRegEx("^1\\d{10}$|^(0\\d{2,3}-?|\\(0\\d{2,3}\\))?[1-9]\\d{4,7}(-\\d{1,8})?$", loginID))
                {
                    // SingleOrDefault returns null when no active row matches, and that null is
                    // the login failure signal. It throws if two or more active rows share the
                    // phone and password.
                    AccountInfo = db.Sys_User.SingleOrDefault(m => m.Phone == loginID && m.Password == password && m.Status == 1);
                }
                else
                {
                    AccountInfo = db.Sys_User.SingleOrDefault(m => m.UserName == loginID && m.Password == password && m.Status == 1);
                }
                return AccountInfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 正则表达式
        /// </summary>
        /// <param name="regExValue">正则表达式</param>
        /// <param name="itemValue">目标值</param>
        /// <returns></returns>
        private static bool IsRegEx(string regExValue, string itemValue)
        {
            try
            {
                // Any exception is caught below and reported as no match, for example when
                // itemValue is null and IsMatch throws.
                Regex r = new Regex(regExValue);
                if (r.IsMatch(itemValue))
                    return true;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 修改密码
        /// <summary>
        /// 密码修改功能
        /// </summary>
        /// <param name="userID">userID</param>
        /// <param name="password">新密码</param>
        /// <param name="oldpassword">原密码</param>
        /// <returns>修改成功返回影响条数，失败返回0</returns>
        public int changePassword(string userID, string password, string oldpassword)
        {

            try
            {
                // Matches on the numeric Id rendered as text. ChangePassword instead matches the
                // UserId column.
                var UserInfo = db.Sys_User.SingleOrDefault(m => m.Id.ToString() == userID && m.Password == oldpassword);
                if (UserInfo == null)
                {
                    return 0;
                }
                UserInfo.Password = password;
                // Returns the number of rows SaveChanges wrote. The not-found path above returns
                // 0.
                return db.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 根据公司Id获取公司信息
        /// <summary>
        /// 根据公司Id获取公司信息
        /// </summary>
        /// <param name="companyId">公司Id</param>
        /// <returns>公司信息</returns>
        public TMS.Core.DataService.Sys_Company getCompanyInfoByCompanyId(string companyId)
        {
            try
            {
                // FirstOrDefault tolerates duplicate active company ids and takes the first. An
                // inactive or unknown id gives null.
                var Company = db.Sys_Company.FirstOrDefault(m => m.CompanyId == companyId && m.Status == 1);
                if (Company != null)
                {
                    if (Company.LicenceCode == null)
                        Company.LicenceCode = "";
                    // The three counts are filled into the returned company object, not read from
                    // the company row. Each is a separate count query limited to active rows owned
                    // by this company. Managers and workers are split by exact Roles values.
                    Company.CompanyVehicelCount = db.VehicleInfo.Count(v => v.Owner == Company.CompanyId && v.Status == 1);
                    Company.CompanyManagerCount = db.Sys_User.Count(u => u.Owner == Company.CompanyId && u.Status == 1 && u.Roles == "10002");
                    Company.CompanyWorkerCount = db.Sys_User.Count(u => u.Owner == Company.CompanyId && u.Status == 1 && u.Roles == "10003");
                    return Company;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 获取用户关联的公司
        /// <summary>
        /// 获取用户关联的公司
        /// </summary>
        /// <param name="userId">用户名</param>
        /// <returns>公司集合</returns>
        public IEnumerable<TMS.Core.DataService.Sys_Company> getCorrelationCompany(string userId)
        {
            try
            {
                IEnumerable<TMS.Core.DataService.Sys_Company> Company = new List<TMS.Core.DataService.Sys_Company>();
                var user = new Sys_User();
                var sys_Company = new Sys_Company();
                // Looks the user up by UserName even though the parameter is named userId.
                // SingleOrDefault throws if the name is duplicated.
                user = db.Sys_User.SingleOrDefault(m => m.UserName == userId);
                if (user != null)
                {
                    // Returns the user's own company plus every company whose parent id equals it.
                    // The query is deferred until enumerated. An unknown user yields the empty
                    // list created above.
                    Company = db.Sys_Company.Where(m => m.P_CompanyId == user.Owner || m.CompanyId == user.Owner);
                }
                return Company;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 根据用户账户和手机号获取用户详细信息
        /// <summary>
        /// 根据用户名或手机号获取用户详细信息
        /// </summary>
        /// <param name="sing">用户名或手机</param>
        /// <param name="type">1=用户名，2=手机</param>
        /// <returns>用户详细信息</returns>
        public TMS.Core.DataService.Sys_User getUserInfoByUserNameOrPhone(string sing, int type)
        {
            try
            {
                // Any type other than 1 or 2 returns null without querying.
                if (type == 1)
                {
                    return db.Sys_User.SingleOrDefault(m => m.UserName == sing);
                }
                else if (type == 2)
                {
                    return db.Sys_User.SingleOrDefault(m => m.Phone == sing);
                }
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 用户修改密码接口
        /// <summary>
        /// 用户修改密码接口
        /// </summary>
        /// <param name="userid">用户id</param>
        /// <param name="oldpw">原密码</param>
        /// <param name="newpw">新密码</param>
        /// <returns>返回修改结果</returns>
        public string ChangePassword(string userid, string oldpw, string newpw)
        {
            try
            {
                string result = "";
                // A null result covers both an unknown UserId and a wrong old password, so the
                // caller gets one combined message for both cases.
                var u = db.Sys_User.SingleOrDefault(m => m.UserId == userid && m.Password == oldpw);
                if (u == null)
                {
                    result = "用户不存在或原密码错误！";
                }
                else
                {
                    u.Password = newpw;
                    var r = db.SaveChanges();
                    // Success is judged by SaveChanges reporting at least one written row.
                    if (r > 0)
                    {
                        result = "密码修改成功";
                    }
                    else
                    {
                        result = "密码修改失败";
                    }
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 获取用户消息
        /// <summary>
        /// 根据用户名获取消息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Notice> getNoticeByUserid(string userid)
        {
            try
            {
                // Only users with a positive Status are found. An unknown or disabled user gets an
                // empty list rather than null.
                var user = db.Sys_User.SingleOrDefault(m => m.UserName == userid && m.Status > 0);
                if (user == null)
                {
                    return new List<Sys_Notice>();
                }
                User_Setting userSetting = db.User_Setting.SingleOrDefault(m => m.Owner == user.Owner && m.Code == "NoticeLastUpdateDate");
                //消息的上次更新时间
                DateTime dNoticeLastDate;
                dNoticeLastDate = Convert.ToDateTime("1900-01-01 00:00:00");
                Sys_Notice notice = new Sys_Notice();
                notice.ApplicationId = "TMS_APP";
                if (userSetting != null)
                {
                    if (!string.IsNullOrEmpty(userSetting.Value))
                    {
                        // A stored Value that cannot be parsed as a date throws a FormatException,
                        // which is rethrown to the caller.
                        dNoticeLastDate = Convert.ToDateTime(userSetting.Value);
                    }
                }
                else
                {
                    // When the owner has no NoticeLastUpdateDate row, one is created with no Value
                    // and saved at once. Later calls then take the branch above with an empty
                    // Value.
                    userSetting = new User_Setting();
                    userSetting.Owner = user.Owner;
                    userSetting.Code = "NoticeLastUpdateDate";
                    userSetting.CreateDate = DateTime.Now;
                    userSetting.CreateBy = "System";
                    userSetting.LastUpdateDate = DateTime.Now;
                    userSetting.UpdateDate = DateTime.Now;
                    db.User_Setting.Add(userSetting);
                    db.SaveChanges();
                }
                // The result is a deferred query over active notices for the user's owner, newest
                // first. It is ordered by CreatedDate.
                IEnumerable<Sys_Notice> notices = db.Sys_Notice.Where(m => m.Owner == user.Owner && m.Status == 1).OrderByDescending(m => m.CreatedDate);
                return notices;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 新增用户意见
        /// <summary>
        /// 新增用户意见
        /// </summary>
        /// <param name="userid">用户Id</param>
        /// <param name="advice">用户意见内容</param>
        /// <returns>返回文字意见 成功：意见反馈提交成功！</returns>
        public string AddAdvice(string userid, string advice)
        {
            try
            {
                string resultString = "";
                var user = db.Sys_User.SingleOrDefault(m => m.UserId == userid);
                if (user == null)
                {
                    return "用户不存在！";
                }
                // The limit is measured against the user's latest active feedback by CreatedDate.
                // With no earlier feedback, the new one is saved straight away.
                var sysAdvice = getLastAdviceDate(userid);
                if (sysAdvice == null)
                {
                    sysAdvice = new Sys_AdviceFeedback();
                    sysAdvice.UserId = userid;
                    sysAdvice.UserAdvice = advice;
                    sysAdvice.CreatedBy = user.UserName;
                    sysAdvice.UpdatedBy = user.UserName;
                    sysAdvice.Status = 1;
                    sysAdvice.Owner = user.Owner;
                    sysAdvice.CreatedDate = DateTime.Now;
                    sysAdvice.UpdatedDate = DateTime.Now;
                    db.Sys_AdviceFeedback.Add(sysAdvice);
                    db.SaveChanges();
                    resultString = "意见反馈提交成功！";
                }
                else
                {
                    // Example: if the last feedback was created 8 minutes ago, 8 < 10 and the
                    // request is refused. At 10 minutes or more, a new row is added. Earlier
                    // feedback rows are never altered. A null CreatedDate converts to
                    // DateTime.MinValue, which always passes the check.
                    if (DateTime.Now.Subtract(Convert.ToDateTime(sysAdvice.CreatedDate)).TotalMinutes >= 10)
                    {
                        sysAdvice = new Sys_AdviceFeedback();
                        sysAdvice.UserId = userid;
                        sysAdvice.UserAdvice = advice;
                        sysAdvice.CreatedBy = user.UserName;
                        sysAdvice.UpdatedBy = user.UserName;
                        sysAdvice.Status = 1;
                        sysAdvice.Owner = user.Owner;
                        sysAdvice.CreatedDate = DateTime.Now;
                        sysAdvice.UpdatedDate = DateTime.Now;
                        db.Sys_AdviceFeedback.Add(sysAdvice);
                        db.SaveChanges();
                        resultString = "意见反馈提交成功！";
                    }
                    else
                    {
                        resultString = "亲，10分钟内只能提交一次哦！";
                    }
                }
                return resultString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取用户最新提交的意见对象
        /// <summary>
        /// 获取用户最新提交的意见对象
        /// </summary>
        /// <param name="userid">用户Id</param>
        /// <returns>意见对象</returns>
        public Sys_AdviceFeedback getLastAdviceDate(string userid)
        {
            try
            {
                // Rows with Status 0 or below are ignored. Returns null when the user has none.
                var sysAdvice = db.Sys_AdviceFeedback.Where(m => m.UserId == userid && m.Status > 0).OrderByDescending(m => m.CreatedDate).FirstOrDefault();
                return sysAdvice;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 确认消息更新版本
        /// <summary>
        /// 确认消息更新版本
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool ConfirmUpdateNotice(string userId)
        {
            try
            {
                if (userId != null)
                {
                    // Returns false, without writing, for a null id or an unknown UserId.
                    var user = db.Sys_User.SingleOrDefault(m => m.UserId == userId);
                    if (user != null)
                    {
                        User_Setting userSetOnline = db.User_Setting.SingleOrDefault(m => m.Owner == user.Owner && m.Code == "NoticeLastUpdateDate");
                        //消息的上次更新时间
                        DateTime dNoticeLastDate;
                        dNoticeLastDate = Convert.ToDateTime("1900-01-01 00:00:00");
                        var notice = new Sys_Notice();
                        notice.ApplicationId = "TMS_APP";
                        if (userSetOnline != null)
                        {
                            // Copies the previous UpdateDate into Value before overwriting
                            // UpdateDate with now. Value therefore holds the time of the prior
                            // confirmation. Example: UpdateDate 2020-05-01 08:00:00 becomes Value
                            // "2020-05-01 08:00:00", and UpdateDate becomes the current time.
                            // UpdateDate must already hold a value; the rows created in this class
                            // always set it.
                            userSetOnline.Value = userSetOnline.UpdateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            userSetOnline.UpdateBy = "System";
                            userSetOnline.UpdateDate = DateTime.Now;
                            db.User_Setting.Add(userSetOnline);
                            // Add marks the row as new. Resetting its state to Modified makes
                            // SaveChanges issue an update to the existing row, not an insert.
                            db.Entry(userSetOnline).State = System.Data.Entity.EntityState.Modified;
                            db.SaveChanges();
                            return true;
                        }
                        else
                        {
                            // A first confirmation creates the row without a Value.
                            // getNoticeByUserid then keeps its default date for this owner.
                            var userSetting = new User_Setting();
                            userSetting.Owner = user.Owner;
                            userSetting.Code = "NoticeLastUpdateDate";
                            userSetting.CreateBy = "System";
                            userSetting.CreateDate = DateTime.Now;
                            userSetting.UpdateDate = DateTime.Now;
                            db.User_Setting.Add(userSetting);
                            db.SaveChanges();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 获取公司下的用户列表
        /// <summary>
        /// 获取公司下的用户列表
        /// </summary>
        /// <param name="model">登录用户模型</param>
        /// <returns></returns>
        public List<TMS.Core.DataService.Sys_User> GetAllUserByOwner(TMS.Core.DataService.Sys_User model)
        {
            try
            {
                // A null model, and any exception below, both return null instead of throwing.
                // Callers must therefore check for null rather than an empty list.
                if (model == null)
                    return null;
                // ToList runs the query immediately. The returned users are active users (Status
                // 1) sharing the given user's Owner, including that user.
                return db.Sys_User.Where(u => u.Owner == model.Owner && u.Status == 1).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        } 
        #endregion
    }
}
