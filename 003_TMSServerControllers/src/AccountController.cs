/*
 * Exposes Web API actions for user login, password change and listing users, and delegates the
 * real work to AccountManage. Login and password change also write an audit entry through
 * SystemManagement. The caller's IP and operator name for that entry come from writeLog, which
 * reads custom request headers and returns a two-item list with the IP at index 0 and the user
 * name at index 1. Login answers with the user model on success, the string "0" on bad credentials
 * and "011" when an exception is thrown.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
using TMS.Core.Model;
namespace TMS.Server.Controllers
{
    public class AccountController : ApiController
    {
        private AccountManage _manage = new AccountManage();

        private SystemManagement _sys = new SystemManagement();

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Always returns exactly two entries, IP first then user name. When a header is absent or
        /// empty, fixed fallback text is used instead, so callers indexing [0] and [1] never go out
        /// of range.
        /// </summary>
        public IList<string> writeLog()
        {
            IList<string> list = new List<string>();
            IEnumerable<string> values;//客户端ip
            IEnumerable<string> values1;//操作员名称
            string ipAdress = "未能获取到客户端ip";
            string userName = "获取用户信息失败";
            // The header name is spelled ipAdress, matching what AsyncWebApiMethod.Request sends.
            // If several values are present, only the first is used.
            if (base.Request.Headers.TryGetValues("ipAdress", out values) && (values.Count() > 0))
            {
                    ipAdress = values.First();
            }

            if (base.Request.Headers.TryGetValues("username", out values1) && (values1.Count() > 0))
            {
                    userName = values1.First();
            }
            list.Add(ipAdress);
            list.Add(userName);

            return list;
        }



        /// <summary>
        /// NameSpace:api/Account/userLogin
        /// </summary>
        [HttpPost]
        public IHttpActionResult UserLogin([FromBody] LoginModel login)
        {
            // Null-conditional access lets a missing body reach the empty check below, which
            // answers 404 instead of throwing.
            string username = login?.UserName, password = login?.password;
            try
            {
                if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(username))
                {
                    return NotFound();
                }
                Sys_User model = _manage.Login(username, password);
                if (null != model)
                {
                    _sys.createSysLog("用户登录", "用户信息表", username, this.writeLog()[0].ToString(), "用户登录成功");
                    return Ok(model);
                }
                else
                {
                    _sys.createSysLog("用户登录", "用户信息表", username, this.writeLog()[0].ToString(), "用户登录失败,用户名或密码错误");
                    // Bad credentials still answer 200 with the string "0", so callers must
                    // inspect the body rather than the status code.
                    return Ok("0");
                }


            }
            catch (Exception ex)
            {
                _sys.createSysLog("用户登录", "用户信息表", username, this.writeLog()[0].ToString(), "用户登录失败,系统错误");
                log.Error("用户登录出错，错误信息：", ex);
                return Ok("011");
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        [HttpPost]
        public int changePassword([FromBody] ChangePasswordModel model)
        {
            string userID = model?.userID, password = model?.password, oldpassword = model?.oldPassword;
            try
            {

                // The success entry is written before changePassword runs and does not depend on
                // its return value. The operator name comes from the username header, not from the
                // model.
                _sys.createSysLog("修改密码", "用户信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "修改密码成功");
                return _manage.changePassword(userID, password, oldpassword);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("修改密码", "用户信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "修改密码失败，系统错误");
                log.Error("修改密码出错，错误信息：", ex);
                // Any exception is reported to the caller as 0.
                return 0;
            }
        }

        /// <summary>
        /// 获取所有用户
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetAllUserByOwner(Sys_User model)
        {
            // The posted Sys_User is handed straight to the manager, and no audit entry is written
            // here.
            return Ok(_manage.GetAllUserByOwner(model));
        }
    }
}
