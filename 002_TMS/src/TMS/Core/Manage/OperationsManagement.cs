/*
 * Saves vehicle transfers and operation applications, and queries transfer records, business
 * histories and monthly handling counts, all through the single Entity Framework context held in
 * db. Save methods take a positional list of JSON strings, deserialize each slot to an entity
 * type, load the matching stored rows by Id, copy selected fields onto them, add new rows, and
 * commit everything with one SaveChanges call. The history and transfer query methods return
 * deferred queries, so they run against db only when the caller enumerates them. The monthly
 * statistics and detail methods all build on GetOperationAllData and split its rows by whether
 * VehStatus is null. Every catch block rethrows unchanged, so exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Utility;
using TMS.Core.Manage;
using System.Data.Entity.Validation;
namespace TMS.Core.Manage
{
    /// <summary>
    /// TMS.Core.Manage作业管理模块.
    /// </summary>
    public partial class OperationsManagement
    {
        //定义数据库相关
        private Entities db = new Entities();
        /// <summary>
        /// 功能描述：保存车辆相关的过户表记录
        /// </summary>
        /// <param name="list">传入的内容对象</param>
        /// <Date>2017/01/05</Date>
        /// <returns></returns>
        public string InsertTransfer(IList<object> list)
        {
            // A null list returns "0" without touching the database; a non-null list needs at
            // least three elements, or the indexing below throws.
            if (list == null)
            {
                return "0";
            }
            var ls = list;
            // Slots are positional: 0 holds the vehicle info, 1 the property license and 2 the new
            // transfer record, and each element's ToString must yield JSON for that type.
            var EVmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(ls[0].ToString());
            var PLmodel = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(ls[1].ToString());
            var vt = JsonUtils.DeserializeJsonToObject<Veh_Transfer>(ls[2].ToString());
            try
            {
                //原有车辆信息
                var ev = db.VehicleInfo.SingleOrDefault(m => m.Id == EVmodel.Id);
                // SingleOrDefault returns null when no row has this Id and throws if more than one
                // does; ev above is looked up the same way.
                var pl = db.Veh_PropertyLicense.SingleOrDefault(m => m.Id == PLmodel.Id);
                // Either missing record stops the method before any field is changed or the
                // transfer is added, and a message string is returned instead of a code.
                if (ev == null || pl == null)
                {
                    return "车辆信息或者产权证信息为空";
                }

                // ev and pl are tracked by db, so these assignments are written by the SaveChanges
                // below; columns not copied here keep their stored values.
                ev.VehicleNumber = EVmodel.VehicleNumber;
                ev.Name = EVmodel.Name;
                ev.Phone = EVmodel.Phone;
                ev.Tel = EVmodel.Tel;
                ev.Address = EVmodel.Address;
                // TransferSign is set to 1 whatever the incoming model holds.
                ev.TransferSign = 1;
                ev.UpdatedBy = EVmodel.UpdatedBy;
                ev.UpdatedDate = EVmodel.UpdatedDate;

                pl.PropertyNumber = PLmodel.PropertyNumber;
                pl.VehicleNumber = PLmodel.VehicleNumber;
                pl.IdentityNo = PLmodel.IdentityNo;

                // One SaveChanges commits the vehicle update, the license update and the transfer
                // insert together.
                db.Veh_Transfer.Add(vt);
                //保存提交事务
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取过户记录信息
        /// </summary>
        /// <param name="vehID">传入的车辆标识</param>
        /// <param name="Owner">传入的归属平台</param>
        /// <Date>2017/01/03</Date>
        /// <returns></returns>
        public IEnumerable<Veh_Transfer> getTransferList(string vehID, string Owner)
        {
            try
            {
                //获取车辆信息
                if (!string.IsNullOrEmpty(vehID))
                {
                    // Only records with Status above zero and the given Owner are returned; an
                    // empty or null vehID falls through to the owner-only query below.
                    return db.Veh_Transfer.Where(m => m.Status > 0 && m.Owner == Owner && m.VehID == vehID);

                }
                else
                {
                    return db.Veh_Transfer.Where(m => m.Status > 0 && m.Owner == Owner);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取指定年月的过户记录信息
        /// </summary>
        /// <param name="Owner">传入的归属平台</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <Date>2017/01/03</Date>
        /// <returns></returns>
        public IEnumerable<Veh_Transfer> getTransferList(string Owner, string year, string month)
        {
            try
            {
                // The initial values are overwritten by TryParse, which sets its out value to 0 on
                // failure, so each fallback reassigns the current date part; for example year
                // "abc" gives 0, then the current year.
                int iyear = DateTime.Now.Year;
                int imonth = DateTime.Now.Month;
                if (!int.TryParse(year, out iyear))
                {
                    iyear = DateTime.Now.Year;
                }
                // Month is resolved separately, so a valid year with a bad month uses that year
                // and the current month; a value that parses but is out of range, such as "13",
                // matches no UpdatedDate.
                if (!int.TryParse(month, out imonth))
                {
                    imonth = DateTime.Now.Month;
                }
                //获取车辆信息
                return db.Veh_Transfer.Where(m => m.Status > 0
                    && m.Owner == Owner
                    && m.UpdatedDate.Value.Year == iyear
                    && m.UpdatedDate.Value.Month == imonth);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：保存业务办理申请并修改车辆分类单信息
        /// </summary>
        /// <param name="list">传入的内容对象</param>
        /// <Date>2017/02/20</Date>
        /// <returns></returns>
        public string createOperation(IList<object> list)
        {
            try
            {
                // Slots: 0 is the application to insert, 1 the operating license update, 2 the GPS
                // info update and 3 the GPS business record to insert.
                Veh_OperationProfessional vop = JsonUtils.DeserializeJsonToObject<Veh_OperationProfessional>(list[0].ToString());
                var olModel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());
                // If no row has this Id, ol is null and the first assignment below throws
                // NullReferenceException, so nothing is saved; gps behaves the same way.
                var ol = db.Veh_OperatLicense.SingleOrDefault(m => m.Id == olModel.Id);
                var gmodel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[2].ToString());
                var gps = db.Veh_GPSInFo.SingleOrDefault(m => m.Id == gmodel.Id);
                var gmodel2 = JsonUtils.DeserializeJsonToObject<GPSPrefessional>(list[3].ToString());
             
                ol.Remark = olModel.Remark;
                ol.ProcessNum = olModel.ProcessNum;
                ol.OperatNumber = olModel.OperatNumber;
                ol.BusiLicenseNo = olModel.BusiLicenseNo;
                ol.IssueOrg = olModel.IssueOrg;
                ol.OnLineDate = olModel.OnLineDate;
                ol.VaildDateStart = olModel.VaildDateStart;
                ol.VaildDateEnd = olModel.VaildDateEnd;
                // UpdatedDate takes the server's current time, not the model's value.
                ol.UpdatedDate = DateTime.Now; ol.UpdatedBy = olModel.UpdatedBy;

                gps.VehicleNumber = gmodel.VehicleNumber;
                gps.Owner = gmodel.Owner;
                gps.CreatedBy = gmodel.CreatedBy;
                // Status is forced to 1 on the stored GPS row.
                gps.Status = 1;
                gps.CreatedDate = gmodel.CreatedDate;
                gps.UpdatedBy = gmodel.UpdatedBy;
                gps.UpdatedDate = DateTime.Now;
                gps.Remark = gmodel.Remark;
                gps.ServiceProvider = gmodel.ServiceProvider;
                // Money comes from the record being inserted (gmodel2), not from gmodel: its text
                // is checked with CommonHelp.checkDouble and parsed, so "120.5" gives 120.5 and
                // text that fails the check gives 0.
                gps.Money = CommonHelp.checkDouble(gmodel2.Money.ToString()) ? double.Parse(gmodel2.Money.ToString()) : 0;
                gps.EndDate = gmodel.EndDate;
                
                // Both inserts and both updates are committed by the single SaveChanges.
                db.GPSPrefessional.Add(gmodel2);
                db.Veh_OperationProfessional.Add(vop);
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取年度营运车辆业务办理情况
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="owner">归属平台</param>
        /// <Date>2017/01/06</Date>
        /// <returns></returns>
        public IList<checkVeh> getFullOperation(string year, string owner)
        {
            try
            {
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
                // null.
                int iyear = Convert.ToInt32(year);
                IList<checkVeh> cClist = new List<checkVeh>();
                // Runs once for each month from 1 to 12, calling GetOperationAllData once per
                // month, so the result always has twelve entries in month order.
                for (int i = 1; i < 13; i++)//根据月份获取业务办理相关的车辆信息
                {
                    IList<OperationResultModel> fullData = GetOperationAllData(owner, iyear, i);
                    // The two filters split fullData, so rows with a non-null VehStatus count as
                    // handled and the rest as unhandled, and their counts add up to the full
                    // count.
                    IList<OperationResultModel> dyb = fullData.Where(v => v.VehStatus != null).ToList();
                    IList<OperationResultModel> wyb = fullData.Where(v => v.VehStatus == null).ToList();

                    checkVeh cv = new checkVeh();
                    IList<checkVeh.operation> con = new List<checkVeh.operation>();
                    checkVeh.operation cc = new checkVeh.operation();
                    checkVeh.operation cd = new checkVeh.operation();
                    checkVeh.operation allc = new checkVeh.operation();
                    // monthCon is the month number; contentC lists the total, handled and
                    // unhandled counts in that order.
                    cv.monthCon = i;
                    cc.typeName = "全部业务";
                    cc.vehCount = fullData.Count;
                    con.Add(cc);
                    cd.typeName = "已办业务";
                    cd.vehCount = dyb.Count;
                    con.Add(cd);
                    allc.typeName = "未办业务";
                    allc.vehCount = wyb.Count;
                    con.Add(allc);
                    cv.contentC = con;
                    cClist.Add(cv);
                }
                return cClist;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取完成的业务情况
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <param name="typename">类型：0全部，1已办，2未办</param>
        /// <param name="owner">归属平台</param>
        /// <Date>2017/02/25</Date>
        /// <returns></returns>
        public IList<OperationResultModel> getOperationVeheDetail(string year, string month, string typename, string owner)
        {
            try
            {
                IList<OperationResultModel> vc = new List<OperationResultModel>();
                int iyear = Convert.ToInt32(year);
                int imonth = Convert.ToInt32(month);
                IList<OperationResultModel> fullData = GetOperationAllData(owner, iyear, imonth);
                IList<OperationResultModel> dyb = fullData.Where(v => v.VehStatus != null).ToList();
                IList<OperationResultModel> wyb = fullData.Where(v => v.VehStatus == null).ToList();
                // A typename other than "0", "1" or "2" leaves vc as the empty list created above,
                // so the caller gets an empty list rather than null.
                switch (typename)
                { 
                    case "0":
                        vc = fullData;
                        break;
                    case "1":
                        vc = dyb;
                        break;
                    case "2":
                        vc = wyb;
                        break;
                }
                return vc;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取年度业务历史（登记）
        /// </summary>
        /// <param name="owner">用户归属ID</param>
        /// <param name="id">传入的车辆编号</param>
        /// <Date>2017/01/26</Date>
        /// <returns></returns>
        public IEnumerable<Veh_OperationProfessional> getOperationHistory(string owner,string id)
        {
            try
            {
                // VehicleId is converted to text and compared with id as a string, so an id with
                // leading zeros such as "007" does not match 7.
                return  db.Veh_OperationProfessional
                    .Where(m => m.Owner == owner & m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取GPS年度业务办理情况
        /// </summary>
        /// <param name="owner">用户归属ID</param>
        /// <param name="id">传入的车辆编号</param>
        /// <Date>2017/01/26</Date>
        /// <returns></returns>
        public IEnumerable<GPSPrefessional> getGPSHistory(string owner, string id)
        {
            try
            {
                // Same owner and VehicleId text match as the operation history, applied to GPS
                // business records.
                return db.GPSPrefessional
                    .Where(m => m.Owner == owner 
                        & m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取年度保险业务办理情况
        /// </summary>
        /// <param name="owner">用户归属ID</param>
        /// <param name="id">传入的车辆编号</param>
        /// <Date>2017/01/26</Date>
        /// <returns></returns>
        public IEnumerable<Veh_IPrefessional> getInsuranceHistory(string owner, string id)
        {
            try
            {
                // Same owner and VehicleId text match, applied to insurance business records.
                return db.Veh_IPrefessional
                    .Where(m => m.Owner == owner & m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 功能描述：获取完成的业务情况
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <param name="typename">类型：0全部，1已办，2未办</param>
        /// <param name="owner">归属平台</param>
        /// <param name="vehNum">车牌编号</param>
        /// <Date>2017/02/25</Date>
        /// <returns></returns>
        public IList<OperationResultModel> getOperationVeheDetail(string year, string month, string typename, string owner, string vehNum)
        {
            try
            {
                IList<OperationResultModel> vc = new List<OperationResultModel>();
                int iyear = Convert.ToInt32(year);
                int imonth = Convert.ToInt32(month);
                //获取当前月份的业务办理车辆
                IList<OperationResultModel> fullData = GetOperationAllData(owner, iyear, imonth);
                IList<OperationResultModel> dyb = fullData.Where(v => v.VehStatus != null).ToList();
                IList<OperationResultModel> wyb = fullData.Where(v => v.VehStatus == null).ToList();
                //根据车牌号过滤获取并筛选出对应的结果集
                if (!string.IsNullOrEmpty(vehNum))
                {
                    // Contains on these in-memory lists is case-sensitive, and a row whose VehNum
                    // is null throws NullReferenceException here.
                    fullData = fullData.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    dyb = dyb.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    wyb = wyb.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }
                // As in the overload without vehNum, an unknown typename returns the empty list
                // created above.
                switch (typename)//根据传入的类型获取具体结果集
                { 
                    case "0":
                        vc = fullData;
                        break;
                    case "1":
                        vc = dyb;
                        break;
                    case "2":
                        vc = wyb;
                        break;
                }
                return vc;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
