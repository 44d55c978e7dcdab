/*
 * Stores and reads vehicle records and the certificate rows tied to them (property licence,
 * driving licence, operating licence, insurance, GPS, secondary maintenance) through one Entity
 * Framework context per instance. Insert and update methods take a list of JSON strings in which
 * each position fixes the entity type it becomes; they deserialize it, add or mark entities
 * modified, and save. InsertVehicleBaseInfo writes the new vehicle key into the static id, and
 * InsertOperationInfo reads it, so the two must run in that order. Reads filter by owner and by
 * Status above IsInvalid, and deletion sets Status to IsInvalid instead of removing rows. The
 * advanced search builds LINQ expressions from text conditions, and the roadside lookups flatten a
 * vehicle and its licence into VehServerModel.
 */
using System.Reflection;
using System.Data.Entity;
using TMS.Core.DataService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TMS.Core.Model;
using TMS.Core.Utility;
using System.Text.RegularExpressions;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// Several query methods return deferred IEnumerable results bound to this instance's context,
    /// so the instance must stay alive until callers have enumerated them.
    /// </summary>
    public class VehicleInfoManage
    {
        /// <summary>
        /// Every method shares this context, so entities loaded or added by one call stay tracked
        /// and are saved again by any later SaveChanges on the same instance.
        /// </summary>
        private Entities db = new Entities();
        /// <summary>
        /// Only the advanced search writes to this logger; the other methods rethrow or return
        /// without logging.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static, so one value is shared by every instance. It holds the key of the vehicle last
        /// inserted by InsertVehicleBaseInfo and is 0 until the first insert.
        /// </summary>
        public static long id;
        #region 确认车辆是否已经存在
        /// <summary>
        /// Matches by comparing the key's string form with the argument and does not filter on
        /// Status, so invalidated vehicles are returned as well. Gives null when nothing matches
        /// and throws if more than one row matches.
        /// </summary>
        public VehicleInfo getVehByid(string id)
        {
             try
             {
                 VehicleInfo currentUser = db.VehicleInfo.SingleOrDefault(m => m.Id.ToString() == id);
                 return currentUser;
             }
             catch (Exception ex)
             {
                 // The bare throw rethrows the exception with its original stack trace; nothing is
                 // logged or translated here.
                 throw;
             }
        }
        #endregion

        #region 手动入驻添加
        /// <summary>
        /// Expects list[0] to be VehicleInfo JSON and list[1] property licence JSON. Returns "0"
        /// for a null list, "012" for a duplicate plate, and otherwise the new vehicle key as a
        /// string.
        /// </summary>
        public String InsertVehicleBaseInfo(IList<Object> list)
        {
            try
            {
                if (list == null)
                {
                    return "0";
                }
                VehicleInfo EVmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(list[0].ToString());//车辆基本信息
                // The duplicate check covers only live rows of the same plate and owner, so a
                // plate whose vehicle was soft-deleted can be added again. If two live rows
                // already match, SingleOrDefault throws instead of returning "012".
                VehicleInfo Evm = db.VehicleInfo.SingleOrDefault(m => m.VehicleNumber == EVmodel.VehicleNumber && m.Owner == EVmodel.Owner && m.Status > (int)StatusEnum.IsInvalid);
                if (Evm != null)
                    return "012";//此车牌号已存在

                Veh_PropertyLicense PLmodel = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(list[1].ToString());//行驶证信息

                // Both entities are added before the first save, so the licence row is inserted
                // with whatever VehicleId its JSON held and is linked only by the second save.
                db.Veh_PropertyLicense.Add(PLmodel);

                db.VehicleInfo.Add(EVmodel);
                // This save makes the database assign EVmodel.Id, which the lines below need.
                db.SaveChanges();

                
                // Publishing the key through the static field is what lets a following
                // InsertOperationInfo call attach its rows to this vehicle.
                id = EVmodel.Id;

                // PLmodel is still tracked after the first save, so changing its VehicleId and
                // saving again produces an update of that row.
                PLmodel.VehicleId = EVmodel.Id;

                db.SaveChanges();
                return id.ToString();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改车辆基本信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public String UpdateVehicleBaseInfo(IList<Object> list)
        {
            try
            {
                IList<Object> modelList = list;
                VehicleInfo EVmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(modelList[0].ToString());//车辆基本信息
                Veh_PropertyLicense PLmodel = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(modelList[1].ToString());//行驶证信息

                // Add attaches the deserialized objects, and setting the state to Modified then
                // makes SaveChanges issue an UPDATE of every mapped column keyed by EVmodel.Id.
                // The JSON must therefore carry the existing key and every column, because missing
                // properties are written as their defaults.
                db.VehicleInfo.Add(EVmodel);
                db.Veh_PropertyLicense.Add(PLmodel);

                db.Entry(EVmodel).State = System.Data.Entity.EntityState.Modified;
                // A licence with a positive Id updates its existing row. With Id 0 it stays Added
                // and is inserted linked to the vehicle; for example PLmodel.Id 0 and EVmodel.Id
                // 42 insert a new licence with VehicleId 42.
                if (PLmodel.Id > 0)
                    db.Entry(PLmodel).State = System.Data.Entity.EntityState.Modified;
                else
                    PLmodel.VehicleId = EVmodel.Id;
                db.SaveChanges();
                return "010";
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region 手动入驻车辆运营信息添加
        /// <summary>
        /// 手动入驻车辆运营信息添加
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public String InsertOperationInfo(IList<Object> list)
        {
            try
            {
                // The list must hold five JSON strings, in order: driving licence, operating
                // licence, insurance, GPS and secondary maintenance. A shorter list throws
                // ArgumentOutOfRangeException, which is rethrown.
                if (list == null)
                {
                    return "0";
                }
                Veh_DrivingLicense DLmodel = JsonUtils.DeserializeJsonToObject<Veh_DrivingLicense>(list[0].ToString());//驾驶证信息
                Veh_OperatLicense OLmodel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());//运营证信息
                Veh_Insurance Imodel = JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[2].ToString());//保险信息
                Veh_GPSInFo GIModel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[3].ToString());//GPS信息
                Veh_SecMaintain Smm = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());//二级维护信息
                // Every new row takes the static id, so the rows belong to the right vehicle only
                // if InsertVehicleBaseInfo ran just before. Otherwise id is 0 or the key of
                // whichever vehicle was inserted last.
                DLmodel.VehicleId = id;
                OLmodel.VehicleId = id;
                Imodel.VehicleId = id;
                GIModel.VehicleId = id;
                Smm.VehicleId = id;
                //计算2，3，4级保养日期
                Veh_SecMaintain Smm2 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());//二级维护信息
                // The same JSON is deserialized into separate objects so that each copy is tracked
                // as its own entity and inserted as its own row.
                Veh_SecMaintain Smm3 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());//二级维护信息
                Veh_SecMaintain Smm4 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());//二级维护信息
                // The three copies shift both dates by 90, 180 and 270 days. A maintenance date at
                // day 0 therefore yields rows at day 0, 90, 180 and 270, and a null date stays
                // null in every copy.
                if (Smm2.MaintainDate != null)
                {
                    Smm2.MaintainDate = Smm2.MaintainDate.Value.AddDays(90);
                }
                if (Smm2.NextMaintainDate != null)
                {
                    Smm2.NextMaintainDate = Smm2.NextMaintainDate.Value.AddDays(90);
                }
                Smm2.VehicleId = id;

                if (Smm3.MaintainDate != null)
                {
                    Smm3.MaintainDate = Smm3.MaintainDate.Value.AddDays(180);
                }
                if (Smm3.NextMaintainDate != null)
                {
                    Smm3.NextMaintainDate = Smm3.NextMaintainDate.Value.AddDays(180);
                }
                Smm3.VehicleId = id;

                if (Smm4.MaintainDate != null)
                {
                    Smm4.MaintainDate = Smm4.MaintainDate.Value.AddDays(270);
                }
                if (Smm4.NextMaintainDate != null)
                {
                    Smm4.NextMaintainDate = Smm4.NextMaintainDate.Value.AddDays(270);
                }
                Smm4.VehicleId = id;

                // All eight rows are added before a single SaveChanges, which inserts them in one
                // transaction, so either all of them are written or none.
                db.Veh_DrivingLicense.Add(DLmodel);
                db.Veh_OperatLicense.Add(OLmodel);
                db.Veh_Insurance.Add(Imodel);
                db.Veh_GPSInFo.Add(GIModel);
                db.Veh_SecMaintain.Add(Smm);
                db.Veh_SecMaintain.Add(Smm2);
                db.Veh_SecMaintain.Add(Smm3);
                db.Veh_SecMaintain.Add(Smm4);
                db.SaveChanges();
                return "010";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the first four positions of the InsertOperationInfo layout, with no maintenance
        /// row. Each entity with a positive Id is updated in place. An entity with Id 0 is inserted
        /// using the VehicleId from its JSON, not the static id.
        /// </summary>
        public String UpdateOperationInfo(IList<Object> list)
        {
            try
            {
                Veh_DrivingLicense DLmodel = JsonUtils.DeserializeJsonToObject<Veh_DrivingLicense>(list[0].ToString());//驾驶证信息
                Veh_OperatLicense OLmodel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());//运营证信息
                Veh_Insurance Imodel = JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[2].ToString());//保险信息
                Veh_GPSInFo GIModel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[3].ToString());//GPS信息

                db.Veh_DrivingLicense.Add(DLmodel);
                db.Veh_OperatLicense.Add(OLmodel);
                db.Veh_Insurance.Add(Imodel);
                db.Veh_GPSInFo.Add(GIModel);

                if (DLmodel.Id > 0)
                    db.Entry(DLmodel).State = System.Data.Entity.EntityState.Modified;
                if (OLmodel.Id > 0)
                    db.Entry(OLmodel).State = System.Data.Entity.EntityState.Modified;
                if (Imodel.Id > 0)
                    db.Entry(Imodel).State = System.Data.Entity.EntityState.Modified;
                if (GIModel.Id > 0)
                    db.Entry(GIModel).State = System.Data.Entity.EntityState.Modified;

                db.SaveChanges();
                return "010";
            }
            catch (Exception ex)
            {
                // Any failure yields null instead of an exception, so callers must treat null as
                // failure; "010" is returned only after a successful save.
                return null;
            }
        }
        #endregion

        #region 根据牌照号/车主获取车辆基本信息
        /// <summary>
        /// 根据牌照号获取车辆基本信息
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner, int pageSize, int pageIndex)
        {
            // Paging applies only when num is empty. A search by plate or name returns every match
            // regardless of pageSize and pageIndex.
            try
            {
                IEnumerable<VehicleInfo> vehicleInfo;
                if (string.IsNullOrEmpty(num))
                {
                    vehicleInfo = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid
                        && m.LossMark == false);
                    // pageIndex counts from 1, so page 3 with size 10 skips 20 rows and takes 10.
                    // Because vehicleInfo is typed IEnumerable, Skip and Take run in memory after
                    // all matching rows are read. For pageIndex 0 the skip count is negative,
                    // which Enumerable.Skip treats as zero.
                    int first = pageSize * (pageIndex - 1);
                    vehicleInfo = vehicleInfo.Skip(first).Take(pageSize);
                }
                else
                {
                    vehicleInfo = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid
                        && m.LossMark == false);
                }
                // The query is deferred and hits the database only when the caller enumerates it.
                return vehicleInfo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// 根据牌照号获取车辆基本信息
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner)
        {
            // Has the same filters as the paged overload: the live vehicles of the owner not
            // marked lost, optionally matched by plate or name substring.
            try
            {
                IEnumerable<VehicleInfo> vehicleInfo;
                if (string.IsNullOrEmpty(num))
                {
                    vehicleInfo = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid
                        && m.LossMark == false);
                }
                else
                {
                    vehicleInfo = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid
                        && m.LossMark == false);
                }
                return vehicleInfo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// 根据牌照号获取车辆基本信息
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> GetVehicleInfoAllByNum(string num, string owner)
        {
            // Unlike GetVehicleInfoByNum, this method does not filter on LossMark, so vehicles
            // marked lost are included.
            try
            {
                IEnumerable<VehicleInfo> vehicleInfo;
                if (string.IsNullOrEmpty(num))
                {
                    vehicleInfo = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                }
                else
                {
                    vehicleInfo = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                }
                return vehicleInfo;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region 根据VID查找车辆相关证件信息
        /// <summary>
        /// 根据车辆ID获取车辆的行驶证、驾驶证、运营证、保险、GPS信息
        /// </summary>
        /// <param name="num"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<Object> GetVehicleByNum(string num,long id)
        {
            try
            {
                IList<Object> list = new List<Object>();
                IEnumerable<Veh_PropertyLicense> vehPropertyLicense = db.Veh_PropertyLicense.Where(m => m.VehicleId == id && m.Status > (int)StatusEnum.IsInvalid);
                Veh_PropertyLicense vehVehPropertyLicense= null;
                if (vehPropertyLicense != null && vehPropertyLicense.Count() > 0)
                {
                    vehVehPropertyLicense = vehPropertyLicense.First();
                }

                IEnumerable<Veh_DrivingLicense> vehDrivingLicense = db.Veh_DrivingLicense.Where(m => m.VehicleId == id && m.Status > (int)StatusEnum.IsInvalid);
                IEnumerable<Veh_OperatLicense> vehOperatLicense = db.Veh_OperatLicense.Where(m => m.VehicleId == id && m.Status > (int)StatusEnum.IsInvalid);
                IEnumerable<Veh_GPSInFo> vehgPSInfo = db.Veh_GPSInFo.Where(m => m.VehicleId == id && m.Status > (int)StatusEnum.IsInvalid);
                IEnumerable<Veh_Insurance> vehInsurance = db.Veh_Insurance.Where(m => m.VehicleId == id && m.Status > (int)StatusEnum.IsInvalid);

                // Callers read the result by position: 0 property licence, 1 driving licence, 2
                // operating licence, 3 GPS, 4 insurance. Each entry is an unexecuted query for the
                // live rows of vehicle id, so it runs on enumeration.
                list.Add(vehPropertyLicense);
                list.Add(vehDrivingLicense);
                list.Add(vehOperatLicense);
                list.Add(vehgPSInfo);
                list.Add(vehInsurance);
                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 车辆年检历史
        /// </summary>
        /// <param name="num"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public IList<Object> GetHistory(string num,string year)
        {
            try
            {
                IList<Object> list = new List<Object>();
                // Property licences are matched by plate only, with no year or Status filter, so
                // invalidated rows are included.
                IEnumerable<Veh_PropertyLicense> vehPropertyLicense = db.Veh_PropertyLicense.Where(m => m.VehicleNumber == num);

                // The other four types are restricted to the requested year through their own
                // end-date column: ValidityDate, VaildDateEnd, EndDate and TFIEndDate. Rows with a
                // null date are excluded, and the year is compared as a string, for example
                // "2021".
                IEnumerable<Veh_DrivingLicense> vehDriving = db.Veh_DrivingLicense.Where(m => m.VehicleNumber == num
                    && (m.ValidityDate != null ? m.ValidityDate.Value.Year.ToString() == year : false));
                IEnumerable<Veh_OperatLicense> vehOperate = db.Veh_OperatLicense.Where(m => m.VehicleNumber == num
                    && (m.VaildDateEnd != null ? m.VaildDateEnd.Value.Year.ToString() == year : false));
                IEnumerable<Veh_GPSInFo> vehGps = db.Veh_GPSInFo.Where(m => m.VehicleNumber == num
                    && (m.EndDate != null ? m.EndDate.Value.Year.ToString() == year : false));
                IEnumerable<Veh_Insurance> vehInsurance = db.Veh_Insurance.Where(m => m.VehicleNumber == num
                    && (m.TFIEndDate != null ? m.TFIEndDate.Value.Year.ToString() == year : false));

                list.Add(vehPropertyLicense);
                list.Add(vehDriving);
                list.Add(vehOperate);
                list.Add(vehGps);
                list.Add(vehInsurance);

                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region 删除 车辆信息
        /// <summary>
        /// 删除 车辆信息/驾驶证/从业资格证/数字行驶证/GPS/呼叫器
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public String DeleteVehicleInfo(string num,string Id,string owner)
        {
            try
            {
                // If Id is not numeric, TryParse leaves vid at 0, no vehicle matches, nothing is
                // invalidated, and num is still returned.
                long vid=0;
                long.TryParse(Id, out vid);
                // Only a live vehicle owned by the caller can be deleted, so a key belonging to
                // another owner matches nothing.
                VehicleInfo vModel = db.VehicleInfo.FirstOrDefault(m => m.Id == vid  && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                Veh_PropertyLicense propertyLicense = null;
                Veh_OperationProfessional operationProfessional = null;
                Veh_DrivingLicense drivingLicense = null;
                Veh_GPSInFo gPSInfo = null;
                Veh_Insurance insurance = null;
                if (vModel != null)
                {
                    // FirstOrDefault picks one live row of each child type, so if a vehicle has
                    // several live rows of a type, only one of them is invalidated.
                    propertyLicense = db.Veh_PropertyLicense.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                    operationProfessional = db.Veh_OperationProfessional.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                    drivingLicense = db.Veh_DrivingLicense.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                    gPSInfo = db.Veh_GPSInFo.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);
                    insurance = db.Veh_Insurance.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid);

                    // This is a soft delete. The row stays, and readers that filter on Status
                    // above IsInvalid stop seeing it.
                    vModel.Status = (int)StatusEnum.IsInvalid;
                    vModel.UpdatedDate = DateTime.Now;
                    vModel.UpdatedBy = owner;
                }
                if (propertyLicense != null)
                {
                    propertyLicense.Status = (int)StatusEnum.IsInvalid;
                    propertyLicense.UpdatedBy = owner;
                    propertyLicense.UpdatedDate = DateTime.Now;
                }
                if (operationProfessional != null)
                {
                    operationProfessional.Status = (int)StatusEnum.IsInvalid;
                    operationProfessional.UpdatedBy = owner;
                    operationProfessional.UpdatedDate = DateTime.Now;
                }
                if (drivingLicense != null)
                {
                    drivingLicense.Status = (int)StatusEnum.IsInvalid;
                    drivingLicense.UpdatedDate = DateTime.Now;
                    drivingLicense.UpdatedBy = owner;
                }
                if (gPSInfo != null)
                {
                    gPSInfo.Status = (int)StatusEnum.IsInvalid;
                    gPSInfo.UpdatedBy = owner;
                    gPSInfo.UpdatedDate = DateTime.Now;
                }
                if (insurance != null)
                {
                    insurance.Status = (int)StatusEnum.IsInvalid;
                    insurance.UpdatedBy = owner;
                    insurance.UpdatedDate = DateTime.Now;
                }
                db.SaveChanges();
                // One SaveChanges writes the vehicle and all child updates together. The plate
                // number passed in is returned whether or not anything was found.
                return num;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region 挂失车辆
        /// <summary>
        /// Loads the stored vehicle by vmodel.Id and copies only LossDate, LossMark and LossReason
        /// onto it, ignoring every other field of vmodel. Returns "013" when no row has that key,
        /// with no owner or Status check.
        /// </summary>
        public string MarkVehLoss(VehicleInfo vmodel)
        {
            string result;
            try
            {
                VehicleInfo VehicleModel = db.VehicleInfo.SingleOrDefault(m => m.Id == vmodel.Id);

                if (VehicleModel == null)
                {
                    result = "013";
                }
                else
                {
                    VehicleModel.LossDate = vmodel.LossDate;
                    VehicleModel.LossMark = vmodel.LossMark;
                    VehicleModel.LossReason = vmodel.LossReason;

                    db.SaveChanges();
                    result = "010";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return result;
        }
        #endregion

        #region 查询车辆信息
        /// <summary>
        /// Neither lookup filters on Status. SingleOrDefault throws if the owner has two licence
        /// rows for the plate, invalidated ones included.
        /// </summary>
        public Veh_PropertyLicense GetPLByNum(string num, string owner)
        {
            try
            {
                Veh_PropertyLicense veh_PropertyLicenses = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleNumber == num && m.Owner == owner);
                //获取车辆信息
                VehicleInfo parentData = db.VehicleInfo.FirstOrDefault(is1 => is1.VehicleNumber== num && is1.Owner==owner);
                // The vehicle's type is written onto the returned licence only when both rows
                // exist. Otherwise the licence, or null, is returned as it is.
                if (veh_PropertyLicenses != null && parentData != null)
                {
                    veh_PropertyLicenses.VehicleType = parentData.VehicleType;
                }
                return veh_PropertyLicenses;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region 车辆信息高级搜索
        /// <summary>
        /// Each condition has the form "Property_kind|value", and the resulting filters are
        /// combined with AND by chaining Where. For example "VehicleNumber_str1|A12" keeps rows
        /// whose VehicleNumber contains "A12", and a condition with an empty value is skipped.
        /// </summary>
        public List<vehicleSelColumns> GetVehicleInfoSelColumns(List<string> queryConditions)
        {
            try
            {
                var predicate = PredicateExtensionses.True<vehicleSelColumns>();
                // One parameter serves every lambda built inline below; GetExpression creates its
                // own.
                ParameterExpression param = Expression.Parameter(typeof(vehicleSelColumns), "type");

                IQueryable<vehicleSelColumns> cars = db.vehicleSelColumns.Where(predicate);
                foreach (var item in queryConditions)
                {                   
                    // A condition lacking '|' or '_' fails on the index and ends in the catch, so
                    // the whole search returns null.
                    string[] inputNames = item.Split('|');
                    string[] names = inputNames[0].Split('_');
                    // "str1" means substring match; "str2" means string equality; "int32", "int64"
                    // and "decimal" mean equality with the value converted to that type; "date"
                    // means a range bound. Any other kind is ignored.
                    if (names[1] == "str1")// 模糊查询
                    {
                        if (inputNames[1] != "")
                        {
                            var expression = GetExpression<vehicleSelColumns>(names[0], inputNames[1]);
                            cars = cars.Where(expression);
                        }
                    }else if (names[1] == "str2")// 精确查询
                    {
                        if (inputNames[1] != "")
                        {
                            BinaryExpression equal = Expression.Equal(Expression.Property(param, names[0]),
                                   Expression.Constant(inputNames[1]));
                            cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                        }
                    }
                    else if (names[1] == "int32")// 精确查询
                    {
                        if (inputNames[1] != "")
                        {
                            // The constant is typed int? so that Equal can compare it with a
                            // nullable int property. A value that does not convert throws
                            // FormatException, which the catch turns into a null result.
                            BinaryExpression equal = Expression.Equal(Expression.Property(param, names[0]),
                                   Expression.Constant(Convert.ToInt32(inputNames[1]),typeof(int?)));
                            cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                        }
                    }
                    else if (names[1] == "int64")// 精确查询
                    {
                        if (inputNames[1] != "")
                        {
                            BinaryExpression equal = Expression.Equal(Expression.Property(param, names[0]),
                                   Expression.Constant(Convert.ToInt64(inputNames[1]),typeof(long?)));
                            cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                        }
                    }
                    else if (names[1] == "decimal")// 精确查询
                    {
                        if (inputNames[1] != "")
                        {
                            BinaryExpression equal = Expression.Equal(Expression.Property(param, names[0]),
                                   Expression.Constant(Convert.ToDecimal(inputNames[1]),typeof(decimal?)));
                            cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                        }
                    }
                    else if (names[1] == "date")
                    {
                        // Names with the suffix "1Start" or "1End" have the suffix removed and
                        // bound that same column: "X1Start_date|d" keeps X >= d, and
                        // "X1End_date|d" keeps X < d, with the end bound exclusive.
                        if (names[0].Contains("1Start"))
                        {
                            if (inputNames[1] != "")
                            {
                                BinaryExpression equal = Expression.GreaterThanOrEqual(Expression.Property(param, names[0].Replace("1Start", "")),
                                   Expression.Constant(Convert.ToDateTime(inputNames[1]),typeof(DateTime?)));
                                cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                            }
                        }
                        else if (names[0].Contains("1End"))
                        {
                            if (inputNames[1] != "")
                            {
                                BinaryExpression equal = Expression.LessThan(Expression.Property(param, names[0].Replace("1End", "")),
                                   Expression.Constant(Convert.ToDateTime(inputNames[1]), typeof(DateTime?)));
                                cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                            }
                        }
                        else
                        {
                            // For other date names, a lower-case "start" is replaced with "end",
                            // and that end column is compared. "validstart_date|d" therefore keeps
                            // rows whose validend >= d, which selects periods still running on or
                            // after d.
                            if (names[0].ToLower().Contains("start"))
                            {
                                if (inputNames[1] != "")
                                {
                                    BinaryExpression equal = Expression.GreaterThanOrEqual(Expression.Property(param, names[0].Replace("start", "end")),
                                   Expression.Constant(Convert.ToDateTime(inputNames[1]),typeof(DateTime?)));
                                    cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                                }
                            }
                            else if (names[0].ToLower().Contains("end"))
                            {
                                if (inputNames[1] != "")
                                {
                                    // An "end" name bounds its own column: "validend_date|d" keeps
                                    // rows whose validend < d.
                                    BinaryExpression equal = Expression.LessThan(Expression.Property(param, names[0]),
                                   Expression.Constant(Convert.ToDateTime(inputNames[1]),typeof(DateTime?)));
                                    cars = cars.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(equal, param));
                                }
                            }
                        }
                    }
                }//end foreach    
                // The composed query runs only here, as one SQL statement.
                List<vehicleSelColumns> vehicles = cars.ToList();
                return vehicles;
            }
            catch (Exception ex)
            {
                // Every failure is logged and turned into null, so callers must check for null
                // rather than expect an empty list.
                log.Error("条件查询异常",ex);
                return null;
            }
        }

        /// <summary>
        /// 获取格式化LAMBDA表达式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private static Expression<Func<T, bool>> GetExpression<T>(string propertyName, string propertyValue)
        {
            // Builds the lambda type => type.Property.Contains(value). The property must be a
            // string or Expression.Call throws, and Entity Framework translates Contains into a
            // LIKE substring match.
            var parameter = Expression.Parameter(typeof(T), "type");
            var property = Expression.Property(parameter, propertyName);
            var contains = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            var someValue = Expression.Constant(propertyValue, typeof(string));
            var containsMethodExp = Expression.Call(property, contains, someValue);
            return Expression.Lambda<Func<T, bool>>(containsMethodExp, parameter);
        }
        #endregion

        #region 不停车获取信息
        /// <summary>
        /// Takes the first vehicle with the plate regardless of owner or Status, and returns null
        /// when none exists. Licence fields are filled only when a licence row is linked to it;
        /// otherwise they keep their defaults.
        /// </summary>
        public VehServerModel getDataByVehNum(string num)
        {
            try
            {
                VehServerModel model;
                VehicleInfo veh = db.VehicleInfo.FirstOrDefault(m => m.VehicleNumber == num);
                if (veh != null)
                {
                    model = new VehServerModel();
                    Veh_PropertyLicense pl = db.Veh_PropertyLicense.FirstOrDefault(m => m.VehicleId == veh.Id);

                    getVehInfo(model, veh);
                    if (pl != null)
                    {
                        getPlInfo(model, pl);
                    }
                    return model;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Only Status equal to IsValid is accepted, which is stricter than the above-IsInvalid
        /// test used elsewhere. vehicleNum narrows by plate substring, and others by a substring in
        /// Phone, Tel or Name.
        /// </summary>
        public IList<VehServerModel> getDataByData(string companyId, string vehicleNum, string phone, string fullName, string others)
        {
            try
            {
                IList<VehServerModel> modelist = new List<VehServerModel>();
                IQueryable<VehicleInfo> vehList = db.VehicleInfo.Where(m => m.Owner == companyId && m.Status == (int)StatusEnum.IsValid);

                if (!string.IsNullOrEmpty(vehicleNum)){
                    vehList = vehList.Where(o => o.VehicleNumber.Contains(vehicleNum));
                }
                if (!string.IsNullOrEmpty(others))
                {
                    vehList = vehList.Where(o => o.Phone.Contains(others) || o.Tel.Contains(others) || o.Name.Contains(others));
                }

                // Count runs one query and the foreach runs the filtered query again, plus one
                // licence lookup per vehicle.
                if (vehList.Count() > 0)
                {
                    foreach (VehicleInfo item in vehList)
                    {
                        VehServerModel smodel = new VehServerModel();
                        getVehInfo(smodel, item);
                        // SingleOrDefault throws if a vehicle has two licence rows for the
                        // company, which aborts the whole call.
                        Veh_PropertyLicense vpl = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleId == item.Id && m.Owner == companyId);
                        if (vpl != null)
                        {
                            getPlInfo(smodel, vpl);
                        }
                        modelist.Add(smodel);
                    }
                }
                return modelist;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the vehicle part of the model and returns the same object it was given.
        /// CheZhuPhone uses Phone when it matches pattern, otherwise Tel when that is non-empty and
        /// matches, otherwise "". With Phone "abc" and Tel "010-12345678", Tel is used.
        /// </summary>
        private VehServerModel getVehInfo(VehServerModel models, VehicleInfo veh)
        {
            models.Id = veh.Id.ToString();
            models.CheZhuName = veh.Name;
            if (string.IsNullOrEmpty(veh.Phone))
            {
                if (!string.IsNullOrEmpty(veh.Tel) && Regex.IsMatch(veh.Tel, pattern))
                    models.CheZhuPhone = veh.Tel;
                else
                    models.CheZhuPhone = "";
            }
            else
            {
                if (Regex.IsMatch(veh.Phone, pattern))
                    models.CheZhuPhone = veh.Phone;
                else
                {
                    if (string.IsNullOrEmpty(veh.Tel))
                    {
                        models.CheZhuPhone = "";
                    }
                    else
                    {
                        if (Regex.IsMatch(veh.Tel, pattern))
                            models.CheZhuPhone = veh.Tel;
                        else
                            models.CheZhuPhone = "";
                    }
                }

            }
            // LianXiPhone takes Tel unchanged, without the pattern check.
            models.LianXiPhone = veh.Tel;
            // A null LossMark counts as not lost: true gives 1, and false or null gives 0.
            models.LossSign = veh.LossMark == true ? 1 : 0;
            models.VehicleNumber = veh.VehicleNumber;
            // The vehicle type comes from the first valid operating licence and is turned into a
            // display name through the dictionary entry with code VehicleType and type "1". If no
            // entry exists the raw code is kept, and with no licence the type is "".
            Veh_OperatLicense vo = db.Veh_OperatLicense.FirstOrDefault(vol => vol.VehicleId == veh.Id && vol.Status == (int)StatusEnum.IsValid);
            if (vo != null)
            {
                Sys_Dictionary parentData = db.Sys_Dictionary.FirstOrDefault(sdi => sdi.ItemCode == vo.VehicleType && sdi.DictType == "1" && sdi.DictCode == "VehicleType" && sdi.Status == (int)StatusEnum.IsValid); //根据父级编号获取父级对象
                if (parentData != null)
                    models.VehicleType = parentData.ItemName;
                else
                    models.VehicleType = vo.VehicleType;
            }
            else
                models.VehicleType = "";
            models.CompanyId = veh.Owner;
            models.CheZhuAddress = veh.Address;
            models.LastUpdateTime = veh.UpdatedDate.ToString();
            // Status.Value throws InvalidOperationException when Status is null.
            models.IsDelete = veh.Status.Value;

            return models;
        }
        /// <summary>
        /// The first alternative is not anchored, so any string containing 11 consecutive digits
        /// matches. The others must match the whole string: 7–8 digits, or a 3–4 digit prefix, a
        /// hyphen and 7–8 digits, each optionally followed by a hyphen and a 1–4 digit extension.
        /// </summary>
        private string pattern = @"((\d{11})|^((\d{7,8})|(\d{4}|\d{3})-(\d{7,8})|(\d{4}|\d{3})-(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1})|(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1}))$)";
        /// <summary>
        /// Copies the licence fields onto the model with no null checks on pl and returns the same
        /// object.
        /// </summary>
        private VehServerModel getPlInfo(VehServerModel models, Veh_PropertyLicense pl)
        {
            models.BrandType = pl.VehicleBrand;
            models.ChanQuanNum = pl.PropertyNumber;
            models.CheJiaNumber = pl.FrameNumber;
            models.CheZhuCardNum = pl.IdentityNo;
            models.Note = pl.Remark;
            models.EngineNumber = pl.EngineNumber;
            models.Zhongzhiliang = pl.TotalWeight.ToString();
            return models;
        }
        #endregion

        #region 手动修改引擎号,车架号
        /// <summary>
        /// Matches by plate only, across owners and Status values. No match causes a
        /// NullReferenceException on the next line, and two matches cause an
        /// InvalidOperationException; both are rethrown. The returned entity holds the saved
        /// numbers.
        /// </summary>
        public Veh_PropertyLicense UpdateVehicleEFNo(string vehicleNum, string engineNo, string frameNo)
        {
            try
            {
                Veh_PropertyLicense model = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleNumber == vehicleNum);
                model.EngineNumber = engineNo;
                model.FrameNumber = frameNo;
                db.SaveChanges();
                return model;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}
