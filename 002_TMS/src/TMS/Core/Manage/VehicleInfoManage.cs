/*
 * Reads and writes vehicle records and their licence, insurance, GPS and maintenance rows through
 * one Entity Framework context per instance. It turns JSON strings from callers into entities and
 * reports outcomes as short code strings. Creating a vehicle takes two calls in order:
 * InsertVehicleBaseInfo saves the vehicle and its property licence and keeps the new key in the
 * static id, then InsertOperationInfo stamps that id on every row it inserts. Deletion only sets
 * Status to 0, and the searches treat Status > 0 as live. getDataByVehNum and getDataByData
 * flatten a vehicle and its property licence into VehServerModel through getVehInfo and getPlInfo.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Utility;

namespace TMS.Core.Manage
{
    /// <summary>
    /// 车辆信息管理
    /// </summary>
    public class VehicleInfoManage
    {
        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// Logger named after the declaring class; only GetVehicleInfoSelColumns writes to it.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 按编号查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public VehicleInfo getVehByid(string id)
        {
            // Each catch here rethrows with a bare throw, so the caller sees the original
            // exception and stack.
            try
            {
                //2015-10-19 redmine #10590
                return db.VehicleInfo.SingleOrDefault(m => m.Id.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Static, so it is shared by every instance in the process. It holds the key of the
        /// vehicle most recently saved by InsertVehicleBaseInfo, and InsertOperationInfo reads it
        /// as the VehicleId for the rows it adds.
        /// </summary>
        public static long id;
        /// <summary>
        /// 保存修改车牌的基本信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public string InsertVehicleBaseInfo(IList<object> list)
        {
            try
            {
                // Expects at least two JSON strings: list[0] is the vehicle and list[1] is its
                // property licence. A null list returns "0" without touching the database.
                if (list != null)
                {
                    var EVmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(list[0].ToString());
                    Veh_PropertyLicense pl = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(list[1].ToString());
                    //判断是否存在该车辆信息
                    if (db.VehicleInfo.SingleOrDefault(m => m.VehicleNumber == EVmodel.VehicleNumber && m.Owner == EVmodel.Owner && m.Status > 0) != null)
                    {
                        // "012" is returned when a live vehicle (Status > 0) with the same number
                        // and owner already exists. Deleted rows (Status 0) do not block a
                        // re-insert.
                        return "012";
                    }
                    //添加车辆基本信息
                    db.Veh_PropertyLicense.Add(pl);
                    // Both entities are added before the first save. The licence is saved first
                    // without a VehicleId, because the vehicle's key is only known after
                    // SaveChanges writes the row.
                    db.VehicleInfo.Add(EVmodel);
                    db.SaveChanges();
                    // After the first save, EVmodel.Id holds the key written for the new vehicle.
                    // It is copied into the static id for a later InsertOperationInfo call.
                    id = EVmodel.Id;
                    pl.VehicleId = EVmodel.Id;
                    // The second save updates the licence row already written, linking it to the
                    // vehicle.
                    db.SaveChanges();
                    return id.ToString();
                }
                return "0";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改车牌的基本信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public string UpdateVehicleBaseInfo(IList<object> list)
        {
            try
            {
                // Both objects come from JSON and are not tracked. Add attaches them, and
                // switching their state to Modified turns SaveChanges into UPDATEs keyed by their
                // Id values instead of INSERTs. Every mapped column is overwritten with the JSON
                // values.
                VehicleInfo vmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(list[0].ToString());
                Veh_PropertyLicense pl = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(list[1].ToString());
                db.VehicleInfo.Add(vmodel);
                db.Veh_PropertyLicense.Add(pl);
                db.Entry(vmodel).State = System.Data.Entity.EntityState.Modified;
                db.Entry(pl).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 插入运营资料等
        /// </summary>
        /// <param name="list"></param>
        public string InsertOperationInfo(IList<object> list)
        {
            try
            {
                // Expects five JSON strings in this order: driving licence, operating licence,
                // insurance, GPS and secondary maintenance. A null list returns "0".
                if (list != null)
                {
                    //行驶证
                    Veh_DrivingLicense IModel = JsonUtils.DeserializeJsonToObject<Veh_DrivingLicense>(list[0].ToString());
                    //运营证
                    Veh_OperatLicense YModel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());
                    //保险
                    Veh_Insurance BModel = JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[2].ToString());
                    //gps
                    Veh_GPSInFo GModel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[3].ToString());
                    //二保
                    Veh_SecMaintain EModel = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());

                    #region 车牌ID
                    // All five rows get the static id from the last InsertVehicleBaseInfo. Without
                    // that earlier call in the same process they get its default of 0.
                    IModel.VehicleId = id;
                    YModel.VehicleId = id;
                    BModel.VehicleId = id;
                    GModel.VehicleId = id;
                    EModel.VehicleId = id;
                    #endregion

                    #region 2015-09-29 增加三保内容 redmine #10223
                    // list[4] is deserialized again for each extra maintenance row, so there are
                    // four separate entities. Adding one instance several times would track it
                    // only once and insert a single row.
                    Veh_SecMaintain EModel2 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());
                    Veh_SecMaintain EModel3 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());
                    Veh_SecMaintain EModel4 = JsonUtils.DeserializeJsonToObject<Veh_SecMaintain>(list[4].ToString());
                    // The three copies move both dates forward by 90, 180 and 270 days. A
                    // MaintainDate of day D gives rows at D, D+90, D+180 and D+270, with
                    // NextMaintainDate shifted the same way. Null dates stay null.
                    if (EModel2.MaintainDate.HasValue)
                    {
                        EModel2.MaintainDate = EModel2.MaintainDate.Value.AddDays(90);
                    }
                    if (EModel2.NextMaintainDate.HasValue)
                    {
                        EModel2.NextMaintainDate = EModel2.NextMaintainDate.Value.AddDays(90);
                    }
                    EModel2.VehicleId = id;
                    if (EModel3.MaintainDate.HasValue)
                    {
                        EModel3.MaintainDate = EModel3.MaintainDate.Value.AddDays(180);
                    }
                    if (EModel3.NextMaintainDate.HasValue)
                    {
                        EModel3.NextMaintainDate = EModel3.NextMaintainDate.Value.AddDays(180);
                    }
                    EModel3.VehicleId = id;

                    if (EModel4.MaintainDate.HasValue)
                    {
                        EModel4.MaintainDate = EModel4.MaintainDate.Value.AddDays(270);
                    }
                    if (EModel4.NextMaintainDate.HasValue)
                    {
                        EModel4.NextMaintainDate = EModel4.NextMaintainDate.Value.AddDays(270);
                    }
                    EModel4.VehicleId = id;
                    #endregion

                    db.Veh_DrivingLicense.Add(IModel);
                    db.Veh_OperatLicense.Add(YModel);
                    db.Veh_Insurance.Add(BModel);
                    db.Veh_GPSInFo.Add(GModel);
                    db.Veh_SecMaintain.Add(EModel);
                    db.Veh_SecMaintain.Add(EModel2);
                    db.Veh_SecMaintain.Add(EModel3);
                    db.Veh_SecMaintain.Add(EModel4);
                    // All eight rows are written by this single SaveChanges.
                    db.SaveChanges();
                    return "010";
                }
                return "0";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改运营资料等
        /// </summary>
        /// <param name="list"></param>
        public string UpdateOperationInfo(IList<object> list)
        {
            try
            {
                //行驶证
                Veh_DrivingLicense IModel = JsonUtils.DeserializeJsonToObject<Veh_DrivingLicense>(list[0].ToString());
                //运营证
                Veh_OperatLicense YModel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());
                //保险
                Veh_Insurance BModel = JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[2].ToString());
                //gps
                Veh_GPSInFo GModel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[3].ToString());

                db.Veh_DrivingLicense.Add(IModel);
                db.Veh_OperatLicense.Add(YModel);
                db.Veh_Insurance.Add(BModel);
                db.Veh_GPSInFo.Add(GModel);

                // A positive Id marks an existing row, so its state changes from Added to Modified
                // and it is updated in place. An Id of 0 or less stays Added and is inserted as a
                // new row. Each of the four objects is decided on its own.
                if (IModel.Id > 0)
                {
                    db.Entry(IModel).State = System.Data.Entity.EntityState.Modified;
                }
                if (YModel.Id > 0)
                {
                    db.Entry(YModel).State = System.Data.Entity.EntityState.Modified;
                }
                if (BModel.Id > 0)
                {
                    db.Entry(BModel).State = System.Data.Entity.EntityState.Modified;
                }
                if (GModel.Id > 0)
                {
                    db.Entry(GModel).State = System.Data.Entity.EntityState.Modified;
                }
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                // Unlike the other methods, any failure here returns null instead of rethrowing,
                // including a list with fewer than four entries.
                return null;
            }
        }

        /// <summary>
        /// 按车牌号和车主全称查车
        /// 分页查询
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner, int pageSize, int pageIndex)
        {
            // The query is held as IEnumerable, so the Skip and Take below are LINQ to Objects
            // calls. The filtered rows are read from the database and then paged in memory, with
            // no ordering.
            IEnumerable<VehicleInfo> list;
            int currentIndex;
            try
            {
                #region 增加车牌状态验证
                if (string.IsNullOrEmpty(num))
                {
                    // LossMark == false leaves out loss-marked vehicles, and also rows whose
                    // LossMark is null.
                    list = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > 0 && m.LossMark == false);
                    // pageIndex is 1-based. For example, pageSize 10 and pageIndex 3 skips 20 rows
                    // and takes rows 21 to 30. pageIndex 0 gives a negative skip, which
                    // Enumerable.Skip treats as 0.
                    currentIndex = pageSize * (pageIndex - 1);
                    list = list.Skip(currentIndex).Take(pageSize);//加载页面数量
                }
                else
                {
                    // With a search term, the term is matched as a substring of the plate number
                    // or the owner-side name. Here pageSize and pageIndex are not applied, so
                    // every match is returned.
                    list = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status > 0 && m.LossMark == false);
                }
                #endregion
                return list;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same filters as the paged overload, but with no paging in either branch. The result is a
        /// deferred query that runs against this instance's context when enumerated.
        /// </summary>
        public IEnumerable<VehicleInfo> GetVehicleInfoByNum(string num, string owner)
        {
            IEnumerable<VehicleInfo> list;
            try
            {
                #region 增加车牌状态验证
                if (string.IsNullOrEmpty(num))
                {
                    list = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > 0 && m.LossMark == false);
                }
                else
                {
                    list = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status > 0 && m.LossMark == false);
                }
                #endregion
                return list;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 按车牌号和车主全称查车
        /// </summary>
        /// <param name="num"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> GetVehicleInfoAllByNum(string num, string owner)
        {
            IEnumerable<VehicleInfo> list;
            try
            {
                #region 增加车牌状态验证
                if (string.IsNullOrEmpty(num))
                {
                    // Unlike GetVehicleInfoByNum, there is no LossMark filter, so loss-marked
                    // vehicles are included as long as they are live.
                    list = db.VehicleInfo.Where(m => m.Owner == owner && m.Status >0);
                }
                else
                {
                    list = db.VehicleInfo.Where(m => (m.VehicleNumber.Contains(num) || m.Name.Contains(num)) && m.Owner == owner && m.Status >0);
                }
                 #endregion
                return list;

            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 按id查所有与此ID相关的资料
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<object> GetVehicleByNum(string num, long id)
        {
            try
            {
                // Returns five deferred queries for the vehicle key id, each limited to live rows,
                // in this order: property licence, driving licence, operating licence, GPS,
                // insurance. Callers must index the list in this order, which differs from the
                // input order of InsertOperationInfo. Maintenance rows are not included.
                IList<object> list = new List<object>();
                var VINList = db.Veh_PropertyLicense.Where(m => m.VehicleId == id && m.Status > 0);
                if (VINList != null)
                {
                    if (VINList != null && VINList.Count() > 0)
                    {
                        var pvi = VINList.First();
                    }
                }
                var IList = db.Veh_DrivingLicense.Where(m => m.VehicleId == id && m.Status > 0);
                var YList = db.Veh_OperatLicense.Where(m => m.VehicleId == id && m.Status > 0);
                var GList = db.Veh_GPSInFo.Where(m => m.VehicleId == id && m.Status > 0);
                var BList = db.Veh_Insurance.Where(m => m.VehicleId == id && m.Status > 0);
                list.Add(VINList);
                list.Add(IList);
                list.Add(YList);
                list.Add(GList);
                list.Add(BList);
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 按车牌号和日期审核
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public IList<object> GetHistory(string num, string year)
        {
            try
            {
                IList<object> list = new List<object>();
                #region 增加车牌状态验证
                // Matches by plate number, not by vehicle key, and applies no Status filter to any
                // table. The property licence query also ignores year.
                var VINlist = db.Veh_PropertyLicense.Where(m => m.VehicleNumber == num);

                    #region 2015-10-12 修正只查询有年审信息的
                    // Each table is filtered on its own expiry-type date, and only rows with that
                    // date set are kept. The year is compared as text, so year must be the plain
                    // four-digit form that ToString produces (no padding or spaces).
                    var IList = db.Veh_DrivingLicense.Where(m => m.VehicleNumber == num && m.ValidityDate != null && m.ValidityDate.Value.Year.ToString() == year);
                    var YList = db.Veh_OperatLicense.Where(m => m.VehicleNumber == num && m.VaildDateEnd != null && m.VaildDateEnd.Value.Year.ToString() == year);
                    var GList = db.Veh_GPSInFo.Where(m => m.VehicleNumber == num && m.EndDate != null && m.EndDate.Value.Year.ToString() == year);
                    var BList = db.Veh_Insurance.Where(m => m.VehicleNumber == num && m.TFIEndDate != null && m.TFIEndDate.Value.Year.ToString() == year); 
                    #endregion
                #endregion
                list.Add(VINlist);
                list.Add(IList);
                list.Add(YList);
                list.Add(GList);
                list.Add(BList);
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 客户端删除车辆基础信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteVehicleInfo(string num, string Id, string owner)
        {
            Veh_PropertyLicense PList;
            Veh_OperationProfessional PProess;
            Veh_DrivingLicense iModel;
            Veh_GPSInFo gModel;
            Veh_Insurance bModel;
            try
            {
                // A non-numeric Id leaves id at 0. The vehicle is only found if it belongs to
                // owner and is still live.
                long id = 0;
                long.TryParse(Id, out id);
                var vModel = db.VehicleInfo.FirstOrDefault(m => m.Id == id && m.Owner==owner&&m.Status>0);
                PList = null;
                PProess = null;
                iModel = null;
                gModel = null;
                bModel = null;
                if (vModel != null)
                {
                    // Only the first live row per table for this vehicle and owner is fetched, so
                    // at most one row per table is marked deleted. Operating licence and
                    // maintenance rows are left unchanged.
                    PList = db.Veh_PropertyLicense.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner==owner&&m.Status>0);
                    PProess = db.Veh_OperationProfessional.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner==owner&&m.Status>0);
                    iModel = db.Veh_DrivingLicense.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner==owner&&m.Status>0);
                    gModel = db.Veh_GPSInFo.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > 0);
                    bModel = db.Veh_Insurance.FirstOrDefault(m => m.VehicleId == vModel.Id && m.Owner == owner && m.Status > 0);
                    // A soft delete: Status 0 hides the row from the Status > 0 searches in this
                    // class, and UpdatedBy records the owner string.
                    vModel.Status = 0;
                    vModel.UpdatedDate = DateTime.Now;
                    vModel.UpdatedBy = owner;
                }

                if (PList != null)
                {
                    PList.Status = 0;
                    PList.UpdatedBy = owner;
                    PList.UpdatedDate = DateTime.Now;
                }

                if (PProess != null)
                {
                    PProess.Status = 0;
                    PProess.UpdatedBy = owner;
                    PProess.UpdatedDate = DateTime.Now;
                }
                if (iModel != null)
                {
                    iModel.Status = 0;
                    iModel.UpdatedDate = DateTime.Now;
                    iModel.UpdatedBy = owner;
                }
                if (gModel != null)
                {
                    gModel.Status = 0;
                    gModel.UpdatedBy = owner;
                    gModel.UpdatedDate = DateTime.Now;
                }
                if (bModel != null)
                {
                    bModel.Status = 0;
                    bModel.UpdatedBy = owner;
                    bModel.UpdatedDate = DateTime.Now;
                }
                // When no vehicle matched, nothing was changed and this save writes nothing. The
                // method returns num either way.
                db.SaveChanges();
                return num;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string MarkVehLoss(VehicleInfo vmodel)
        {
            try
            {
                // Only LossDate, LossMark and LossReason are copied from the passed model onto the
                // tracked row; its other fields are ignored. "013" is returned when no vehicle has
                // that Id.
                var s = db.VehicleInfo.SingleOrDefault(m => m.Id == vmodel.Id);
                if (s == null)
                {
                    return "013";
                }
                s.LossDate = vmodel.LossDate;
                s.LossMark = vmodel.LossMark;
                s.LossReason = vmodel.LossReason;

                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Veh_PropertyLicense GetPLByNum(string num, string owner)
        {
            try
            {
                // Status is not filtered, so a deleted and a live licence with the same number and
                // owner make SingleOrDefault throw.
                return db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleNumber == num && m.Owner == owner);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<vehicleSelColumns> GetVehicleInfoSelColumns(List<string> queryConditions)
        {
            try
            {
                // One parameter shared by every lambda built in the loop, so all conditions apply
                // to the same row variable.
                ParameterExpression type = Expression.Parameter(typeof(vehicleSelColumns), "type");
                var list = db.vehicleSelColumns.Where(PredicateExtensionses.True<vehicleSelColumns>());//定义获取车辆列表
                foreach (var s in queryConditions)
                {
                    // Each condition has the form "Property_kind|value". For example,
                    // "VehicleNumber_str1|AB" adds a substring match on VehicleNumber, and
                    // "Id_int64|5" adds Id == 5. The name is split on '_', so t[1] is whatever
                    // follows the first underscore.
                    var ss = s.Split('|');//获取每一个查询条件的信息

                    var t = ss[0].Split('_');
                    // Conditions are ANDed by successive Where calls. An empty value skips that
                    // condition, and an unrecognized kind is ignored.
                    if (t[1] == "str1")
                    {
                        if (ss[1] != "")
                        {
                            var expr = GetExpression<vehicleSelColumns>(t[0], ss[1]); //组合查询条件
                            list = list.Where(expr);//赋值查询的车辆列表
                        }
                    }
                    else if (t[1] == "str2")
                    {
                        if (ss[1] != "")
                        {
                            // str2 is an exact match, while str1 uses the substring test from
                            // GetExpression.
                            Expression condition = Expression.Equal(Expression.Property(type, t[0]), Expression.Constant(ss[1]));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "int32")
                    {
                        if (ss[1] != "")
                        {
                            // The constant is typed as nullable so Expression.Equal accepts a
                            // Nullable<int> property. A non-nullable property, or one of another
                            // type, makes Expression.Equal throw.
                            Expression condition = Expression.Equal(Expression.Property(type, t[0]), Expression.Constant(Convert.ToInt32(ss[1]), typeof(Nullable<Int32>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "int64")
                    {
                        if (ss[1] != "")
                        {
                            Expression condition = Expression.Equal(Expression.Property(type, t[0]), Expression.Constant(Convert.ToInt64(ss[1]), typeof(Nullable<Int64>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "decimal")
                    {
                        if (ss[1] != "")
                        {
                            Expression condition = Expression.Equal(Expression.Property(type, t[0]), Expression.Constant(Convert.ToDecimal(ss[1]), typeof(Nullable<Decimal>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "date")
                    {
                        if (ss[1] != "")
                        {
                            Expression condition = Expression.Equal(Expression.Property(type, t[0]), Expression.Constant(Convert.ToDateTime(ss[1]), typeof(Nullable<DateTime>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "startdate")
                    {
                        if (ss[1] != "")
                        {
                            // startdate is inclusive and enddate is exclusive. A start of D1 and
                            // an end of D2 on the same property keep D1 <= value < D2.
                            Expression condition = Expression.GreaterThanOrEqual(Expression.Property(type, t[0]), Expression.Constant(Convert.ToDateTime(ss[1]), typeof(Nullable<DateTime>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                    else if (t[1] == "enddate")
                    {
                        if (ss[1] != "")
                        {
                            Expression condition = Expression.LessThan(Expression.Property(type, t[0]), Expression.Constant(Convert.ToDateTime(ss[1]), typeof(Nullable<DateTime>)));
                            list = list.Where(Expression.Lambda<Func<vehicleSelColumns, bool>>(condition, type));
                        }
                    }
                }
                var vehicleList = list.ToList();
                return vehicleList;
            }
            catch (Exception ex)
            {
                // Any bad input, such as an unparsable number or date, a missing '|' or '_', or an
                // unknown property name, is logged and turned into a null result.
                log.Error("条件查询异常", ex);
                return null;

            }
        }


        static Expression<Func<T, bool>> GetExpression<T>(string propertyName, string propertyValue)
        {
            ParameterExpression type = Expression.Parameter(typeof(T), "type");

            // Expression.Property throws if T has no property of that name. Calling
            // string.Contains on it also requires a string property.
            MemberExpression property = Expression.Property(type, propertyName);

            //LIKE %value%
            MethodInfo method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
            ConstantExpression constant = Expression.Constant(propertyValue, typeof(string));
            MethodCallExpression condition = Expression.Call(property, method, constant);

            return Expression.Lambda<Func<T, bool>>(condition, type);
        }

        /// <summary>
        /// 根据查询条件返回验证表达式
        /// </summary>
        private void GetCondition(ref Expression<Func<vehicleSelColumns, bool>> expr)
        {
            expr = expr.And(GetExpression<vehicleSelColumns>("VehicleNumber", "23"));//组合查询条件，表达式
            expr = expr.And(GetExpression<vehicleSelColumns>("Owner", "admin"));


        }

        /// <summary>
        /// 2015-10-10 获取车辆、物流卡资料 by num
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public VehServerModel getDataByVehNum(string num)
        {
            try
            {

                // Searches every owner and status. More than one vehicle row with this plate
                // number makes SingleOrDefault throw, and that exception is rethrown.
                var veh = db.VehicleInfo.SingleOrDefault(m => m.VehicleNumber == num);
                if (veh != null)
                {
                    VehServerModel models = new VehServerModel();
                    // The licence part is optional. Without a licence row, the model carries only
                    // the vehicle fields.
                    var pl = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleId == veh.Id);//车辆信息表无物流卡信息录到了物流卡之外的表，所以也将物流卡的信息列出
                    getVehInfo(models, veh);
                    if (pl != null)
                    {
                        getPlInfo(models, pl);
                    }
                    return models;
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
        /// <summary>
        /// #10585 按条件获取车辆+物流卡信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<VehServerModel> getDataByData(string companyId, string vehicleNum, string phone, string fullName, string others)
        {
            try
            {
                IList<VehServerModel> vmodels = new List<VehServerModel>();
                // Only the first filter runs in the database. veh is typed IEnumerable, so the
                // later Where calls run in memory with case-sensitive ordinal Contains.
                IEnumerable<VehicleInfo> veh = db.VehicleInfo.Where(m => m.Owner == companyId);
                if (!string.IsNullOrEmpty(vehicleNum))
                {
                    veh = veh.Where(o => o.VehicleNumber.Contains(vehicleNum));
                }
                //others是车主座机或手机或名称
                if (!string.IsNullOrEmpty(others))
                {
                    // In memory, a null Phone, Tel or Name is dereferenced before it is compared,
                    // which raises NullReferenceException.
                    veh = veh.Where(o => o.Phone.Contains(others) || o.Tel.Contains(others) || o.Name.Contains(others));
                }
                // Count() runs the query once, and the foreach runs it again. Each vehicle then
                // needs its own licence lookup.
                if (veh.Count() > 0)
                {
                    foreach (var item in veh)
                    {
                        VehServerModel models = new VehServerModel();
                        getVehInfo(models, item);
                        var pl = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleId == item.Id);
                        if (pl != null)
                        {
                            getPlInfo(models, pl);
                        }
                        vmodels.Add(models);
                    }
                }
                return vmodels;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 2015-10-13 tms-server车辆+物流卡信息对象赋值
        /// </summary>
        /// <param name="models"></param>
        /// <param name="veh"></param>
        /// <returns></returns>
        VehServerModel getVehInfo(VehServerModel models, VehicleInfo veh)
        {
            models.Id = veh.Id.ToString();
            models.CheZhuName = veh.Name;
            models.CheZhuPhone = veh.Phone;
            models.LianXiPhone = veh.Tel;
            // LossMark and Status are read with .Value, so a null in either throws
            // InvalidOperationException.
            models.LossSign = veh.LossMark.Value ? 1 : 0;
            models.VehicleNumber = veh.VehicleNumber;
            models.VehicleType = veh.VehicleType;
            models.CompanyId = veh.Owner;
            models.CheZhuAddress = veh.Address;
            models.LastUpdateTime = veh.UpdatedDate.ToString();
            models.IsDelete = veh.Status.Value;

            return models;
        }
        /// <summary>
        /// 2015-10-13 tms-server 物流卡信息对象赋值
        /// </summary>
        /// <param name="models"></param>
        /// <param name="pl"></param>
        /// <returns></returns>
        VehServerModel getPlInfo(VehServerModel models, Veh_PropertyLicense pl)
        {
            models.BrandType = pl.VehicleBrand;
            models.ChanQuanNum = pl.PropertyNumber;
            // The licence Owner must be a numeric string, because int.Parse throws FormatException
            // on anything else.
            models.CheDuiSign = int.Parse(pl.Owner);
            models.CheJiaNumber = pl.FrameNumber;
            models.CheZhuCardNum = pl.IdentityNo;
            models.Note = pl.Remark;
            models.EngineNumber = pl.EngineNumber;
            models.Zhongzhiliang = pl.TotalWeight.ToString();

            return models;
        }
        /// <summary>
        /// redmine #14252 修改发动机和车架号
        /// </summary>
        /// <param name="vehicleNum"></param>
        /// <param name="engineNo"></param>
        /// <param name="frameNo"></param>
        /// <returns></returns>
        public Veh_PropertyLicense UpdateVehicleEFNo(string vehicleNum, string engineNo, string frameNo)
        {
            try
            {
                // Matches by plate number alone. No match leaves r null and the next line throws,
                // and two or more matches make SingleOrDefault throw.
                var r = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleNumber == vehicleNum);
                r.EngineNumber = engineNo;
                r.FrameNumber = frameNo;
                // Only the engine and frame numbers change. The updated tracked entity is returned
                // to the caller.
                db.SaveChanges();
                return r;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
