/*
 * Serves the vehicle inspection (审验) screens for one owning company. It records a new inspection
 * transaction against a vehicle's driving licence, and it reports which vehicles due for
 * inspection have or have not been handled. The private raw SQL query is the single data source
 * for the monthly chart and both detail lists, which then split its rows by whether VehStatus is
 * null. The history list reads the entity sets directly instead. All methods share one Entities
 * context created with the instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using TMS.Core.DataService;
using TMS.Core.Common;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 资质审验新版
    /// </summary>
    public class CheckVehManagement
    {
        /// <summary>
        /// One context serves every method of this instance; createCheckVeh's update and insert are
        /// both tracked here and written by a single SaveChanges.
        /// </summary>
        private Entities db=new Entities();

        /// <summary>
        /// 开始办理业务
        /// </summary>
        /// <param name="modelc"></param>
        /// <param name="modeldl"></param>
        /// <returns></returns>
        public string createCheckVeh(TMS.Core.DataService.Veh_CheckPrefessional modelc, TMS.Core.DataService.Veh_DrivingLicense modeldl)
        {
            try
            {
                string r = "";
                // An Id of 0 means no driving licence was chosen, so the message text is returned
                // instead of a code and nothing is written.
                if (modeldl.Id == 0)
                {
                    r = "行驶证不存在，不能办理业务";
                }
                else
                {
                    var model = db.Veh_DrivingLicense.SingleOrDefault(m => m.Id == modeldl.Id);
                    if (model != null)
                    {
                        // Only these fields of the stored licence are overwritten, with the
                        // incoming Owner stored as UpdatedBy. The check record is added to the
                        // same unit, so the one SaveChanges commits both changes or throws for
                        // both.
                        model.ValidityDate = modeldl.ValidityDate;
                        model.ProcessNum = modeldl.ProcessNum;
                        model.Remark = modeldl.Remark;
                        model.UpdatedBy = modeldl.Owner;
                        model.UpdatedDate = modeldl.UpdatedDate;
                        db.Veh_CheckPrefessional.Add(modelc);
                        db.SaveChanges();
                        // 010 reports success, and 011 reports that the licence Id was not found
                        // in the database.
                        r = "010";
                    }
                    else
                    {
                        r = "011";
                    }
                }

                return r;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取审验情况统计图
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public IList<CheckVeh> getFullCheckVeh(string year, string owner)
        {
            try
            {
                int y = Convert.ToInt32(year);
                IList<CheckVeh> list = new List<CheckVeh>();
                // A months value of 0 disables the month filter and sign 1 keeps every vehicle
                // type, so one query returns the owner's whole set, which is then grouped in
                // memory.
                var all = GetCheckAllData(owner, y, 0,1);
                for (int i = 1; i < 13; i++)
                {
                    // Rows are bucketed by the month of the next inspection date; .Value never
                    // meets null because the query excludes rows with a null ValidityDate.
                    IList<CheckResultModel> curallData = all.Where(v => v.VehCheckDate.Value.Month == i).ToList();
                    // VehStatus is the owner of the check record matched by the left join.
                    // Non-null means a record exists (handled) and null means none (not handled),
                    // so the second and third counts add up to the first.
                    IList<CheckResultModel> curbanData = all.Where(v => v.VehCheckDate.Value.Month == i && v.VehStatus != null).ToList();
                    IList<CheckResultModel> curnoData = all.Where(v => v.VehCheckDate.Value.Month == i && v.VehStatus == null).ToList();
                    CheckVeh veh = new CheckVeh();
                    IList<TMS.Core.Common.CheckVeh.operation> co = new List<TMS.Core.Common.CheckVeh.operation>();
                    var one = new TMS.Core.Common.CheckVeh.operation();
                    var two = new TMS.Core.Common.CheckVeh.operation();
                    var three = new TMS.Core.Common.CheckVeh.operation();
                    // Each month gets three entries in a fixed order (all, handled, not handled),
                    // and all twelve months are emitted even when their counts are zero.
                    veh.monthCon = i;
                    one.typeName = "全部业务";
                    one.vehCount = curallData.Count;
                    co.Add(one);

                    two.vehCount = curbanData.Count;
                    two.typeName = "已办业务";
                    co.Add(two);

                    three.typeName = "未办业务";
                    three.vehCount = curnoData.Count;
                    co.Add(three);

                    veh.contentC = co;
                    list.Add(veh);
                }
                return list;
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// 获取审验基础数据
        /// </summary>
        /// <returns></returns>
        private IList<CheckResultModel> GetCheckAllData(string owner, int years, int months,int sign)
        {
            // For each status-1 vehicle of the owner, the query keeps only the latest driving
            // licence (ROW_NUMBER by UpdatedDate, bh=1), the latest property licence, and the
            // latest check record whose Veh_DLNewDate falls in the next calendar year. Only a
            // next-year record marks a vehicle as handled. Vehicles without a dated licence are
            // dropped. A sign of 1 keeps all types, 2 all types but 非营运, and 3 only 非营运, because
            // AND binds before OR. A months value of 0 keeps every month; any other value keeps
            // licences expiring in that month.
            string sql = string.Format(@"select id = 0,   --Id默认为0
VehNum = a.VehicleNumber,  --车牌号
VehName = a.Name,          --车主姓名
VehPhone = a.Phone,        --车主手机
VehType = a.VehicleType,  --车辆类型
Vehx = vp.VehicleBrand,     --车辆型号
VehCJ = vp.FrameNumber,         --车架号
VehFDJ = vp.EngineNumber,       --发动机号
TotalZ = cast(vp.TotalWeight as varchar(20)),--总重量
VehCheckDate = vd.ValidityDate, -- 下次审验日期（也就是营运信息界面的截至日期）
CheckDate = vcp.Veh_DLWorkDate,   -- 审验日期
UserName =  vcp.CreatedBy,         -- 创建人
VehStatus = vcp.Owner            -- 状态 
from VehicleInfo a	--车辆信息
inner join 
(
	select ROW_NUMBER() over(partition by vehicleId order by UpdatedDate desc) as bh,vehicleId,ValidityDate
	from Veh_DrivingLicense
	where owner=@owner
	and status=1
) vd	--行驶证
on a.id = vd.VehicleId and vd.bh=1
left outer join
(
	select  ROW_NUMBER() over(partition by vehicleId order by Veh_DLNewDate desc) as bh,
            VehicleId,Veh_DLWorkDate ,CreatedBy,Owner
	from Veh_CheckPrefessional
	where owner=@owner
    and year(Veh_DLNewDate)=year(getdate())+1 --办理记录必须是 截至日期是明年的，说明是已经办理了得。今年的，是去年办理的
	and status=1
) vcp	--审车办理记录
on a.id = vcp.VehicleId and vcp.bh=1
left outer join
(
	select ROW_NUMBER() over(partition by vehicleId order by updatedDate desc) as bh,
           VehicleId, VehicleBrand,FrameNumber,EngineNumber,TotalWeight
	from Veh_PropertyLicense
	where owner=@owner 
	and status=1
) vp	--产权证
on a.id = vp.VehicleId and vp.bh=1
where a.Owner = @owner 
and ({3}=1 or {3}=2 and a.VehicleType<> '非营运' or {3}=3 and a.VehicleType='非营运') 
and a.Status = 1
and vd.ValidityDate is not null and year(vd.ValidityDate)>1900
--and year(vd.ValidityDate) <= {1} 
and (month(vd.ValidityDate)={2} or {2} = 0)  
 ", owner, years, months,sign);
            // The owner is bound as @owner, with null turned into an empty string, while the
            // integer arguments are formatted into the text. Columns map to CheckResultModel by
            // their aliases.
            System.Data.Entity.Infrastructure.DbRawSqlQuery<CheckResultModel> data = db.Database.SqlQuery<CheckResultModel>(sql, new SqlParameter("@owner", owner ?? string.Empty));
            IList<CheckResultModel> xx = data.ToList<CheckResultModel>();
            return xx;
        }

        /// <summary>
        /// 获取审验情况统计详情
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public IList<CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner)
        {
            IList<CheckResultModel> curList = new List<CheckResultModel>();
            try
            {
                int y =Convert.ToInt32(year);
                int m = Convert.ToInt32(month);
                var all = GetCheckAllData(owner, y, m,1);
                var banList = all.Where(v => v.VehStatus != null).ToList(); //办理业务
                var noList = all.Where(v => v.VehStatus == null).ToList();  //未办业务

                // A typename of 1 returns all rows, 2 the handled ones and 3 the unhandled ones;
                // any other value leaves the empty list created above.
                switch (typename)
                {
                    case "1":
                        curList = all;
                        break;
                    case "2":
                        curList = banList;
                        break;
                    case "3":
                        curList = noList;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw;
            }
            return curList;
        }

        /// <summary>
        /// 获取已经年审表格
        /// </summary>
        /// <param name="id"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<CheckResultModel> getCheckVehHistory(string id, string owner)
        {
            try
            {
                IList<CheckResultModel> reslist = new List<CheckResultModel>();
                int i = 1;
                // Ids are compared as strings. SingleOrDefault throws if more than one vehicle, or
                // more than one active property licence, matches.
                var modelvehicle = db.VehicleInfo.SingleOrDefault(m => m.Id.ToString() == id && m.Owner == owner);
                var modelvplicense = db.Veh_PropertyLicense.SingleOrDefault(m => m.VehicleId.ToString() == id && m.Owner == owner && m.Status>0); //车辆产权证
                var modelcheckveh = db.Veh_CheckPrefessional.Where(m => m.VehicleId.ToString() == id && m.Owner == owner && m.Status > 0); //车辆审验记录
                // Each active check record becomes one row, numbered from 1, but only when both
                // the vehicle and its property licence were found; otherwise the result is empty.
                foreach (var a in modelcheckveh)
                {
                    CheckResultModel model = new CheckResultModel();
                    if (modelvehicle != null && modelvplicense != null)
                    {
                        model.id = i;
                        model.VehNum = a.Veh_VehicleNumber;
                        model.VehName = modelvehicle.Name;
                        model.VehPhone = modelvehicle.Phone;
                        model.VehType = modelvehicle.VehicleType;
                        model.Vehx = modelvplicense.VehicleModel;
                        model.VehCJ = modelvplicense.FrameNumber;
                        model.VehFDJ = modelvplicense.EngineNumber;
                        model.TotalZ = modelvplicense.TotalWeight.ToString();
                        // Here VehCheckDate holds the record's Veh_DLNewDate, not the licence
                        // ValidityDate that the SQL query uses.
                        model.VehCheckDate = a.Veh_DLNewDate;
                        model.CheckDate = a.Veh_DLWorkDate;
                        model.UserName = a.CreatedBy;
                        model.VehStatus = "已办理";
                        reslist.Add(model);
                        i++;
                    }
                   
                }
                return reslist;
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取审验情况统计详情
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public IList<CheckResultModel> getCheckVehDetail(string year, string month, string typename, string owner,string vehNum,int sign)
        {
            IList<CheckResultModel> curList = new List<CheckResultModel>();
            try
            {
                int y = Convert.ToInt32(year);
                int m = Convert.ToInt32(month);
                // This works like the four-argument overload, except that the caller chooses sign
                // and the rows can be narrowed by plate number.
                var all = GetCheckAllData(owner, y, m,sign);
                var banList = all.Where(v => v.VehStatus != null).ToList(); //办理业务
                var noList = all.Where(v => v.VehStatus == null).ToList();  //未办业务
                // The plate filter is a substring match applied to each of the three lists after
                // the split, so whichever list typename picks is already narrowed; for example
                // "123" keeps only plates containing 123.
                if (!string.IsNullOrEmpty(vehNum))
                {
                    all = all.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    banList = banList.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    noList = noList.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }

                switch (typename)
                {
                    case "1":
                        curList = all;
                        break;
                    case "2":
                        curList = banList;
                        break;
                    case "3":
                        curList = noList;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw;
            }
            return curList;
        }
    }
}
