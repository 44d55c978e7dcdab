/*
 * Records vehicle insurance handling and reports, for one owner, which vehicles have had insurance
 * handled in a given year. cerateInsurance deserializes a handling record and insurance data from
 * JSON and saves them through the Entities context held in db. The report methods all go through
 * GetInsuranceAllData, a raw SQL query returning one row per vehicle. getFullInsurance counts
 * those rows per month, and the getInsuranceVehDetail overloads pick a subset by a type code. A
 * row counts as handled when its TFISign is non-null.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Data;
using System.Data.SqlClient;

using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Utility;
namespace TMS.Core.Manage
{
    public class InsuranceMagement
    {
        /// <summary>
        /// One context per instance, shared by every method, so entities tracked in one call stay
        /// tracked for later calls on the same object.
        /// </summary>
        Entities db = new Entities();
        
        /// <summary>
        /// 增加保险证信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string cerateInsurance(IList<object> list)
        {
            // Return codes: "0" when list is null, "010" after a successful save; any exception is
            // rethrown rather than turned into a code.
            string strOut = "0";
            try
            {
               
                if (list == null)
                {
                    return strOut;
                }
                // list must hold at least two JSON strings: index 0 is the handling record and
                // index 1 the insurance data; a shorter list throws an index exception.
                Veh_IPrefessional veh = JsonUtils.DeserializeJsonToObject<Veh_IPrefessional>(list[0].ToString());

                Veh_Insurance imodel = JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[1].ToString());
                // Looks up the existing insurance row by the Id in the posted data;
                // SingleOrDefault throws if more than one row matches.
                Veh_Insurance model = db.Veh_Insurance.SingleOrDefault(m => m.Id == imodel.Id);
                if (model == null)
                {
                    // 没有保险记录时不新增保险，只保存办理记录
                    model = new Veh_Insurance();
                }
                // Copies the TFI, BI and VST groups of fields onto the model; UpdatedDate comes
                // from the server clock, not from the input.
                model.TFICompany = imodel.TFICompany;
                model.TFINumber = imodel.TFINumber;
                model.ProcessNum = imodel.ProcessNum;
                model.TFIPrice = imodel.TFIPrice;
                model.TFIPayMethod = imodel.TFIPayMethod;
                model.TFIStartDate = imodel.TFIStartDate;
                model.TFIEndDate = imodel.TFIEndDate;
                model.BICompany = imodel.BICompany;
                model.BINumber = imodel.BINumber;
                model.BIPrice = imodel.BIPrice;
                model.BIPayMethod = imodel.BIPayMethod;
                model.BIStartDate = imodel.BIStartDate;
                model.BIEndDate = imodel.BIEndDate;
                model.VSTaxPrice = imodel.VSTaxPrice;
                model.VSTStartDate = imodel.VSTStartDate;
                model.VSTEndDate = imodel.VSTEndDate;
                model.UpdatedDate = DateTime.Now;
                model.UpdatedBy = imodel.UpdatedBy;
                model.Remark = imodel.Remark;
                // Only the handling record is added to the context, so the insurance model is
                // written by SaveChanges only when it was loaded above and is therefore tracked.
                db.Veh_IPrefessional.Add(veh);
                db.SaveChanges();
                strOut = "010";
            }
            catch (Exception ex)
            {
                throw;
            }
            return strOut;
          
        }

        /// <summary>
        /// 根据月份获取数据
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="years"></param>
        /// <param name="months"></param>
        /// <returns></returns>
        private IList<InsuranceResultModel> GetInsuranceAllData(string owner, int years, int months)
        {
            // One row per active vehicle of the owner whose latest driving-licence row (bh=1,
            // ordered by UpdatedDate) is active. The latest Veh_Insurance row supplies company
            // codes, turned into names through Sys_Dictionary. The latest Veh_IPrefessional row
            // created in the given year supplies the end dates. TFISign and BISign are '0' only
            // when that record exists with an end date from year 1900 on, else null. months=0
            // drops the month filter; with months=3, vehicles registered in March of the report
            // year or earlier are returned.
            string strSql = string.Format(@"	select	0 as id,a.VehicleNumber as VehNum,a.Name as VehName,a.Phone as Vehphone,
                    (select ItemName from Sys_Dictionary s1 where s1.ItemCode = vi.TFICompany and s1.status = 1 and s1.Owner =  @owner) as TFIConpany,
                    case when b.Id is null then null else case when b.TFIEndDate is null or year(b.TFIEndDate)<1900 then null else Convert(varchar(20),b.TFIEndDate,120) end end as TFIEndDate, 
					case when b.Id is null then null else case when b.TFIEndDate is null or year(b.TFIEndDate)<1900 then null else '0' end end as TFISign, 
					(select ItemName from Sys_Dictionary s2 where s2.ItemCode = vi.BICompany and s2.Status = 1 and s2.Owner =  @owner) as BICompany, 
					case when b.id is null then null else case when b.BIEndDate is null or year(b.BIEndDate)<1900 then null else Convert(varchar(20),b.BIEndDate,120) end end as BIEndDate, 
					case when b.id is null then null else case when b.BIEndDate is null or year(b.BIEndDate)<1900 then null else '0' end end as BISign, 
					b.CreatedBy as UserName,
                    b.Veh_IWorkDate as CheckDate
            from VehicleInfo a 
            inner join 
            (
                select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from [dbo].[Veh_DrivingLicense]
            ) vd
			on a.id = vd.vehicleId and vd.status=1 and vd.bh=1
            left outer join 
            (
               select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from [dbo].[Veh_Insurance] 
            ) vi 
            on a.id = vi.VehicleId and vi.bh=1
            left outer join
            (
                select ROW_NUMBER() over(partition by vehicleId order by CreatedDate desc) as bh, *
                from Veh_IPrefessional 
                where year(CreatedDate)={1} and Owner = @owner and status = 1
            ) b
            on a.id = b.VehicleId and b.bh = 1 
            where a.Owner = @owner and a.status = 1 
            and year(vd.RegisterDate)<={1}
            and (month(vd.RegisterDate)={2} or {2}=0)
", owner, years, months);
            // A null owner is sent as DBNull, and SQL equality with NULL is never true, so no rows
            // come back.
            var _vi = db.Database.SqlQuery<InsuranceResultModel>(strSql, new SqlParameter("@owner", (object)owner ?? DBNull.Value));
            // ToList runs the query here so callers receive a materialized list.
            var vehResult = _vi.ToList();

            return vehResult;
        }

        /// <summary>
        /// 查询保险车辆总计和分类统计
        /// </summary>
        /// <param name="year"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IList<checkVeh> getFullInsurance(string year, string owner)
        {
            IList<checkVeh> vehs = new List<checkVeh>();

            // A null year converts to 0; a non-numeric string throws FormatException.
            int years = Convert.ToInt32(year);
            IList<InsuranceResultModel> AllVehResult, DoVehResult, NoVehResult;
            // Runs the full query once per month from 1 to 12, so the result always has twelve
            // entries in month order.
            for (int i = 1; i < 13; i++)
            {
                AllVehResult = GetInsuranceAllData(owner, years, i);
                // Splits the rows into handled (TFISign set) and not handled; the two counts
                // always add up to the total.
                DoVehResult = AllVehResult.Where(v => v.TFISign != null).ToList();
                NoVehResult = AllVehResult.Where(v => v.TFISign == null).ToList();

                checkVeh cv = new checkVeh();
                IList<checkVeh.operation> con = new List<checkVeh.operation>();
                checkVeh.operation common = new checkVeh.operation();
                checkVeh.operation comYes = new checkVeh.operation();
                checkVeh.operation comNo = new checkVeh.operation();
                cv.monthCon = i;

                var vehVr = db.Veh_Insurance.Where(m => m.TFIEndDate.Value.Month == i&&m.TFIEndDate.Value.Year <= years && m.Owner == owner && m.Status > 0);

                // The three operation entries are added in a fixed order: all, handled, not
                // handled.
                common.typeName = "全部业务";
                common.vehCount = AllVehResult.Count;
                con.Add(common);

                comYes.typeName = "已办业务";
                comYes.vehCount = DoVehResult.Count;
                con.Add(comYes);

                comNo.typeName = "未办业务";
                comNo.vehCount = NoVehResult.Count;
                con.Add(comNo);

                cv.contentC = con;
                vehs.Add(cv);
            }

            return vehs;
        }

        /// <summary>
        /// 查询保险的详细信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="typename"></param>
        /// <returns></returns>
        public IList<InsuranceResultModel> getInsuranceVehDetail(string year, string month, string typename, string owner)
        {
            IList<InsuranceResultModel> result = new List<InsuranceResultModel>();
            try
            {
                // A null month converts to 0, which the query treats as every month.
                int years = Convert.ToInt32(year);
                int months = Convert.ToInt32(month);
                IList<InsuranceResultModel> VehResult = GetInsuranceAllData(owner, years, months);
                var VehResultAuditings = VehResult.Where(v => v.TFISign != null).ToList();
                var VehResultUnAuditings = VehResult.Where(v => v.TFISign == null).ToList();

                // "0" returns all rows, "1" the handled ones and "2" the rest; any other value
                // leaves result as the empty list.
                switch (typename)
                {
                    case "0":
                        result = VehResult;
                        break;
                    case "1":
                        result = VehResultAuditings;
                        break;
                    case "2":
                        result = VehResultUnAuditings;
                        break;
                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return result;
        }

        public IEnumerable<Veh_IPrefessional> getInsuranceHistory(string owner,string id)
        {
            try
            {
               // Returns a deferred query that runs when the caller enumerates it, outside this
               // try block; VehicleId is compared to id as text.
               var veh= db.Veh_IPrefessional.Where(m => m.Owner == owner & m.VehicleId.ToString() == id);
               return veh;
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Works like the four-argument overload but can also narrow the rows to plate numbers
        /// containing vehNum; a null or empty vehNum skips that filter.
        /// </summary>
        public IList<InsuranceResultModel> getInsuranceVehDetail(string year, string month, string typename, string owner, string vehNum)
        {

            IList<InsuranceResultModel> result = new List<InsuranceResultModel>();
            try
            {
                int years = Convert.ToInt32(year);
                int months = Convert.ToInt32(month);
                IList<InsuranceResultModel> VehResult = GetInsuranceAllData(owner, years, months);
                var VehResultAuditings = VehResult.Where(v => v.TFISign != null).ToList();
                var VehResultUnAuditings = VehResult.Where(v => v.TFISign == null).ToList();

                if (!string.IsNullOrEmpty(vehNum))
                {
                    // Filters each of the three in-memory lists the same way with a case-sensitive
                    // substring test, e.g. vehNum "12" matches "A123".
                    VehResult = VehResult.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    VehResultAuditings = VehResultAuditings.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    VehResultUnAuditings = VehResultUnAuditings.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }

                switch (typename)
                {
                    case "0":
                        result = VehResult;
                        break;
                    case "1":
                        result = VehResultAuditings;
                        break;
                    case "2":
                        result = VehResultUnAuditings;
                        break;
                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return result;
        }
    }
}
