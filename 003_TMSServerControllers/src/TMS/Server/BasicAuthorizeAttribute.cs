/*
 * Authorization filter that checks each request in two stages and rejects it through
 * HandleUnauthorizedRequest at the first failure or on any exception. First, the Key header must
 * equal the value from GetKey, an uppercased MD5 of a fixed prefix and today's local date, so the
 * expected key changes every day. Then, unless the action carries AllowAnonymous, the Basic
 * credentials are base64-decoded and split into a name and password. These are checked against a
 * Sys_User taken from the cache or the database.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Http.Filters;
using System.Web.Http.Controllers;
using Newtonsoft.Json.Linq;
using TMS.Core.Utility;
using TMS.Core.DataService;
using System.Reflection;
using NetCoreUtility = TMS.Core.Utility;

namespace TMS.Server
{
    /// <summary>
    /// 身份验证类
    /// </summary>
    public class BasicAuthorizeAttribute : AuthorizeAttribute
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            try
            {
                //判断是否需要身份认证
                string strActionName = actionContext.ActionDescriptor.ActionName;
                string strControllerName = actionContext.ActionDescriptor.ControllerDescriptor.ControllerName;
                string Key = GetHeaderValue(actionContext, "Key");
                // The key is checked before the anonymous test, so even AllowAnonymous actions
                // need a valid Key header.
                if (!ValidateKey(Key))
                {
                    log.Info(" Key [ " + Key + " ] 验证失败");
                    HandleUnauthorizedRequest(actionContext);
                    return;
                }

                //获取特性 
                IEnumerable<AllowAnonymousAttribute> attributes = actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().OfType<AllowAnonymousAttribute>();
                // True when the action itself has at least one AllowAnonymous attribute;
                // controller-level attributes are not read here.
                bool isMulti = attributes.Any(a => !(a is null));

                if (isMulti)
                {
                    ////不需要验证授权
                    base.OnAuthorization(actionContext);
                }
                else
                {
                    string AuthorizationValue = "";

                    try
                    {
                        System.Net.Http.Headers.AuthenticationHeaderValue aa = actionContext.Request.Headers.Authorization;
                        // Only the exact, case-sensitive scheme "Basic" is accepted. Any other
                        // scheme leaves the value empty, and the request is rejected below.
                        if (aa != null && aa.Scheme == "Basic" && aa.Parameter != null)
                        {
                            AuthorizationValue = aa.Parameter;//Base64(用户名:密码) 
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("执行 actionContext.Request.Headers.Authorization 异常", ex);
                        // The raw header still carries the scheme word. The Replace below strips
                        // it, so both paths yield the bare base64 payload.
                        AuthorizationValue = GetHeaderValue(actionContext, "Authorization");
                    }

                    if (!string.IsNullOrEmpty(AuthorizationValue))
                    {
                        if (ValidateUser(AuthorizationValue.Replace("Basic", "").Trim()))
                        {
                            // No response is set on success, so the pipeline continues to the
                            // action.
                            base.IsAuthorized(actionContext);
                        }
                        else
                        {
                            log.Info(" Authorization 验证失败");
                            HandleUnauthorizedRequest(actionContext);
                        }
                    }
                    else
                    {
                        log.Info(" Authorization 信息为空");
                        HandleUnauthorizedRequest(actionContext);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("执行 OnAuthorization 方法异常", ex);
                // This also catches the FormatException that a malformed base64 payload raises in
                // ValidateUser.
                HandleUnauthorizedRequest(actionContext);
            }
        }

        /// <summary>
        /// HttpHeaders.GetValues throws when the header is missing. That is logged here and an
        /// empty string is returned instead.
        /// </summary>
        private string GetHeaderValue(HttpActionContext actionContext, string name)
        {
            string strValue = "";
            try
            {
                List<string> keys = actionContext.Request.Headers.GetValues(name).ToList();
                if (keys != null)
                {
                    strValue = keys[0];
                }
            }
            catch (Exception ex)
            {
                log.Error("从请求Header中获取参数 [ " + name + " ] 异常", ex);
            }
            return strValue;
        }

        /// <summary>
        /// Returns every value of the header, or null when it is missing or reading fails.
        /// </summary>
        private List<string> GetHeaderValues(HttpActionContext actionContext, string name)
        {
            List<string> keys = null;
            try
            {
                keys = actionContext.Request.Headers.GetValues(name).ToList();
            }
            catch (Exception ex)
            {
                log.Error("从请求Header中获取参数 [ " + name + " ] 异常", ex);
            }
            return keys;
        }

        /// <summary>
        /// Looks the user up in the cache by name first and queries Sys_User only on a miss,
        /// matching the name case-insensitively and the password exactly. SingleOrDefault throws if
        /// several rows match, which the catch turns into false.
        /// </summary>
        private bool ValidateUser(string userName, string password)
        {
            bool isSuccess = false;
            try
            {
                Sys_User user = null;
                var cache = CacheHelper.GetCache(userName);
                if (cache != null)
                {
                    user = (Sys_User)cache;
                }
                else
                {
                    using (Entities context = new Entities())
                    {
                        user = context.Sys_User.SingleOrDefault(o => o.UserName.ToUpper() == userName.ToUpper() && o.Password == password);
                    }
                }

                if (null != user)
                {
                    // The cache key is the name as typed, so "Ann" and "ann" are cached
                    // separately. A cache hit still needs the password check below: if "ann" is
                    // cached with p1, a request with p2 returns false.
                    CacheHelper.SetCache(userName, user);
                    if (password == user.Password)
                    {
                        isSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("WebAPI身份验证异常", ex);
            }
            return isSuccess;
        }

        private bool ValidateUser(string authorizationParameter)
        {
            bool flag = false;
            authorizationParameter = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(authorizationParameter));
            // A limit of 2 splits only at the first colon, so "ann:a:b" gives the name "ann" and
            // the password "a:b". Without a colon the result has one item, and validation fails.
            string[] array = authorizationParameter.Split(new char[] { ':' }, 2);
            if (array != null && array.Length > 1)
            {
                string userName = array[0];
                string password = array[1];
                flag = ValidateUser(userName, password);
            }
            return flag;
        }

        private bool ValidateKey(string key)
        {
            bool IsSuccess = false;
            string serverKey = GetKey();
            if (key == serverKey)
            {
                IsSuccess = true;
            }
            else
            {
                log.Info("key = " + key);
            }
            return IsSuccess;
        }

        public static string GetKey()
        {
            string sourceKey = "";
            sourceKey = "YOUR_KEY_PREFIX_" + DateTime.Now.ToString("yyyy-MM-dd");
            // ValidateKey compares with a case-sensitive ==, so clients must send the key in this
            // uppercase form.
            sourceKey = NetCoreUtility.EncryptUtils.MD5Encrypt(sourceKey).ToUpper();
            return sourceKey;
        }
    }
}
