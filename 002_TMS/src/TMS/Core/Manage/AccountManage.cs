/*
 * Account data access over one Entity Framework context, covering login, password changes, company
 * and user lookups, notices, advice feedback and listing users by owner. Every method uses the
 * shared db field, so entities loaded in one call stay tracked for later SaveChanges calls on the
 * same instance. getNoticeByUserid reads a per-owner User_Setting row with code
 * NoticeLastUpdateDate as its cutoff date, and ConfirmUpdateNotice writes that row. AddAdvice
 * calls getLastAdviceDate to allow one submission per ten minutes. Most methods rethrow errors;
 * GetAllUserByOwner returns null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using System.Data.Entity;

namespace TMS.Core.Manage
{
    public class AccountManage
    {
        /// <summary>
        /// The one context behind every method. It lives as long as this AccountManage instance, so
        /// change tracking carries across calls.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="loginID"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public Sys_User Login(string loginID, string password)
        {
            try
            {
                // SingleOrDefault gives null when no row matches both name and password, and
                // throws if more than one row matches.
                return db.Sys_User.SingleOrDefault(m => m.UserName == loginID && m.Password == password);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="password"></param>
        /// <param name="oldpassword"></param>
        /// <returns></returns>
        public int changePassword(string userID, string password, string oldpassword)
        {
            try
            {
                // The user is matched by the text form of Id together with the old password.
                var user = db.Sys_User.SingleOrDefault(m => m.Id.ToString() == userID & m.Password == oldpassword);
                // A return of 0 means no matching user or a wrong old password, and callers cannot
                // tell this apart from a save that wrote nothing.
                if (user == null)
                {
                    return 0;
                }
                user.Password = password;
                // Returns the number of entries SaveChanges wrote.
                return db.SaveChanges();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 通过公司编码获取公司信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public Sys_Company getCompanyInfoByCompanyId(string companyId)
        {
            try
            {
                return db.Sys_Company.SingleOrDefault(m => m.CompanyId == companyId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 通过用户编码获取相关公司
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Company> getCorrelationCompany(string userId)
        {
            // An empty list is the result when no user has this name.
            IEnumerable<Sys_Company> company = new List<Sys_Company>();
            try
            {
                var user = new Sys_User();
                // The userId argument is compared with UserName, not UserId.
                user = db.Sys_User.SingleOrDefault(m => m.UserName == userId);
                if (user != null)
                {
                    // The result takes the owner company itself and any company whose parent is
                    // the owner. It is a deferred query that runs only when enumerated, so the
                    // context must still be alive then.
                    company = db.Sys_Company.Where(m => m.P_CompanyId == user.Owner || m.CompanyId == user.Owner);
                }
                return company;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 通过用户名或手机号码获取用户信息
        /// </summary>
        /// <param name="sing">用户名或手机号码</param>
        /// <param name="type">1：用户名  2：手机号码</param>
        /// <returns></returns>
        public Sys_User getUserInfoByUserNameOrPhone(string sing, int type)
        {
            try
            {
                // type picks the lookup column. Any value other than 1 or 2 returns null without
                // querying.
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
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 客户端修改密码
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="oldpw"></param>
        /// <param name="newpw"></param>
        /// <returns></returns>
        public string ChangePassword(string userid, string oldpw, string newpw)
        {
            string strResult = "";
            try
            {
                // Unlike changePassword, this matches on UserId rather than Id.
                Sys_User user = db.Sys_User.SingleOrDefault(m => m.UserId == userid && m.Password == oldpw);
                if (user == null)
                {
                    strResult = "用户不存在或原密码错误！";
                }
                else
                {
                    user.Password = newpw;
                    int b = db.SaveChanges();
                    // A write count of 0 gives the failure message.
                    if (b > 0)
                        strResult = "密码修改成功";
                    else
                        strResult = "密码修改失败";
                }
                return strResult;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 通过用户编码获取通知
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Notice> getNoticeByUserid(string userid)
        {
            try
            {
                User_Setting setting;
                // Only users with Status above 0 count. Others get an empty list.
                var user = db.Sys_User.SingleOrDefault(m => m.UserName == userid && m.Status > 0);
                if (user == null)
                {
                    return new List<Sys_Notice>();
                }
                // The setting is kept per Owner, so all users of one owner share one cutoff.
                setting = db.User_Setting.SingleOrDefault(m => m.Owner == user.Owner && m.Code == "NoticeLastUpdateDate");
                // The 1900 default lets every notice through when there is no setting or its Value
                // is empty.
                DateTime lastUpdateDate = Convert.ToDateTime("1900-01-01 00:00:00");
                if (setting != null)
                {
                    if (!string.IsNullOrEmpty(setting.Value))
                    {
                        // A Value that cannot be parsed throws FormatException, which is rethrown.
                        lastUpdateDate = Convert.ToDateTime(setting.Value);
                    }
                }
                else
                {
                    // A missing setting is created without a Value, so later calls keep the 1900
                    // cutoff until ConfirmUpdateNotice fills it in.
                    User_Setting settingModel = new User_Setting();
                    settingModel.Owner = user.Owner;
                    settingModel.Code = "NoticeLastUpdateDate";
                    settingModel.CreateDate = DateTime.Now;
                    settingModel.CreateBy = "System";
                    settingModel.LastUpdateDate = DateTime.Now;
                    settingModel.UpdateDate = DateTime.Now;
                    db.User_Setting.Add(settingModel);
                    db.SaveChanges();
                }
                // The comparison is strict, so a notice created exactly at the cutoff is left out.
                // The query is deferred and runs on db when enumerated.
                return db.Sys_Notice.Where(m => m.Owner == user.Owner && m.CreatedDate > lastUpdateDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="advice"></param>
        /// <returns></returns>
        public string AddAdvice(string userid, string advice)
        {
            try
            {
                string strResult = "";
                // The user is looked up by UserId, and the same id is used to find earlier
                // feedback.
                Sys_User user = db.Sys_User.SingleOrDefault(m => m.UserId == userid);
                if (user == null)
                {
                    return "用户不存在！";
                }
                var dbModel = getLastAdviceDate(userid);
                if (dbModel == null)
                {
                    // The first feedback copies its audit fields and Owner from the user row.
                    dbModel = new Sys_AdviceFeedback();
                    dbModel.UserId = userid;
                    dbModel.UserAdvice = advice;
                    dbModel.CreatedBy = user.CreatedBy;
                    dbModel.UpdatedBy = user.UpdatedBy;
                    dbModel.Status = 1;
                    dbModel.Owner = user.Owner;
                    dbModel.CreatedDate = DateTime.Now;
                    dbModel.UpdatedDate = DateTime.Now;
                    db.Sys_AdviceFeedback.Add(dbModel);
                    db.SaveChanges();
                    strResult = "意见反馈提交成功！";
                }
                else
                {
                    // Gap in minutes since the newest feedback. For example, last at 9:55 and now
                    // 10:04 gives 9, which is refused, while 10:05 gives 10, which is accepted. A
                    // null CreatedDate converts to DateTime.MinValue, so the check passes.
                    if (DateTime.Now.Subtract(Convert.ToDateTime(dbModel.CreatedDate)).TotalMinutes >= 10)
                    {
                        dbModel.UserAdvice = advice;
                        dbModel.CreatedDate = DateTime.Now;
                        // Add switches the tracked entity to Added, so SaveChanges inserts it as a
                        // row that carries the earlier record's other fields.
                        db.Sys_AdviceFeedback.Add(dbModel);
                        db.SaveChanges();
                        strResult = "意见反馈提交成功！";
                    }
                    else
                    {
                        strResult = "亲，10分钟内只能提交一次哦！";
                    }
                }
                return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取最后提交的意见反馈
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public Sys_AdviceFeedback getLastAdviceDate(string userid)
        {
            Sys_AdviceFeedback result;
            try
            {
                // Newest feedback with Status above 0 by CreatedDate, or null when there is none.
                result = db.Sys_AdviceFeedback.Where(m => m.UserId == userid && m.Status > 0).OrderByDescending(m => m.CreatedDate).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// 确认更新通知最后更新时间
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool ConfirmUpdateNotice(string userId)
        {
            try
            {
                // A null userId, or a user that cannot be found, falls through to false.
                if (userId != null)
                {
                    var user = db.Sys_User.SingleOrDefault(m => m.UserId == userId);
                    if (user != null)
                    {
                        User_Setting setting = db.User_Setting.SingleOrDefault(m => m.Owner == user.Owner && m.Code == "NoticeLastUpdateDate");
                        if (setting != null)
                        {
                            // Value takes the previous UpdateDate, not the current time. For
                            // example, UpdateDate 08:00 and a confirm at 09:00 store 08:00 as the
                            // cutoff and move UpdateDate to 09:00. The format is one
                            // Convert.ToDateTime parses in getNoticeByUserid.
                            setting.Value = setting.UpdateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            setting.UpdateBy = "System";
                            setting.UpdateDate = DateTime.Now;
                            db.User_Setting.Add(setting);
                            // Forcing the state to Modified after Add makes SaveChanges update the
                            // existing row instead of inserting it.
                            db.Entry(setting).State = EntityState.Modified;
                        }
                        else
                        {
                            // The new row has no Value, so the notice query keeps its default
                            // cutoff until a later confirm.
                            User_Setting settingModel = new User_Setting();
                            settingModel.Owner = userId;
                            settingModel.Code = "NoticeLastUpdateDate";
                            settingModel.CreateBy = "System";
                            settingModel.CreateDate = DateTime.Now;
                            settingModel.UpdateDate = DateTime.Now;
                            db.User_Setting.Add(settingModel);
                        }
                        db.SaveChanges();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据公司获取公司所有人员
        /// </summary>
        /// <returns></returns>
        public List<Sys_User> GetAllUserByOwner(Sys_User model)
        {
            try
            {
                // A null model gives null rather than an empty list.
                if (model == null)
                    return null;

                //公司统一 统一过滤
                return db.Sys_User.Where(u => u.Owner == model.Owner && u.Status == 1).ToList();
            }

            catch (Exception e)
            {
                // Every exception is swallowed here, so a null result can mean either a failure or
                // a null model.
                return null;
            }
        }
    }
}
