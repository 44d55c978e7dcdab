/*
 * Serves HTTP endpoints over vehicle income and finance data, all backed by one
 * VehicleIncomeManage instance. It saves income fee rows, voids or restores income records, and
 * answers queries for income lists, balances, yearly and monthly statistics and daily cash flow.
 * Most actions write a system log entry with the caller's user name and address from writeLog,
 * then return the manager's result in an OK response. The last three instead parse a loose JSON
 * body by hand, skip the system log and return the manager's model directly. No action catches
 * exceptions, so manager failures reach the Web API pipeline.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public  class VehicleIncomeController:ApiController
    {
    /// <summary>
    /// These are per-instance fields; Web API creates a controller for each request by default, so
    /// every request works with its own manager and log service.
    /// </summary>
    private VehicleIncomeManage manage = new VehicleIncomeManage();
        private SystemManagement _sys = new SystemManagement();

        /// <summary>
        /// 用户操作日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            IEnumerable<string> headerValues;
            IEnumerable<string> headerUserValues;
            IList<string> result = new List<string>();
            string ipAdress = "未能获取到客户端ip";
            string userName = "获取用户信息失败";
            this.Request.Headers.TryGetValues("ipAdress", out headerValues);
            this.Request.Headers.TryGetValues("username", out headerUserValues);
            if (headerValues != null && headerValues.Count() > 0)
            {
                ipAdress = headerValues.First();
            }
            if (headerUserValues != null && headerUserValues.Count() > 0)
            {
                userName = headerUserValues.First();
            }
            result.Add(ipAdress);
            result.Add(userName);
            return result;
        }
        /// <summary>
        /// 保存车辆收入费用信息
        /// </summary>
        /// <param name="oList"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveVehicleIncomeFee(List<object> oList)
        {
            // Exactly two items means a payload plus a fee type class, so ["rows", "A"] gives
            // sList "rows" and FeeTypeClass "A". Any other count, such as one or three, takes the
            // else branch, which uses only the first item and passes an empty fee type class.
            if (oList.Count == 2)
            {
                // Items are handed on as strings via ToString, so the controller never inspects
                // their content.
                string sList = oList[0].ToString();
                string FeeTypeClass = oList[1].ToString();

            
                    _sys.createSysLog("保存车辆收入信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆收入信息成功");
                    return Ok(manage.SaveVehicleIncomeFee(sList, FeeTypeClass));
               
            }
            else
            {
                // An empty list makes oList[0] throw ArgumentOutOfRangeException here, and any
                // items past the first are ignored.
                string sList = oList[0].ToString();
               
                    _sys.createSysLog("保存车辆收入信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆收入信息成功");
                    return Ok(manage.SaveVehicleIncomeFee(sList, ""));
               
            }
        }
        /// <summary>
        /// 作废车辆收入记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CancelVehicleIncomeReocrd(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("作废或取消作废车辆收入", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废车辆收入成功");
                // One action both voids a record and undoes a void, so the log wording covers both
                // cases; Status is cast to int and sent with the record Id and BUUser.
                return Ok(manage.CancelVehicleIncomeReocrd((int)model.Status, model.Id, model.BUUser));
            
        }

        /// <summary>
        /// 获得车辆收入统计信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleIncomeList(Veh_IncomeFee model)
        {
          
                _sys.createSysLog("获取车辆收入列表", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取车辆收入列表成功");
                return Ok(manage.GetVehicleIncomeList(model));
            
        }
        /// <summary>
        /// 根据车牌号获得车辆收入信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleIncomeByVehicleNumber(Veh_IncomeFee model)
        {
            
                _sys.createSysLog("根据车牌号获得车辆收入信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得车辆收入信息成功");

                return Ok(manage.GetVehicleIncomeByVehicleNumber(model));
        
        }

        /// <summary>
        /// 根据车牌号获得上一年的收入数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleIncomeLastYearByVehicleNumber(Veh_IncomeFee model)
        {
          
                _sys.createSysLog("根据车牌号获得上一年的收入数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得上一年的收入数据成功");

                return Ok(manage.GetVehicleIncomeLastYearByVehicleNumber(model));
        
        }

        /// <summary>
        /// 根据车id获得历史数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleIncomeHisDataByVehicleId(Veh_IncomeFee model)
        {
          
                _sys.createSysLog("根据车牌号获得上一年的收入数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得上一年的收入数据成功");
                return Ok(manage.GetVehicleIncomeHisDataByVehicleId(model));
            
        }


        /// <summary>
        /// 根据车id获得余额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetLeftFeeByVehicleId(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("根据车id获得余额", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车id获得余额");
                // Only the vehicle id is taken from the model; none of its other fields reach the
                // manager.
                return Ok(manage.GetLeftFeeByVehicleId((long)model.VehicleId));
            
        }


        /// <summary>
        /// 根据车牌号获得余额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleLeftFeeByVehicleNumber(Veh_LeftFee model)
        {
           
                _sys.createSysLog("根据车牌号获得余额", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得余额成功");
                return Ok(manage.GetVehicleLeftFeeByVehicleNumber(model));
            
        }
        /// <summary>
        /// 查询车辆收支统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleBalanceSheet(Veh_IncomeFee model)
        {
          
                _sys.createSysLog("获得车辆收入支出统计数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆收入支出统计数据成功");
                return Ok(manage.GetVehicleBalanceSheet(model));
            
        }
        /// <summary>
        ///  查询年度收支欠统计数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetIncomeSpendArrearsByYearAndMonth(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("获得车辆年度收支欠统计数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆年度收支欠统计数据成功");
                return Ok(manage.GetIncomeSpendArrearsByYearAndMonth(model));
            
        }
        /// <summary>
        /// 查询年度收益数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetIncomeSpendArrearsByYear(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("查询年度收益数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询年度收益数据成功");
                return Ok(manage.GetIncomeSpendArrearsByYear(model));
            
        }

        /// <summary>
        /// 查询年度占比统计数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetItemIncomeRateByYear(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("获得车辆年度收支占比计数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆年度收支占比计数据成功");
                return Ok(manage.GetItemIncomeRateByYear(model));
            
        }

        /// <summary>
        /// 查询本月财务业务
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetBusinessByMonth(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("查询本月财务业务", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询本月财务业务成功");
                return Ok(manage.GetBusinessByMonth(model));
          
        }
        /// <summary>
        /// 基础业务月度汇总
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
       [HttpGet]
        public IHttpActionResult GetBusinessAggregatedMonth(string year,string month,string owner)
        {
            // Parameters are bound from the query string, and year, month and owner reach the
            // manager as raw strings with no format checking in this action.
            _sys.createSysLog("基础业务月度汇总", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "基础业务月度汇总成功");
            return Ok(manage.GetBusinessAggregatedMonth(year, month, owner));
        }
        /// <summary>
        /// 新车挂牌过户
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetNewVehAndTransfer(string year, string month, string owner)
        {
            _sys.createSysLog("新车挂牌过户", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新车挂牌过户成功");
            // Takes the same query-string parameters as the monthly summary and forwards them
            // unchanged in year, month, owner order.
            return Ok(manage.GetNewVehAndTransfer(year,month,owner));
        }
        /// <summary>
        /// 查询业务车辆明细
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="fList"></param>
        /// <param name="Ftype"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        [HttpGet]
         public IHttpActionResult GetFinacneListByMonth(string Owner, string fList, string Ftype,string month,string year)
        {
            // All five query-string values are forwarded unchanged in Owner, fList, Ftype, month,
            // year order. Year therefore comes last here, while the other monthly actions put it
            // first.
            _sys.createSysLog("查询本月业务财务费用明细信息", "收入支出表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询本月业务财务费用明细信息");
            return Ok(manage.GetFinacneListByMonth(Owner, fList, Ftype, month, year));
        }

        [HttpPost]
        /// <summary>
        /// 车队综合服务费用
        /// </summary>
        /// <param name="jsonQuery"></param>
        /// <returns></returns>
        public TMS.Core.Model.apiListDataTableModel GetIntegratedServiceMoney([FromBody]object jsonQuery)
        {
            
            // The bound body is turned back into text and parsed as a JObject, so any JSON object
            // shape is accepted; text that is not a JSON object makes Parse throw.
            Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(jsonQuery));
            // A missing companyId yields a null token, which Convert.ToString turns into an empty
            // string rather than null.
            string companyId = Convert.ToString(o["companyId"]);
            // Returned directly rather than through Ok, so Web API serializes the model with
            // status 200, and this action writes no system log entry.
            return manage.GetIntegratedServiceMoney(companyId);
               
            
        }

        [HttpPost]
        /// <summary>
        /// 当天流水清单统计
        /// </summary>
        /// <param name="jsonQuery"></param>
        /// <returns></returns>
        public TMS.Core.Model.apiListJObjectModel GetCurDayIncom([FromBody]object jsonQuery)
        {
            Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(jsonQuery));
            string companyId = Convert.ToString(o["companyId"]);
            // Convert.ToInt32 maps a missing pageNum or pageSize to 0. For
            // {"companyId":"7","pageNum":2,"pageSize":20} the manager receives ("7", 2, 20).
            int pageIndex = Convert.ToInt32(o["pageNum"]);
            int pageSize = Convert.ToInt32(o["pageSize"]);
            return manage.GetCurDayIncom(companyId, pageIndex, pageSize);
        }

        [HttpPost]
        /// <summary>
        /// 当天流水详细统计信息
        /// </summary>
        /// <param name="jsonQuery"></param>
        /// <returns></returns>
        public TMS.Core.Model.apiListDataTableModel  GetCurDayIncomDetails([FromBody]object jsonQuery)
        {
            Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(jsonQuery));
            string companyId = Convert.ToString(o["companyId"]);
            // vehicleNumber follows the same rule as companyId: if it is absent it becomes an
            // empty string, so the manager is called with both values even when the body omits
            // them.
            string vehicleNumber = Convert.ToString(o["vehicleNumber"]);
            return manage.GetCurDayIncomDetails(companyId, vehicleNumber);
        }
        }
}
