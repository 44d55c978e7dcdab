/*
 * Reads, creates and updates companies on the web API through WebAPIHelper. Single-id requests go
 * by GET with an escaped query string, and filters and company objects are posted as JSON. Each
 * method accepts a reply only when Code is "0" and Data is non-null, then parses Data's string
 * form as Sys_Company data. Otherwise it returns null or false, logging any exception instead of
 * throwing it.
 */
using System;
using System.Collections.Generic;
using TMS.Core.Client.Common;
using TMS.Core.DataService;
using Newtonsoft.Json;
using TMS.Core.Server.WebAPI;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace TMS.Core.Client.Manage.SystemManage
{
    public class CompanyManage
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        /// <summary>
        /// Keeps ids from breaking the query: null becomes an empty value and reserved characters
        /// are percent-encoded, e.g. "a=b" becomes "a%3Db".
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        public Sys_Company GetCompanyByCompanyId(string companyId)
        {
            Sys_Company company = null;
            try
            {
                string apiUrl = "/Company/GetCompanyByCompanyId";
                // e.g. companyId "c 1" gives the query "companyId=c%201".
                string requestJson = "companyId=" + EscapeQueryValue(companyId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            company = JsonConvert.DeserializeObject<Sys_Company>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常", ex);
            }
            return company;
        }

        public Sys_Company AddCompany(Sys_Company company)
        {
            Sys_Company newCompany = null;
            try
            {
                string apiUrl = "/Company/AddCompany";
                // The reply's Data, not the argument, becomes the returned company. Null covers a
                // transport error, a non-"0" code, a null Data and a parse failure alike.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, company);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Parsing expects a single object; an array or other shape throws and
                            // is caught, leaving null.
                            newCompany = JsonConvert.DeserializeObject<Sys_Company>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("新增公司信息异常", ex);
            }
            return newCompany;
        }

        public Sys_Company UpdateCompany(Sys_Company company)
        {
            Sys_Company updatedCompany = null;
            try
            {
                string apiUrl = "/Company/UpdateCompany";
                // As in AddCompany, the result is the server's reply parsed afresh, not the object
                // that was sent.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, company);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            updatedCompany = JsonConvert.DeserializeObject<Sys_Company>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("更新公司信息异常", ex);
            }
            return updatedCompany;
        }

        public List<Sys_Company> GetAllCompany()
        {
            List<Sys_Company> companyList = null;
            try
            {
                string apiUrl = "/Company/GetAllCompany";
                string requestJson = "";
                // Empty parameters still produce a trailing "?" on the request URL.
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // An empty JSON array parses to an empty list, which callers can tell
                            // apart from the null returned on failure.
                            companyList = JsonConvert.DeserializeObject<List<Sys_Company>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常", ex);
            }
            return companyList;
        }

        /// <summary>
        /// 根据查询条件获取公司列表
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public List<Sys_Company> GetCompanyList(Sys_Company company)
        {
            List<Sys_Company> companyList = null;
            try
            {
                string apiUrl = "/Company/GetCompanyList";
                // The whole company object is serialized as the filter; a null filter is sent as
                // JSON null.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, company);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            companyList = JsonConvert.DeserializeObject<List<Sys_Company>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常", ex);
            }
            return companyList;
        }

        public bool CheckCompanyId(string companyId)
        {
            // false means either no match or a failed request or parse, so it cannot confirm on
            // its own that the id is unused.
            bool isExits = false;
            try
            {
                string apiUrl = "/Company/CheckCompanyId";
                string requestJson = "companyId=" + EscapeQueryValue(companyId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data must hold an object with a Count member, e.g. {"Count":1} makes
                            // the method return true and {"Count":0} false.
                            JObject jObject = JsonConvert.DeserializeObject<JObject>(result.Data.ToString());
                            int count = 0;
                            if (jObject != null) { 
                                // A missing Count becomes 0 through Convert.ToInt32 on a null
                                // token. A non-numeric one throws and ends in the catch with
                                // false.
                                count = Convert.ToInt32(jObject["Count"]);
                            }
                            if (count > 0) {
                                isExits = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("检查公司编号异常", ex);
            }
            return isExits;
        }
    }
}
