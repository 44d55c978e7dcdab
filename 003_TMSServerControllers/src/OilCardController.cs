/*
 * Serves oil card data over Web API through a single OilCardRecordManage instance. It adds and
 * updates purchase records, adds and updates sales, adds exchange records, and runs queries by
 * year, month, card number and owner for summaries, purchases, sales, stock and exchanges. Query
 * parameters arrive as strings and are converted to numbers here before the manager call. Most
 * actions write an audit entry through SystemManagement.createSysLog, using the header values from
 * writeLog, and every catch block writes an entry and rethrows. Some actions log before the
 * manager call and some after, which decides whether a failing call still leaves a success entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Server.Manage;
using log4net;
using TMS.Core;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// 油卡控制器
    /// </summary>
    public class OilCardController : ApiController
    {
        /// <summary>
        /// Created with each controller instance, so there is one per request under Web API's
        /// default activation.
        /// </summary>
        OilCardRecordManage Manage = new OilCardRecordManage();
        SystemManagement _sys = new SystemManagement();

        #region 添加油卡记录
        /// <summary>
        /// 获取日志头文件
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Builds the list [ip, username] from the first values of the ipAdress and username
            // headers. It falls back to fixed text when a header is missing or empty, and callers
            // depend on that two-item order.
            IEnumerable<string> header;
            IEnumerable<string> headerName;
            IList<string> listParam = new List<string>();
            string ip = "未能获取到客户端ip";
            string username = "获取用户信息失败";
            Request.Headers.TryGetValues("ipAdress", out header);
            Request.Headers.TryGetValues("username", out headerName);
            // header is null when TryGetValues found no such header.
            if (header != null && header.Count() > 0)
            {
                ip = header.First();
            }
            if (headerName != null && headerName.Count() > 0)
            {
                username = headerName.First();
            }
            listParam.Add(ip);
            listParam.Add(username);

            return listParam;
        }

        /// <summary>
        /// 增加油卡信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddOilCardInfo([FromBody] OC_OilCardRecord model)
        {
            try
            {
                // An empty body binds to a null model, which returns 404 before anything is logged
                // or stored.
                if (model == null)
                {
                    return NotFound();
                }
                //登陆日志
                _sys.createSysLog("增加油卡信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "增加系统成功");
                // Logging comes before AddOilCardRecord, so an insert that fails leaves a success
                // entry followed by the failure entry.
                string result = Manage.AddOilCardRecord(model);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("增加油卡信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "增加系统失败");
                // throw; rethrows the original exception with its stack trace intact once the
                // failure entry is written.
                throw;
            }
        }

        #endregion

        #region 查询油卡记录
        /// <summary>
        /// 查询油卡按列表
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindByStaticsList(string Year, string Owner)
        {
            // The conversions sit inside try so that bad Year text is also logged as a failure.
            try
            {
                // Convert.ToInt32 turns a missing Year (null) into 0 and throws FormatException
                // for non-numeric text, which lands in the catch block. The query runs before
                // logging, so the success entry appears only if the query returns.
                IList<VehicleSummaryModel> result = Manage.FindByStaticsList(Convert.ToInt32(Year), Owner);
                #region 登陆日志
                _sys.createSysLog("查询油卡信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统成功");
                #endregion
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询油卡信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 查询购买列表
        /// </summary>
        /// <param name="Year">年份</param>
        /// <param name="Month">月份</param>
        /// <param name="OilCardNumber">油卡卡号</param>
        /// <param name="Owner">所属公司</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindByBuyList(string Year, string Month,string OilCardNumber,string Owner)
        {
            try
            {
                // The conversions run in argument order, so a bad Year throws before Month is
                // read. An omitted Month reaches the manager as 0.
                IList<OC_OilCardRecord> result = Manage.FindByBuyList(Convert.ToInt32(Year), 
                    Convert.ToInt32(Month),OilCardNumber,Owner);
                #region 登陆日志
                _sys.createSysLog("查询购买列表", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统成功");
                #endregion
                // The success entry is written only after the manager has returned the list.
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询购买列表", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 查询卖出信息
        /// </summary>
        /// <param name="Year">年份</param>
        /// <param name="Month">月份</param>
        /// <param name="OilCardNumber">卡号</param>
        /// <param name="Owner">所属公司</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindBySalesList(string Year, string Month, string OilCardNumber,string Owner)
        {
            try
            {
                // Uses the same string-to-int conversion as FindByBuyList, but the sales query
                // returns OC_OilCardRecordSales rows rather than purchase rows.
                IList<OC_OilCardRecordSales> result = Manage.FindBySalesList(Convert.ToInt32(Year),
                    Convert.ToInt32(Month),OilCardNumber,Owner);
                #region 登陆日志
                _sys.createSysLog("查询卖出信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统成功");
                #endregion
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询卖出信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 查询当前库存
        /// </summary>
        /// <param name="OilCardNumber">卡号</param>
        /// <param name="Owner">所属公司</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindInStockByList(string OilCardNumber, string Owner)
        {
            try
            {
                // No conversion is needed here, and this action writes a log entry only when the
                // query fails.
                IList<OC_OilCardRecord> result = Manage.FindInStockByList( OilCardNumber, Owner);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询库存信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 查询当月库存信息
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="OilCardNumber"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindInStockByListForMonth(string Year,string Month, string OilCardNumber, string Owner)
        {
            try
            {
                // Like FindInStockByList, but narrowed by the converted Year and Month. Again,
                // only the failure path is logged.
                IList<OC_OilCardRecord> result = Manage.FindInStockByListForMonth(Convert.ToInt32(Year),Convert.ToInt32(Month), OilCardNumber, Owner);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询库存信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 根据Id得到购买详细信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindBuyById(string Id)
        {
            try
            {
                #region 登陆日志
                // Logging comes first here, so a bad Id, converted after the entry is written,
                // still leaves a success entry before the failure entry.
                _sys.createSysLog("查询购买信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统成功");
                #endregion
                // Convert.ToInt64(null) gives 0, so a missing Id queries id 0 instead of throwing,
                // while non-numeric text throws FormatException.
                OC_OilCardRecord result = Manage.FindBuyById(Convert.ToInt64(Id));
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询购买信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 根据Id获取油卡出售信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindSalesById(string Id)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("查询购买信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统成功");
                #endregion
                // The Id is converted to long the same way as in FindBuyById, and both actions use
                // the same log labels.
                OC_OilCardRecordSales result = Manage.FindSalesById(Convert.ToInt64(Id));
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("查询购买信息", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "查询系统失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 更新油卡记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateOilCardRecord([FromBody]OC_OilCardRecord model)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("更新油卡记录", "油卡记录", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // The string the manager returns is sent back unchanged in a 200 response.
                string result = Manage.Update(model);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("更新油卡记录", "油卡记录", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 增加油卡出售
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddSalesInfo([FromBody] OC_OilCardRecordSales model)
        {
            try
            {
                #region 登陆日志
                // Sales records go to AddSalesInfo, and the entry is filed under the
                // sales-information label rather than the oil card label.
                _sys.createSysLog("增加油卡记录", "油卡出售信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // Logged before the insert, so a failing insert leaves both entries.
                string result = Manage.AddSalesInfo(model);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("增加油卡记录", "油卡出售信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 更新油卡出售
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateBySales([FromBody]OC_OilCardRecordSales model)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("更新油卡记录", "油卡出售信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // UpdateBySales mirrors UpdateOilCardRecord for sales rows and returns the
                // manager's string in a 200 response.
                string result = Manage.UpdateBySales(model);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("更新油卡记录", "油卡出售信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新失败");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 增加退换记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddExChangeInfo([FromBody]OC_OilCardRecordExChange model)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("增加油卡退换记录", "油卡退换信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // Exchange records have their own manager call, and the result string is returned
                // as it is.
                string result = Manage.AddExChangeInfo(model);
                return Ok(result);
            }
            catch (Exception)
            {
                //登陆日志
                _sys.createSysLog("增加油卡退换记录", "油卡退换信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新失败");
                NotFound();
                throw;
            }
        }


        /// <summary>
        /// 查询退换列表
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="OilCardNumber"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindExChangeByList(string Year, string Month, string OilCardNumber, string Owner)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("查询油卡退换记录", "油卡退换信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // Uses the same Year/Month conversion as the other monthly queries, done after the
                // log entry is written.
                IList<OC_OilCardRecordExChange> result = Manage.FindExChangeByList(Convert.ToInt32(Year),
                                        Convert.ToInt32(Month),OilCardNumber,Owner);
                return Ok(result);
            }
            catch (Exception)
            {
                _sys.createSysLog("查询油卡退换记录", "油卡退换信息", writeLog()[1].ToString(),
          writeLog()[0].ToString(), "更新成功");
                NotFound();
                throw;
            }
        }

        /// <summary>
        /// 根据卡号查询油卡信息
        /// </summary>
        /// <param name="OilCardNumber"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindOilCardByNumber(string OilCardNumber, string owner)
        {
            try
            {
                #region 登陆日志
                _sys.createSysLog("查询油卡记录", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                #endregion
                // Looks up records by card number within one owner. Both values are passed on as
                // received, null included.
                IList<OC_OilCardRecord> result = Manage.FindOilCardByNumber(OilCardNumber, owner);
                return Ok(result);
            }
            catch (Exception)
            {
                _sys.createSysLog("查询油卡记录", "油卡信息", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                NotFound();
                throw;
            }
        }
        #endregion

    }

}
