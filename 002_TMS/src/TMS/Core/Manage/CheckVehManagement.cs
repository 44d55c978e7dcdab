/*
 * Records an annual vehicle inspection and reports inspection rows for an owner, by month or for
 * one vehicle. createCheckVeh copies new validity data onto an existing driving-license row, adds
 * a new inspection row and saves both. The summary and detail methods take rows from
 * GetCheckAllData for an owner, year and month. They split those rows by VehStatus: a set value
 * counts as handled and null counts as not handled. The history method instead joins one vehicle's
 * active inspection rows with its vehicle and property-license rows. Every method uses the single
 * Entities context held by the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TMS.Core.ViewModel;
using TMS.Core.DataService;

namespace TMS.Core.Manage
{
    public partial class CheckVehManagement
    {
        /// <summary>
        /// One context per instance, shared by every method; createCheckVeh's edits are tracked
        /// here until its SaveChanges call.
        /// </summary>
        Entities db = new Entities();

        /// <summary>
        /// 创建年检车辆
        /// </summary>
        /// <param name="modelc"></param>
        /// <param name="modeldl"></param>
        /// <returns></returns>
        public string createCheckVeh(Veh_CheckPrefessional modelc, Veh_DrivingLicense modeldl)
        {
            try
            {
                // Loads the tracked license row so that its assigned properties are written as an
                // update; SingleOrDefault throws if more than one row has this Id.
                var ccheckVeh = db.Veh_DrivingLicense.Where(c => c.Id == modeldl.Id).SingleOrDefault();
                 ccheckVeh.ValidityDate = modeldl.ValidityDate;
                 ccheckVeh.ProcessNum = modeldl.ProcessNum;
                 ccheckVeh.Remark = modeldl.Remark;
                 ccheckVeh.UpdatedBy = modeldl.Owner;
                 ccheckVeh.UpdatedDate = modeldl.UpdatedDate;
                 db.Veh_CheckPrefessional.Add(modelc);
                    // One SaveChanges call writes both the license update and the new inspection
                    // row.
                    db.SaveChanges();
                 // The fixed code "010" is the only normal return; any failure reaches the caller
                 // as an exception instead.
                 return "010";

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 年检车辆服务端输出
        /// </summary>
        /// <param name="year"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<Common.checkVeh> getFullCheckVeh(string year, string owner)
        {
            try
            {
                // Convert.ToInt32 throws FormatException on non-numeric text and gives 0 for null.
                int selectYear = Convert.ToInt32(year);
                IList<Common.checkVeh> lcv = new List<Common.checkVeh>();//年检和GPS总表
               // Months 1 to 12 in order, so the result has exactly twelve entries with monthCon
               // equal to the month.
               for(int i=1;i<13;i++)
               {
                   IList<Common.CheckResultModel> lall = GetCheckAllData(owner, selectYear, i, 0);
                   // The split is exhaustive, so handled plus not handled equals the total, e.g.
                   // 10 rows with 3 statuses set give counts 10, 3 and 7.
                   IList<Common.CheckResultModel> lyb = lall.Where(v => v.VehStatus != null).ToList();
                   IList<Common.CheckResultModel> lwb = lall.Where(v => v.VehStatus == null).ToList();
                   Common.checkVeh cv = new Common.checkVeh();//年检表
                   // The three operations are added in the order all, handled, not handled, the
                   // same order as typename codes "0", "1", "2" in getCheckVehDetail.
                   IList<Common.checkVeh.operation> lc = new List<Common.checkVeh.operation>();//操作表
                   Common.checkVeh.operation op = new Common.checkVeh.operation();
                   Common.checkVeh.operation op1 = new Common.checkVeh.operation();
                   Common.checkVeh.operation op2 = new Common.checkVeh.operation();
                   cv.monthCon = i;
                   op.typeName = "全部业务";
                   op.vehCount =lall.Count;
                   lc.Add(op);
                   op1.vehCount = lyb.Count;
                   op1.typeName = "已办业务";
                   lc.Add(op1);
                    op2.typeName = "未办业务";
                   op2.vehCount = lwb.Count;
                   lc.Add(op2);
                   cv.contentC = lc;
                   lcv.Add(cv);
               }
                return lcv;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 车辆年检输出详细
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <returns></returns>
        public IList<Common.CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner)
        {
            try
            {
                IList<Common.CheckResultModel> lccr = new List<Common.CheckResultModel>();
                int selectYear = Convert.ToInt32(year);
                int selectMonth = Convert.ToInt32(month);
                IList<Common.CheckResultModel> lall = GetCheckAllData(owner, selectYear, selectMonth, 0);
                IList<Common.CheckResultModel> lyb = lall.Where(v => v.VehStatus != null).ToList();
                IList<Common.CheckResultModel> lwb = lall.Where(v => v.VehStatus == null).ToList();
                // Any typename other than "0", "1" or "2" leaves lccr as the empty list created
                // above.
                switch (typename)
                {
                    case "0":
                        lccr = lall;
                        break;
                    case "1":
                        lccr = lyb;
                        break;
                    case "2":
                        lccr = lwb;
                        break;
                };
                return lccr;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 车辆年检输出历史记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// 车辆业务办理，输出详细
        public IList<Common.CheckResultModel> getCheckVehHistory(string id, string owner)
        {
            IList<Common.CheckResultModel> lccr = new List<Common.CheckResultModel>();//中间车辆办理表
            int i = 1;
            // The id is compared with each key's string form, and both lookups are limited to the
            // given owner.
            var veh = db.VehicleInfo.Where(m => m.Id.ToString() == id && m.Owner == owner).SingleOrDefault();
            // Only property-license rows with Status above 0 count; SingleOrDefault throws if the
            // vehicle has more than one such row.
            var lpl = db.Veh_PropertyLicense.Where(m => m.VehicleId.ToString() == id && m.Owner == owner && m.Status > 0).SingleOrDefault();
            var lchv = db.Veh_CheckPrefessional.Where(m => m.VehicleId.ToString() == id && m.Owner == owner && m.Status > 0);
            foreach (var l in lchv)
            {
                Common.CheckResultModel ccr = new Common.CheckResultModel();//中间车辆办理表
                // If the vehicle or its active property license is missing, no rows are added and
                // the result is empty, even when inspection rows exist.
                if (veh != null && lpl != null)
                {
                    // id is a 1-based position in this result, not a database key, and it grows
                    // only when a row is added.
                    ccr.id = i;
                    ccr.VehNum = l.Veh_VehicleNumber;
                    ccr.VehName = veh.Name;
                    ccr.VehPhone = veh.Phone;
                    ccr.VehType = veh.VehicleType;
                    ccr.Vehx = lpl.VehicleModel;
                    ccr.VehCJ = lpl.FrameNumber;
                    ccr.VehFDJ = lpl.EngineNumber;
                    ccr.TotalZ = lpl.TotalWeight.ToString();
                    ccr.VehCheckDate = l.Veh_DLNewDate;
                    ccr.CheckDate = l.Veh_DLWorkDate;
                    ccr.UserName = l.CreatedBy;
                    // Every history row is marked as handled, because each comes from a stored
                    // inspection record.
                    ccr.VehStatus = "已办理";
                    lccr.Add(ccr);
                    i = i + 1;
                }
            }
            return lccr;
        }
        /// <summary>
        /// 车辆年检详细（含搜索）
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <param name="owner"></param>
        /// <param name="vehNum"></param>
        /// <param name="sign"></param>
        public IList<Common.CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner, string vehNum, int sign)
        {
            IList<Common.CheckResultModel> lccr = new List<Common.CheckResultModel>();//中间年检表
            try
            {
                int selectYear = Convert.ToInt32(year);
                int selectMonth = Convert.ToInt32(month);
                // Unlike the other callers, which pass 0, this overload passes the caller's sign
                // through to GetCheckAllData.
                IList<Common.CheckResultModel> lall = GetCheckAllData( owner,  selectYear,  selectMonth,  sign);

                IList<Common.CheckResultModel> lyb = lall.Where(v => v.VehStatus != null).ToList();
                IList<Common.CheckResultModel> lwb = lall.Where(v => v.VehStatus == null).ToList();
                // The plate filter runs after the split, so the same case-sensitive substring
                // match narrows all three lists; a null or empty vehNum leaves them unfiltered.
                if (!(string.IsNullOrEmpty(vehNum)))
                {
                    lall = lall.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    lyb = lyb.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    lwb = lwb.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }
                // Codes "0", "1", "2" select all, handled or not handled rows; any other code
                // returns an empty list.
                switch (typename)
                {
                    case "0":
                        lccr = lall;
                        break;
                    case "1":
                        lccr = lyb;
                        break;
                    case "2":
                        lccr = lwb;
                        break;
                };
                return lccr;
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
