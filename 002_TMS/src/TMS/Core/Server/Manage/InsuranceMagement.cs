/*
 * Builds and reads vehicle insurance data for one owner through a single shared entity context.
 * The write path saves a new handling record and, when a matching insurance row exists, copies the
 * submitted insurance fields onto it. The read paths all start from one raw SQL query that gives
 * one row per active vehicle with its latest compulsory and commercial insurance and any handling
 * record ending next year. That result set is then grouped into twelve monthly counts or filtered
 * into detail lists. A non-null TFISign on a row is what counts as "handled".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using System.Transactions;
using TMS.Core.Common;
using System.Data.SqlClient;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 保险管理列表
    /// </summary>
    public class InsuranceMagement
    {
        /// <summary>
        /// One context per instance, shared by every method, so entities loaded or added in one
        /// call stay tracked for later calls on the same object.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// Expects list[0] to be the JSON of a Veh_IPrefessional and list[1] the JSON of a
        /// Veh_Insurance, so a list with fewer than two items fails on indexing.
        /// </summary>
        public string cerateInsurance(IList<object> list)
        {
            try
            {
                if (list == null)
                {
                    return "0";
                }
                // The handling record is added whether or not the insurance update below finds its
                // row.
                Veh_IPrefessional model = Utility.JsonUtils.DeserializeJsonToObject<Veh_IPrefessional>(list[0].ToString());
                Veh_Insurance imodel = Utility.JsonUtils.DeserializeJsonToObject<Veh_Insurance>(list[1].ToString());

                // SingleOrDefault throws if more than one insurance row shares the Id.
                Veh_Insurance u = db.Veh_Insurance.SingleOrDefault(m => m.Id == imodel.Id);

                // When no stored row matches the submitted Id, nothing is updated, but the
                // handling record is still saved.
                if (u != null && imodel != null)
                {
                    u.TFICompany = imodel.TFICompany;
                    u.TFINumber = imodel.TFINumber;
                    u.ProcessNum = imodel.ProcessNum;
                    u.TFIPrice = imodel.TFIPrice;
                    u.TFIPayMethod = imodel.TFIPayMethod;
                    u.TFIStartDate = imodel.TFIStartDate;
                    u.TFIEndDate = imodel.TFIEndDate;
                    u.BICompany = imodel.BICompany;
                    u.BINumber = imodel.BINumber;
                    u.BIPrice = imodel.BIPrice;
                    u.BIPayMethod = imodel.BIPayMethod;
                    u.BIStartDate = imodel.BIStartDate;
                    u.BIEndDate = imodel.BIEndDate;
                    u.VSTaxPrice = imodel.VSTaxPrice;
                    u.VSTStartDate = imodel.VSTStartDate;
                    u.VSTEndDate = imodel.VSTEndDate;
                    // UpdatedDate comes from the server clock, while UpdatedBy is taken from the
                    // submitted data.
                    u.UpdatedDate = DateTime.Now;
                    u.UpdatedBy = imodel.UpdatedBy;
                    u.Remark = imodel.Remark;
                }

                db.Veh_IPrefessional.Add(model);

                // One SaveChanges writes the field updates and the new handling record together.
                db.SaveChanges();

                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns one row per active vehicle of the owner that also has an active driving-licence
        /// row, which the inner join requires. Each joined subquery keeps only row number 1 per
        /// vehicle, meaning the latest by its own date. TFISign and BISign are filled only when a
        /// handling record ends in next calendar year. Only vehicles with a compulsory-insurance
        /// end date after 1900 are kept.
        /// </summary>
        private IList<InsuranceResultModel> GetInsuranceAllData(string owner, int years, int months)
        {
            // months is formatted into the SQL text as {2}, so months = 3 yields "month(...)=3 or
            // 3=0", which keeps March only. months = 0 yields "0=0", which keeps every month.
            string sql = string.Format(@"	
             select	0 as id,
a.VehicleNumber as VehNum,
a.Name as VehName,
a.Phone as Vehphone,
(select top 1 ItemName from Sys_Dictionary s1 where s1.ItemCode = tfi.TFICompany and s1.DictCode='InsuranceCompany' and s1.status = 1 and s1.Owner =  @owner) as TFICompany,
tfi.TFIEndDate,		--交强险截至日期
case when tfihis.Id is null then null else cast(tfihis.id as varchar(20)) end as TFISign,  --交强险办理标记
(select top 1 ItemName from Sys_Dictionary s2 where s2.ItemCode = bi.BICompany and s2.DictCode='InsuranceCompany' and s2.Status = 1 and s2.Owner =  @owner) as BICompany, 
bi.BIEndDate,		--商业险截至日期
case when bihis.Id is null then null else cast(bihis.id as varchar(20)) end as BISign,  --交强险办理标记 BISign, 
tfi.CreatedBy as UserName--,
--tfi.Veh_IWorkDate as CheckDate 
            from VehicleInfo a  --车辆信息表
            inner join 
            (
                select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* 
                from [dbo].[Veh_DrivingLicense]
	            where owner=@owner
	            and status=1
            ) vd  -- 行驶证表
			on a.id = vd.vehicleId and vd.status=1 and vd.bh=1
            left outer join 
            (
                select row_number() over(partition by vehicleId order by tfiendDate desc) as bh,* 
                from [dbo].[Veh_Insurance] 
				where owner=@owner and status=1
            ) tfi  --交强险
            on a.id = tfi.VehicleId and tfi.bh=1
			left outer join 
            (
                select row_number() over(partition by vehicleId order by biendDate desc) as bh,* 
                from [dbo].[Veh_Insurance] 
				where owner=@owner and status=1
            ) bi  --商业险
            on a.id = bi.VehicleId and bi.bh=1
            left outer join
            (
                select ROW_NUMBER() over(partition by vehicleId order by tfiendDate desc) as bh, *
                from Veh_IPrefessional 
                where Owner = @owner 
                and year(tfiendDate)=year(getdate())+1 --办理记录必须是 截至日期是明年的，说明是已经办理了得。今年的，是去年办理的
                and status = 1
            ) tfihis  --交强险办理记录
            on a.id = tfihis.VehicleId and tfihis.bh = 1 
            left outer join
            (
                select ROW_NUMBER() over(partition by vehicleId order by biendDate desc) as bh, *
                from Veh_IPrefessional 
                where Owner = @owner 
                and year(biendDate)=year(getdate())+1 --办理记录必须只看当年的
                and status = 1
            ) bihis  --商业险办理记录
            on a.id = bihis.VehicleId and bihis.bh = 1 
			----------- 条件
            where a.Owner = @owner and a.status = 1 
            --and (year(tfi.TFIEndDate)<={1} or year(bi.BIEndDate)<={1}) 
and (tfi.TFIEndDate is not null and year(tfi.TFIEndDate)>1900)
            and (month(tfi.TFIEndDate)={2} or {2}=0) 
",owner,years,months);

            // Owner goes in as a parameter, with null sent as DBNull.
            var data = db.Database.SqlQuery<InsuranceResultModel>(sql, new SqlParameter("@owner", (object)owner ?? DBNull.Value));
            IList<InsuranceResultModel> list = data.ToList();
            return list;
        }

        /// <summary>
        /// 获取保险管理列表
        /// </summary>
        public IList<CheckVeh> getFullInsurance(string year, string owner)
        {
            try
            {
                // A null year converts to 0, and non-numeric text throws a FormatException that
                // the catch rethrows.
                int years = Convert.ToInt32(year);

                IList<CheckVeh> list = new List<CheckVeh>();

                // Loads all months once and buckets them in memory, instead of running one query
                // per month.
                IList<InsuranceResultModel> MonTimeList = GetInsuranceAllData(owner, years, 0);

                // Always yields twelve entries for months 1 to 12, including months whose counts
                // are zero.
                for(int i=1;i<13;i++)
                {
                    var data = MonTimeList.Where(v => v.TFIEndDate.HasValue && v.TFIEndDate.Value.Month ==i).ToList();
                    // data3 and data5 split data on TFISign, so the first count equals the sum of
                    // the other two. For example, 5 rows in March, 2 of them with TFISign, give 5,
                    // 2 and 3.
                    var data3 = MonTimeList.Where(v => v.TFISign != null && v.TFIEndDate.HasValue && v.TFIEndDate.Value.Month==i).ToList();
                    var data5 = MonTimeList.Where(v => v.TFISign == null && v.TFIEndDate.HasValue && v.TFIEndDate.Value.Month ==i).ToList();
                    CheckVeh check = new CheckVeh();
                    IList<CheckVeh.operation> olist = new List<CheckVeh.operation>();
                    CheckVeh.operation operation = new CheckVeh.operation();
                    CheckVeh.operation operation3 = new CheckVeh.operation();
                    CheckVeh.operation operation5 = new CheckVeh.operation();
                    check.monthCon = i;
                    operation.typeName = "全部业务";
                    operation.vehCount = data.Count;
                    olist.Add(operation);
                    operation3.typeName = "已办业务";
                    operation3.vehCount = data3.Count;
                    olist.Add(operation3);
                    operation5.typeName = "未办业务";
                    operation5.vehCount = data5.Count;
                    olist.Add(operation5);
                    check.contentC = olist;
                    list.Add(check);
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// 查看供应商下年度，月份，操作类型下债详情
        /// </summary>
        public IList<InsuranceResultModel> getInsuranceVehDetail(string year, string month, string typename, string owner)
        {
            IList<InsuranceResultModel> vlist = new List<InsuranceResultModel>();
            try
            {
                // Month "0" disables the month filter in the query, so all months are returned.
                int years = Convert.ToInt32(year);
                int months = Convert.ToInt32(month);
                var data = GetInsuranceAllData(owner, years, months);
                var data3 = data.Where(v => v.TFISign != null).ToList();
                
                var data5 = data.Where(v => v.TFISign == null).ToList();
                // "1" gives all rows, "2" the handled ones and "3" the unhandled ones. Any other
                // value returns the empty list created above.
                switch (typename)
                {
                    case "1":
                        vlist = data;
                        break;
                    case "2":
                        vlist = data3;
                        break;
                    case "3":
                        vlist = data5;
                        break;
                }

            }
            catch (Exception)
            {
                throw;
            }

            return vlist;

        }

        /// <summary>
        /// 根据车辆的步骤查看此车辆的步骤信息
        /// </summary>
        public IEnumerable<Veh_IPrefessional> getInsuranceHistory(string owner,string id)
        {
            try
            {
                // The query is deferred and runs only when the caller enumerates it, on this
                // instance's context. VehicleId is compared as text with id.
                var q = from m in db.Veh_IPrefessional
                        where m.Owner == owner && m.VehicleId.ToString() == id
                        select m;
                return q;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 按车牌号搜索
        /// </summary>
        public IList<InsuranceResultModel> getInsuranceVehDetail(string year, string month, string typename, string owner, string vehNum)
        {
            IList<InsuranceResultModel> vlist = new List<InsuranceResultModel>();
            try
            {
                int years = Convert.ToInt32(year);
                int months = Convert.ToInt32(month);
                var data = GetInsuranceAllData(owner, years, months);
                var data3 = data.Where(v => v.TFISign != null).ToList();
                
                var data5 = data.Where(v => v.TFISign == null).ToList();
                // The plate filter is a case-sensitive substring match, applied after the
                // handled/unhandled split so all three lists stay consistent.
                if (!string.IsNullOrEmpty(vehNum))
                {
                    data = data.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    data3 = data3.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    data5 = data5.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }
                // Same selection codes as the overload without vehNum, and an unknown code also
                // gives an empty list here.
                switch (typename)
                {
                    case "1":
                        vlist = data;
                        break;
                    case "2":
                        vlist = data3;
                        break;
                    case "3":
                        vlist = data5;
                        break;
                }

            }
            catch (Exception)
            {
                throw;
            }

            return vlist;

        }
    }
}
