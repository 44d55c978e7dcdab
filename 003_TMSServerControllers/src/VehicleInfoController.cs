/*
 * Exposes HTTP endpoints for vehicle records: creating and updating base and operating info,
 * lookups by plate number and owner, deletion, notes, history queries, GPS and insurance history,
 * and a paged GPS query. Each action hands its work to one of the manager objects held in fields.
 * Most actions first write an audit entry through _sys, using the user name and client address
 * that writeLog reads from the "username" and "ipAdress" request headers. Most actions catch their
 * own exceptions: the error goes to the shared log4net logger, a failure audit entry is written,
 * and the caller gets null or a normal 200 result instead of an exception. GetCarGPSInfo alone
 * queries the data context directly and wraps a paged result in a JSON envelope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Server.WebAPI;
using TMS.Core.Server.Manage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TMS.Server.Controllers
{
    /** *
     *车辆接口
     ****/
    public class VehicleInfoController : ApiController
    {    
        /// <summary>
        /// Web API by default builds a new controller for each request, so these manager instances
        /// are created per call and are not shared between requests.
        /// </summary>
        VehicleInfoManage _VehicleInfoManage = new VehicleInfoManage();
        CheckVehManagement _CheckVehManagement = new CheckVehManagement();//处理检测信息类
        OperationsManagement _OperationsManagement = new OperationsManagement();
        GPSManagement _GPSManagement = new GPSManagement(); // 处理gps信息类
        InsuranceMagement _InsuranceMagement = new InsuranceMagement();
        SystemManagement _sys = new SystemManagement();     //记录日志。。
        /// <summary>
        /// Static, so one logger named after this controller type serves every instance and
        /// request.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns a two-item list: the client address at index 0 and the user name at index 1.
        /// Callers index it as writeLog()[1] then writeLog()[0], so the headers are read twice per
        /// audit entry. When a header is missing, the placeholder text set above is returned in its
        /// place, so callers can always index 0 and 1.
        /// </summary>
        public IList<string> writeLog()
        {
            IEnumerable<string> headerValues; IEnumerable<string> username;
            IList<string> logModel = new List<string>();
            string iip = "未能获取到客户端ip";
            string name = "获取用户信息失败";
            try
            {
                // TryGetValues leaves the out variable null when the header is absent, which is
                // why the null checks below come before First().
                Request.Headers.TryGetValues("ipAdress", out headerValues);//取出ip地址
                Request.Headers.TryGetValues("username", out username);//取出用户姓名
                //取出header集合的第一个值
                if (headerValues != null && headerValues.Count() > 0)
                {
                    iip = headerValues.First();
                }
                if (username != null && username.Count() > 0)
                {
                    name = username.First();
                }
            }
            catch (Exception e)
            {
                log.Error("writeLog调用异常",e);
            }
            // Added in this order even after an exception, so the list always has exactly two
            // entries.
            logModel.Add(iip);
            logModel.Add(name);
            return logModel;
        }
        #region 车辆基础信息控制器
        /// <summary>
        /// 保存车辆基础信息
        /// </summary>
        /// <param name="list">车辆基础信息实体类</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CreateVehicleInfo0([FromBody]IList<object> list)
        {
            try
            {
                // A returned "0" is turned into a 404; any other string is passed back to the
                // client in a 200 response and an audit entry is written.
                string str = _VehicleInfoManage.InsertVehicleBaseInfo(list);
                if (str == "0")
                {
                    return NotFound();
                }
                // The audit entry is written only after the insert has returned a non-"0" value.
                _sys.createSysLog("新增车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增车辆信息成功");
                return Ok(str);
            }
            catch (Exception e)
            {
                _sys.createSysLog("新增车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                // The catch still answers with 200, carrying the literal "011", so clients must
                // inspect the body rather than the status code.
                return Ok("011");
            }
        }

        /// <summary>
        /// 修改车辆基础信息
        /// </summary>
        /// <param name="list">车辆基础信息实体类</param>
        /// <returns></returns>
        public IHttpActionResult UpdateVehicleBaseInfo([FromBody]IList<object> list)
        {
            try
            {
                // Only a null body is rejected with 404; an empty list still goes on to the
                // manager.
                if (list == null)
                {
                    return NotFound();
                }
                // The success audit entry is written before the update runs. If the update then
                // throws, the catch also writes a failure entry, so both appear for that request.
                _sys.createSysLog("修改车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改车辆信息成功");
                var str = _VehicleInfoManage.UpdateVehicleBaseInfo(list);
                return Ok(str);
            }
            catch (Exception e)
            {
                _sys.createSysLog("修改车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return Ok("011");
            }
        }
        #endregion

        #region 车辆营运信息控制器
        /// <summary>
        /// 保存营运信息
        /// </summary>
        /// <param name="list">营运信息实体类</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CreatOperationInfo([FromBody]IList<object> list)
        {
            try
            {
                // Same "0" to 404 convention as CreateVehicleInfo0, applied to the operating-info
                // insert.
                string str = _VehicleInfoManage.InsertOperationInfo(list);
                if (str == "0")
                {
                    return NotFound();
                }
                _sys.createSysLog("新增操作信息", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增操作信息成功");
                return Ok(str);
            }
            catch (Exception e)
            {
                _sys.createSysLog("新增操作信息", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增操作信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                // Unlike the other write actions, the response body here is "011" followed by the
                // log text and the exception's string form.
                return Ok("011保存车辆基础信息出错，错误信息："+e);
            }
        }

        /// <summary>
        /// 修改营运信息
        /// </summary>
        /// <param name="list">营运信息实体类</param>
        /// <returns></returns>
        public IHttpActionResult UpdateOperationInfo([FromBody]IList<object> list)
        {
            try
            {
                // As in UpdateVehicleBaseInfo, the success entry below is recorded before the
                // manager call.
                if (list == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("修改操作信息", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改操作信息成功");
                var str = _VehicleInfoManage.UpdateOperationInfo(list);
                return Ok(str);
            }
            catch (Exception e)
            {
                _sys.createSysLog("修改操作信息", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改操作信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return Ok("011");
            }
        }
        #endregion

        /// <summary>
        /// 根据车牌和车辆所属查找车辆，支持分页，2016-11-7
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner,int pageSize,int pageIndex)
        {
            try
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息成功");
                // Web API picks this overload over the two-argument one when pageSize and
                // pageIndex are present among the request's parameters; the paging itself is done
                // by the manager.
                return _VehicleInfoManage.GetVehicleInfoByNum(num, owner, pageSize, pageIndex);
            }
            catch (Exception e)
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                // A null return from a Web API action that returns a collection gives the client
                // an empty or null body with status 200, not an error status.
                return null;
            }
        }

        /**
         * 查询客户车牌是否重复
         * **/

        [HttpGet]
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner)
        {
            try
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息成功");
                // Chosen when only num and owner are supplied. The manager's unpaged lookup is
                // used to check whether a plate already exists for that owner.
                return _VehicleInfoManage.GetVehicleInfoByNum(num, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return null;
            }
        }


        /**
        * 根据车牌查找车辆，用于车辆信息备注
        * **/

        [HttpGet]
        public IEnumerable<VehicleInfo> GetVehicleInfoAllByNum(string num, string owner)
        {
            try
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息成功");
                // Returns the manager's full set of records for the plate and owner, used when
                // adding notes to a vehicle.
                return _VehicleInfoManage.GetVehicleInfoAllByNum(num, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("根据车牌号来查询车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return null;
            }
        }

        /// <summary>
        /// This action writes no audit entry, only a log4net error on failure, and returns null in
        /// that case.
        /// </summary>
        [HttpGet]
        public VehicleInfo getVehById(string id)
        {
            try
            {
                return _VehicleInfoManage.getVehByid(id);
            }
            catch (Exception e)
            {               
                log.Error("按id查询车辆信息出错，错误信息：",e);
                return null;
            }
        }

        /// <summary>
        /// num is a string and id a long. If id cannot be bound from the request, Web API reports a
        /// binding error before this body runs.
        /// </summary>
        [HttpGet]
        public IList<object> GetVehicleByNum(string num, long id) {
            try
            {
                _sys.createSysLog("根据车牌号来查询车辆产权证信息，营运信息，驾驶证，保险信息，gps信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆产权证信息，营运信息，驾驶证，保险信息，gps信息成功");
                // The manager returns a mixed list of objects (property certificate, operating,
                // licence, insurance and GPS data, per the log text), so callers must know each
                // item's position and type.
                return _VehicleInfoManage.GetVehicleByNum(num, id);
            }
            catch (Exception e)
            {
                _sys.createSysLog("根据车牌号来查询车辆产权证信息，营运信息，驾驶证，保险信息，gps信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号来查询车辆产权证信息，营运信息，驾驶证，保险信息，gps信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return null;
            }
        }

        /**  
          * 删除
          * */
        [HttpGet]
        public string deleteVeh(string num, string Id, string owner) {
            try
            {
                // Only an empty string is rejected here; a null num is not equal to "" and so
                // still reaches DeleteVehicleInfo.
                if (num == "")
                {
                    return null;
                }
                // As with the updates, the success entry is logged before the delete is attempted.
                _sys.createSysLog("删除车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除车辆信息成功");
                return _VehicleInfoManage.DeleteVehicleInfo(num, Id, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("删除车辆信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除车辆信息失败，系统错误");
                log.Error("保存车辆基础信息出错，错误信息：",e);
                return null;
            }
        }

        /**
         *车辆信息备注
         * ***/
        [HttpPost]
        public IHttpActionResult MarkVehLoss(VehicleInfo vmodel)
        {
            // This action has no try/catch, so an exception from the audit call or from
            // MarkVehLoss reaches the Web API pipeline unhandled.
            if (vmodel == null)
            {
                return NotFound();
            }
            _sys.createSysLog("车辆信息备注", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "车辆信息备注成功");
            var str = _VehicleInfoManage.MarkVehLoss(vmodel);
            return Ok(str);
        }

        /*
         * 查询历史记录，，2016-10-26 修改
         * */
        [HttpGet]
        public IList<object> GetHistory(string num, string year)
        {
            try
            {
                // year is forwarded as a string; any parsing or validation happens in the manager.
                _sys.createSysLog("查询历史记录", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询历史记录成功");
                return _VehicleInfoManage.GetHistory(num, year);
            }
            catch (Exception e)
            {
                _sys.createSysLog("查询历史信息", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询历史信息失败，系统错误");
                log.Error("查询历史纪录时出错，错误信息：",e);
                return null;
            }
        }

        /*获取选择车辆历史检测结果*/
        [HttpGet]
        public IList<CheckResultModel> getCheckVehHistory(string num, string owner) {
            try
            {
                // Same rule as deleteVeh: "" returns null before any audit entry is written, while
                // null num is passed on to the checking manager.
                if (num == "")
                {
                    return null;
                }
                _sys.createSysLog("获取选择的车辆历史记录", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取选择的车辆历史记录成功");
                return _CheckVehManagement.getCheckVehHistory(num, owner);
            }
            catch (Exception e)
            {
                _sys.createSysLog("获取选择的车辆历史记录", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取选择的车辆历史记录失败，系统错误");
                log.Error("查询历史纪录时出错，错误信息：",e);
                return null;
            }
        }

        [HttpGet]
        public IEnumerable<Veh_OperationProfessional> GetOperation(string id, string owner) {
            try
            {
               _sys.createSysLog("获取营运证历史记录", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录成功");
                // The manager is called with owner first and then id, the reverse of this action's
                // parameter order.
                return _OperationsManagement.getOperationHistory(owner,id);
            }
            catch (Exception)
            {
               _sys.createSysLog("获取营运证历史记录", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录失败，系统错误");
                // The caught exception is not passed to log.Error here, so only the message is
                // recorded.
                log.Error("获取营运证历史记录失败！");
                return null;
            }
        }

        [HttpGet]
        public IEnumerable<GPSPrefessional> GetGPS(string id, string owner) {
            try{
               _sys.createSysLog("获取GPS历史记录", "GPS信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录成功");
                // GPS history by id goes through _OperationsManagement, not _GPSManagement, again
                // with owner passed before id.
                return _OperationsManagement.getGPSHistory(owner, id);
            }
            catch (Exception){
               _sys.createSysLog("获取营运证历史记录", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录失败，系统错误");
                log.Error("获取营运证历史记录失败！");
               return null;
            }
        }

        [HttpGet]
        public IEnumerable<Veh_IPrefessional> GetInsurance(string id, string owner) {
            try
            {
                _sys.createSysLog("获取保险信息历史记录", "G保险信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录成功");
                // Insurance history also comes from _OperationsManagement; the _InsuranceMagement
                // field is not used by any action here.
                return _OperationsManagement.getInsuranceHistory(owner, id);
            }
            catch (Exception)
            {
                _sys.createSysLog("获取营运证历史记录", "营运信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取营运证历史记录失败，系统错误");
                log.Error("获取营运证历史记录失败！");
                return null;
            }
        }
        
        /*根据车辆车牌，年份，车所属企业获取该车的gps列表*/
        public IEnumerable<object> GetGPSHistory(string num, string start, string end, string owner)
        {
            try
            {
                _sys.createSysLog("获取GPS历史记录", "GPS信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取GPS历史记录成功");
                // start and end are passed through as strings to the GPS manager, which defines
                // their format and range.
                return _GPSManagement.getGPSHistory(num, start, end, owner);
            }
            catch (Exception) {
                _sys.createSysLog("获取GPS历史记录", "GPS信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取GPS历史记录失败，系统错误");
                log.Error("获取gps历史记录失败！");
                return null;
            }
        }

        /*查出全部车辆的最新的gps记录-16-11-05*/
        public IEnumerable<GPSPrefessional> GetGPSList(string owner, int year)
        {
            try
            {
                _sys.createSysLog("获取GPSlist", "GPS信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取GPSlist成功");
                // Unlike the actions above, this one logs the exception object itself rather than
                // a message.
                return _GPSManagement.getGPSList(owner, year);
            }
            catch (Exception e) {
                _sys.createSysLog("获取GPSlist", "GPS信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取GPSlist失败，系统错误");
                log.Error(e);
                return null;
            }
        }

        /*获取车辆产权证信息*/
        public Veh_PropertyLicense GetPLByNum(string num, string owner)
        {
            try
            {
                _sys.createSysLog("获取产权证", "产权证信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取产权证成功");
                return _VehicleInfoManage.GetPLByNum(num, owner);
            }
            catch (Exception e) {
                _sys.createSysLog("获取产权证", "产权证信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取产权证失败，系统错误");
                log.Error("得到产权证运行错误，错误信息："+e);
                return null;
            }
        }

        /*获取车辆列表信息*/
        [HttpPost]
        public System.Web.Http.IHttpActionResult GetVehicleInfoSelColumns(List<string> vmodel)
        {
           // No try/catch and no null check: the list of column names is handed straight to the
           // manager, and its result is returned in a 200 response.
           _sys.createSysLog("获取车辆信息列", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆信息成功");
           return Ok(_VehicleInfoManage.GetVehicleInfoSelColumns(vmodel));
        }

        /**
        * @category 获取GPS信息，20161109
        * @param companyId 公司编号
        * @param carNum 车牌号
        * @param pageIndex 页码
        * @param pageSize 页大小
        * @returns {JsonResult是一个json格式的值}
        */
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetCarGPSInfo(string companyId, string carNum, int pageIndex, int pageSize)
        {
            // Failures here return a failure JSON result from JsonResultHelper rather than null,
            // and no audit entry is written on either path.
            try
            {
                //不分页的，由于数据量的问题，必须分页
                Entities bs = new Entities();
                // Joins each car to its last GPS row by CarID and to its organisation by OrgID,
                // filtered by company id and exact plate number. The (int?) cast gives both join
                // keys the same nullable type, which the query syntax requires.
                IQueryable<CarGPSModel> CarGPSModels = from o in bs.IData_XCI_CarInfo
                                                       join m in bs.IData_XCI_CarLastGps on o.CarID equals m.CarID
                                                       join g in bs.IData_XCI_OrgInfo on o.OrgID equals (int?)g.OrgId
                                                       where g.TMS_CompanyId == companyId && o.PlateNo == carNum
                                                       select new CarGPSModel()
                                                       {
                                                           CarID = o.CarID,
                                                           PlateNo = o.PlateNo,
                                                           CarStatus = o.CarStatus,
                                                           CarType = o.CarType,
                                                           OwnerIDCard = o.OwnerIDCard,
                                                           GpsTime = m.GpsTime,
                                                           Longitude = m.Longitude,
                                                           Latitude = m.Latitude,
                                                           Height = m.Height,
                                                           Speed = m.Speed,
                                                           Direction = m.Direction,
                                                           Kilometer = m.Kilometer,
                                                           OilLiter = m.OilLiter,
                                                           DrivingSpeed = m.DrivingSpeed,
                                                           AccOpen = m.AccOpen,
                                                           MapAddress = m.MapAddress,
                                                           StatusText = m.StatusText,
                                                           AlarmText = m.AlarmText,
                                                           IsOnline = m.IsOnline,
                                                           OrgName = m.OrgName,
                                                           DirectionText = m.DirectionText
                                                       };
                // total stays 0 only if the branch below is skipped.
                int total = 0;
                //判断车辆是否为空
                if (CarGPSModels != null)
                {
                    // Count runs against the filtered query before paging, so Total is the number
                    // of all matches, not just those on the page returned.
                    total = CarGPSModels.Count();
                    // Sorting by CarID gives Skip a stable order. Pages are 1-based: pageIndex 3
                    // with pageSize 20 skips 40 rows and takes the next 20.
                    CarGPSModels = CarGPSModels.OrderBy(o => o.CarID).Skip((pageIndex - 1) * pageSize).Take(pageSize);
                }

                // The paged query runs here. The list is serialised and parsed back into a JArray
                // so it can be added as a token to the JObject below.
                JArray gpsList = JArray.Parse(JsonConvert.SerializeObject(CarGPSModels.ToList()));
                JObject gpsListJson = new JObject();
                gpsListJson.Add("Total", total);
                gpsListJson.Add("DataList", gpsList);

                // The data is shaped as {"Total": n, "DataList": [...]} and wrapped in the
                // helper's success envelope along with the message.
                return Json(JsonResultHelper.GetSuccessResult("获取车辆信息和GPS信息成功！", gpsListJson));

            }
            catch (Exception e)
            {
                log.Error("获取车辆信息和GPS信息异常", e);
                // Only the message reaches the client; the exception detail stays in the log.
                return Json(JsonResultHelper.GetFailureResult("获取车辆信息和GPS信息异常！"));
            }
        }
    }
}
