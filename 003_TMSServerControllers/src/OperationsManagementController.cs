/*
 * Handles vehicle business transactions over Web API: ownership transfers, inspections, operating
 * permits, insurance, loss lists and new-vehicle registration, each routed to one of five manager
 * objects held by the controller. Most actions write an audit entry through
 * SystemManagement.createSysLog, using the address and user name that writeLog pulls from headers,
 * and then return the manager's result. Failures are never rethrown. Catch blocks return null, an
 * error-code string or the exception message, mostly after logging through createSysLog and
 * log4net, so callers must check the returned value instead of an error status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using TMS.Core.Utility;
using log4net;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// 车辆业务管理控制器
    /// </summary>
    public class OperationsManagementController : ApiController
    {
        #region 添加过户信息
        /// <summary>
        /// There are five business managers plus SystemManagement for audit entries. All are
        /// instance fields, so each controller instance has its own.
        /// </summary>
        OperationsManagement _OperationsManagement = new OperationsManagement();
        CheckVehManagement _CheckVehManagement = new CheckVehManagement();
        InsuranceMagement _InsuranceMagement = new InsuranceMagement();
        VehLossManagement _VehLossManagement = new VehLossManagement();
        NewVehAdd _NewVehAdd = new NewVehAdd();
        SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// A static log4net logger shared by all instances.
        /// MethodBase.GetCurrentMethod().DeclaringType resolves to this controller class during
        /// static initialization.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// 获取日志头文件
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Returns [ip, username] from the first values of the ipAdress and username headers,
            // with fixed fallback text for either when absent. Index 0 and index 1 therefore
            // always exist.
            IEnumerable<string> header;
            IEnumerable<string> headerName;
            IList<string> listParam = new List<string>();
            string ip = "未能获取到客户端ip";
            string username = "获取用户信息失败";
            // TryGetValues sets the out value to null when a header is missing, hence the null
            // checks below.
            Request.Headers.TryGetValues("ipAdress", out header);
            Request.Headers.TryGetValues("username", out headerName);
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
        /// 增加车辆过户信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult transferAdd([FromBody]IList<object> list){
            try
            {
                // InsertTransfer receives the body items as bound. A result of "0" becomes a 404
                // without logging; any other result is logged as success and returned.
                string data = _OperationsManagement.InsertTransfer(list);
                if (data == "0")
                {
                    return NotFound();
                }
                //登陆日志
                _sys.createSysLog("新增车辆过户", "车辆过户表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "新增车辆过户成功");
                return Ok(data);
            }
            catch (Exception e)
            {
                // An error returns 200 with the string "011" rather than an error status, after
                // both the audit entry and a log4net error are written.
                _sys.createSysLog("新增车辆过户", "车辆过户表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "新增车辆过户失败，系统错误");
                // log.Error(message, e) records the whole exception, stack trace included,
                // alongside the message text.
                log.Error("办理过户记录出错，错误信息：" ,e);
                return Ok("011");
            }
        }

        /// <summary>
        /// 获取车辆过户信息
        /// </summary>
        /// <param name="vehid">车辆id</param>
        /// <param name="Owner">所属公司名称</param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Veh_Transfer> getTransferList(string vehid, string Owner)
        {
            try
            {
                _sys.createSysLog("获取车辆过户信息", "车辆过户表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "获取车辆过户信息成功");
                // Returns the manager's sequence directly so Web API serializes it, and returns
                // null on error instead.
                return _OperationsManagement.getTransferList(vehid, Owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取车辆过户信息", "车辆过户表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取车辆过户信息失败，系统错误");
                log.Error("办理过户记录出错，错误信息：", e);
                // A null return from this IEnumerable action gives the client a null body with a
                // normal status rather than an error.
                return null;
            }
        }

        /// <summary>
        /// This overload takes Owner, year and month. Web API chooses between the two
        /// getTransferList actions by which query parameters the request supplies.
        /// </summary>
        [HttpGet]
        public IEnumerable<Veh_Transfer> getTransferList(string Owner,string year,string month)
        {
            try
            {
                // Logged before the query, as in the other overload.
                _sys.createSysLog("获取车辆过户信息", "车辆过户表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "获取车辆过户信息成功");
                return _OperationsManagement.getTransferList(Owner,year,month);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取车辆过户信息", "车辆过户表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取车辆过户信息失败，系统错误");
                log.Error("办理过户记录出错，错误信息：", e);
                return null;
            }
        }
        #endregion
        #region 添加审车信息
        /// <summary>
        /// 增加审车信息
        /// </summary>
        /// <param name="list">审车信息模型与行驶证模型</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult createCheckVeh([FromBody]IList<object> list)
        {
            try
            {
                // The list must hold at least two items: index 0 is the inspection record and
                // index 1 the driving licence. Fewer items throw, and the catch block then returns
                // null.
                if (list == null)
                {
                    return NotFound();
                }
                // Each item is a JSON token from the body, so ToString yields its JSON text, which
                // is handed to JsonUtils.DeserializeJsonToObject to build the typed model.
                Veh_CheckPrefessional model = JsonUtils.DeserializeJsonToObject<Veh_CheckPrefessional>(list[0].ToString());
                Veh_DrivingLicense model1 = JsonUtils.DeserializeJsonToObject<Veh_DrivingLicense>(list[1].ToString());
                // Logged only after both items have been read, and before createCheckVeh runs.
                _sys.createSysLog("新增审车业务信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "新增审车业务信息成功");
                // The manager result is returned in a 200 response. An exception from
                // createCheckVeh is caught below after the success entry has already been written.
                return Ok(_CheckVehManagement.createCheckVeh(model, model1));
            }
            catch (Exception e)
            {
                _sys.createSysLog("新增审车业务信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "新增审车业务信息失败，系统错误");
                log.Error("得到审车业务详细信息出错，错误信息：", e);
                return null;
            }
        }
        /// <summary>
        /// 获取审车列表
        /// </summary>
        /// <param name="year">办理年份</param>
        /// <param name="owner">所属公司名称</param>
        /// <returns></returns>
        [HttpGet]
        public IList<CheckVeh> getFullCheckVeh(string year, string owner)
        {
            try
            {
                _sys.createSysLog("获取审车列表", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获得审车列表成功");
                return _CheckVehManagement.getFullCheckVeh(year, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取审车列表", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获得审车列表失败，系统错误");
                log.Error("得到审车列表业务信息出错，错误信息：", e);
                return null;
            }
        }
        /// <summary>
        /// 获取各类型审车办理详细信息
        /// </summary>
        /// <param name="year">办理年份</param>
        /// <param name="month">办理月份</param>
        /// <param name="typename">业务类型名称</param>
        /// <returns></returns>
        [HttpGet]
        public IList<CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner)
        {
            try
            {
                _sys.createSysLog("获取审车业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "获得审车业务详细信息成功");
                // The overloads differ only by VehicleNo. Web API selects this one when VehicleNo
                // is absent from the query.
                return _CheckVehManagement.getCheckVehDetail(year, month, typename, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取审车业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获得审车业务详细信息失败，系统错误");
                log.Error("得到审车业务详细信息出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 获取各类型审车办理详细信息（根据车牌搜索）
        /// </summary>
        /// <param name="year">办理年份</param>
        /// <param name="month">办理月份</param>
        /// <param name="typename">业务类型名称</param>
        /// <returns></returns>
        [HttpGet]
        public IList<CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner, string VehicleNo)
        {
            try
            {
                _sys.createSysLog("获取审车业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "获得审车业务详细信息成功");
                // Passes VehicleNo plus an extra argument of 1 to the manager's longer overload.
                return _CheckVehManagement.getCheckVehDetail(year, month, typename, owner, VehicleNo, 1);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取审车业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获得审车业务详细信息失败，系统错误");
                log.Error("得到审车业务详细信息出错，错误信息：", e);
                return null;
            }
        }

        #endregion
        #region 添加营运证办理信息
        /// <summary>
        /// 增加营运证信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public IHttpActionResult createOperation([FromBody]IList<object> list)
        {
            // With no verb attribute, Web API's default convention accepts only POST for an action
            // whose name has no verb prefix, as here.
            try
            {
                // An empty body binds to null and yields 404. Otherwise the whole list goes to the
                // manager as received.
                if (list == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("办理营运证业务", "营运证表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "办理营运证业务成功");
                return Ok(_OperationsManagement.createOperation(list));
            }
            catch (Exception e)
            {
                _sys.createSysLog("办理营运证业务", "营运证表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "办理营运证业务失败，系统错误");
                log.Error("得到营运证业务详细信息出错，错误信息：", e);
                return null;
            }
        }
        /// <summary>
        /// 获取营运证列表
        /// </summary>
        /// <param name="year">办理年份</param>
        /// <param name="owner">所属公司名称</param>
        /// <returns></returns>
        public IList<CheckVeh> getFullOperation(string year, string owner)
        {
            try
            {
                // The audit entry is written before the manager query, so a failing query leaves a
                // success entry followed by the failure entry.
                _sys.createSysLog("获取全部操作", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取全部操作成功");
                return _OperationsManagement.getFullOperation(year, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取全部操作", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取全部操作失败，系统错误");
                log.Error("得到保险列表业务信息出错，错误信息：", e);
                return null;
            }
        }
        #endregion

        #region 增加车辆保险办理信息
        /// <summary>
        /// 增加车辆保险办理信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public IHttpActionResult createInsurance([FromBody]IList<object> list)
        {
            try
            {
                if (list == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("办理保险业务", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "办理保险业务成功");
                // The list goes to _InsuranceMagement.cerateInsurance, and its return value is
                // wrapped in a 200 response.
                return Ok(_InsuranceMagement.cerateInsurance(list));
            }
            catch (Exception e)
            {
                _sys.createSysLog("办理保险业务", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "办理保险业务失败，系统错误");
                log.Error("得到保险业务详细信息出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 获取保险列表
        /// </summary>
        /// <returns></returns>
        public IList<CheckVeh> getFullInsurance(string year, string owner)
        {
            try
            {
                _sys.createSysLog("获取保险列表", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取保险列表成功");
                // Same shape as getFullOperation, but served by the insurance manager.
                return _InsuranceMagement.getFullInsurance(year, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取保险列表", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取保险列表失败，系统错误");
                log.Error("得到保险列表业务信息出错，错误信息：", e);
                return null;
            }

        }
        #endregion

        #region 增加车辆投保


        /// <summary>
        /// 获取需要投保的车辆详细
        /// </summary>
        /// <param name="year"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> getLossList(string year, string owner)
        {
            try
            {
                _sys.createSysLog("获取保险业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取保险业务详细信息成功");
                // Returns the vehicles for the given year and owner from the loss manager, or null
                // on error.
                return _VehLossManagement.getLossList(year, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取保险业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取保险业务详细信息失败，系统错误");
                log.Error("得到保险业务详细信息出错，错误信息：", e);
                return null;
            }
        }
        #endregion
        #region 查询办理业务详细信息
        /// <summary>
        /// 获取营运证业务详细信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<OperationResultModel> getVehDetail(string year, string month, string typename, string owner)
        {
            try
            {
                _sys.createSysLog("获取营运证业务详细信息", "营运证表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取营运证业务详细信息成功");
                // Calls the same manager method with the same arguments as getOperationDetail; the
                // two actions differ only in their log labels.
                return _OperationsManagement.getOperationVeheDetail(year, month, typename, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取营运证业务详细信息", "营运证表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取营运证业务详细信息成功");
                log.Error("得到营运证业务详细信息出错，错误信息：", e);
                return null;
            }

        }
        /// <summary>
        /// 获取保险业务详细信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<InsuranceResultModel> getInsuranceDetail(string year, string month, string typename, string owner)
        {
            try
            {
                _sys.createSysLog("获取车辆业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取车辆业务详细信息成功");
                // Insurance detail comes from _InsuranceMagement, not from the operations manager
                // used by the neighbouring detail actions.
                return _InsuranceMagement.getInsuranceVehDetail(year, month, typename, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取车辆业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取车辆业务详细信息失败，系统错误");
                log.Error("得到业务详细信息出错，错误信息：", e);
                return null;
            }
        }
        /// <summary>
        /// 获取投保详细信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<OperationResultModel> getOperationDetail(string year, string month, string typename, string owner)
        {
            try
            {
                _sys.createSysLog("获取操作车辆业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取操作车辆业务详细信息成功");
                // The same call as getVehDetail, logged under a vehicle-business label.
                return _OperationsManagement.getOperationVeheDetail(year, month, typename, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取操作车辆业务详细信息", "车辆业务表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "获取操作车辆业务详细信息成功");
                log.Error("得到业务详细信息出错，错误信息：", e);
                return null;
            }
        }
        #endregion
        #region  新车挂牌办理
        /// <summary>
        /// 增加新车办理信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public IHttpActionResult createNewVeh([FromBody]IList<Object> list)
        {
            try
            {
                // A null list returns 404 before anything is logged.
                if (list == null)
                {
                    return NotFound();
                }
                //登陆日志
                _sys.createSysLog("新增新车挂牌", "新车信息表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "新增新车挂牌成功");
                // The list is handed to _NewVehAdd.createNewVeh as received, and its result is
                // returned in a 200 response.
                return Ok(_NewVehAdd.createNewVeh(list));
            }
            catch (Exception e)
            {
                _sys.createSysLog("新增新车挂牌", "新车信息表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "新增新车挂牌失败，系统错误");
                log.Error("新增新车挂牌出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 更新办理信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IHttpActionResult updateNewVeh([FromBody]Veh_NewVeh model)
        {
            try
            {
                // A null model returns 404. Otherwise this calls the single-argument updateNewVeh
                // overload, which is distinct from the two-string overload used by
                // updateNewVehData.
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("更新新车办理流程", "新车信息表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "更新新车办理流程成功");
                return Ok(_NewVehAdd.updateNewVeh(model));
            }

            catch (Exception e)
            {
                _sys.createSysLog("更新新车办理流程", "新车信息表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "更新新车办理流程失败，系统错误");
                log.Error("更新新车办理流程出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 统过姓名查询信息
        /// </summary>
        /// <param name="name">姓名</param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Veh_NewVeh> getDataByName(string name, string owner)
        {
            try
            {
                _sys.createSysLog("通过姓名获取数据", "新车信息表", writeLog()[1].ToString(),
                       writeLog()[0].ToString(), "通过姓名获取数据成功");
                // Returns the matching new-vehicle rows for the name and owner, or null after
                // logging on error.
                return _NewVehAdd.getDataByName(name, owner);
            }

            catch (Exception e)
            {
                _sys.createSysLog("通过姓名获取数据", "新车信息表", writeLog()[1].ToString(),
                        writeLog()[0].ToString(), "通过姓名获取数据失败，系统错误");
                log.Error("更新新车办理流程出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 车辆办理完成进行车牌号更新
        /// </summary>
        /// <param name="vehNum">车牌号</param>
        /// <param name="id">办理id</param>
        /// <returns></returns>
        [HttpGet]
        public String updateNewVehData(string vehNum, string id)
        {
            try
            {

                // Not logged. On error, the exception's message becomes the returned string, so
                // the caller gets an ordinary response carrying that message.
                return _NewVehAdd.updateNewVeh(vehNum, id);
            }

            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 根据Id获取新车办理数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult getNewVehDataById(long id)
        {
            try
            {
                // Not logged, and any manager error returns null.
                return Ok(_NewVehAdd.getNewVehDataById(id));
            }

            catch (Exception)
            {
                return null;
            }
        }

        #endregion 


    }
}
