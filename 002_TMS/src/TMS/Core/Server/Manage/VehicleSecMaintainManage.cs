/*
 * Reads and updates second-level maintenance records (Veh_SecMaintain) for a company's active
 * vehicles whose type matches the operating-vehicle prefix. Two raw SQL queries run on the
 * context's connection string. One returns a grid DataTable and the other a paged JSON list of
 * this month's maintenance. Three Entity Framework methods write through the shared context field
 * and report results as message strings. IsDone links the writers and the readers: SetSelCellColor
 * sets 0 or 1, SetSecMaintain sets 2 on the record it replaces, and GetCurMonthErBao reads 2 as
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Data.Entity;
using TMS.Core.Model;
using Newtonsoft.Json.Linq;

namespace TMS.Core.Server.Manage
{
    public class VehicleSecMaintainManage
    {
        /// <summary>
        /// Shared by every method of one instance, so entities loaded by Find stay tracked between
        /// calls; the SQL methods only borrow its connection string.
        /// </summary>
        Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 获取传表格数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetVehicleSecMaintainTable(Veh_SecMaintain model)
        {
            try
            {
                // A null model gives null, the same result as a failed query, so callers cannot
                // tell the two apart.
                if (model == null) return null;
                string sql = @"-- 序号，车牌号，车主姓名，车辆类型，核定载质量，发动机号，车架号，营运证登记日期，营运证月份，上次二保日期，本次二保日期
select a.id as vehicleId,
isnull(a.vehicleNumber,'') as vehicleNumber, --车牌号
isnull(a.Name,'') as Name,		--姓名
isnull(a.[VehicleType],'') as VehicleType,	-- 车辆类型
pl.[LoadWeight],	-- 核定载质量
isnull(pl.[EngineNumber],'') as EngineNumber,	-- 发动机号
isnull(pl.[FrameNumber],'') as FrameNumber,	-- 车架号
case when ol.PLRegisterDate is null or year(ol.PLRegisterDate)<=1900 then cast('1900-01-01' as datetime) else ol.PLRegisterDate end as RegisterDate, -- 营运证登记日期 
case when ol.PLRegisterDate is null or year(ol.PLRegisterDate)<=1900 then null else month(ol.PLRegisterDate) end as yyMonth,	--营运证月份
case when b.id is null then 
	case when pl.RegisterDate is null or year(pl.RegisterDate)<=1900 then cast('1900-01-01' as datetime) 
		else pl.RegisterDate 
	end 
else 
	case when b.[MaintainDate] is null or year(b.[MaintainDate])<=1900 then cast('1900-01-01' as datetime) else b.[MaintainDate] end
end as [MaintainDate],
b.NextMaintainDate,--dateadd(yy,1,case when b.id is null then pl.RegisterDate else b.NextMaintainDate end) as [NextMaintainDate],
case when b.id is null then 0 else b.IsDone end as IsDone,
case when b.id is null then '0' else b.SelColor end as SelColor,
isnull(b.Id,0) as SecId,
isnull(ol.OperatNumber,'') as OperatNumber --营运证号
from VehicleInfo a
left outer join 
(
	select *,row_number() over(partition by vehicleId order by updateddate desc) as bh
	from [dbo].[Veh_PropertyLicense]
	where status=1
) pl
on a.Id = pl.VehicleId and pl.[Status]=1 and pl.bh=1
left outer join 
(
	select *,row_number() over(partition by vehicleId order by updateddate desc) as bh
	from [dbo].[Veh_OperatLicense]
	where status=1
) ol
on a.Id = ol.VehicleId and ol.[Status]=1 and ol.bh=1
left outer join
(
	select row_number() over(partition by vehicleId order by [MaintainYear] desc,[MaintainSeason] desc,LastSecMaintainId desc) as xh,
			*
	from Veh_SecMaintain
	where [Owner]=@Owner
	and [Status]=1
) b
on a.Id = b.vehicleId and b.xh=1
where a.[Owner]=@Owner
and a.[Status]=1
and a.[VehicleType] like '营运%'
";
                // The query returns one row per active vehicle of the owner. Each joined subquery
                // uses row_number to keep a single row: the property and operating licences keep
                // their most recently updated active row, and maintenance keeps its newest row by
                // year, then season, then LastSecMaintainId. So season 3 of a later year beats
                // season 4 of an earlier one. Missing or pre-1901 dates become the 1900-01-01
                // sentinel. A vehicle with no maintenance row takes MaintainDate from the property
                // licence RegisterDate, with IsDone 0, SelColor '0' and SecId 0.
                System.Data.SqlClient.SqlConnection conn = new SqlConnection();
                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection and closes it again when done.
                conn.ConnectionString = db.Database.Connection.ConnectionString;
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                // A null Owner is sent as an empty string rather than DBNull, so the comparison
                // stays an ordinary string match.
                cmd.Parameters.AddWithValue("@Owner", (object)model.Owner ?? string.Empty);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                log.Error("查询二级维护信息出错，错误信息：",e);
                return null;
            }
        }
        /// <summary>
        /// 设置二级维护表格单元格选中颜色
        /// </summary>
        /// <param name="secList"></param>
        /// <returns></returns>
        public string SetSelCellColor(List<Veh_SecMaintain> secList)
        {
            // Results are message strings: "成功" on success, an exception message on failure, and
            // this marker for a null or empty list.
            if (secList == null || secList.Count == 0)
                return "空数据";
            try
            {
                // Each record calls SaveChanges, but nothing commits until ts.Complete, so one
                // failure rolls back every row of the batch.
                using (TransactionScope ts = new TransactionScope())
                {
                    foreach (Veh_SecMaintain model in secList)
                    {
                        Veh_SecMaintain sec = db.Veh_SecMaintain.Find(model.Id);
                        // Ids with no stored record are skipped without error.
                        if (sec == null)
                            continue;
                        // "White" clears the colour and resets IsDone to 0. Any other value, null
                        // included, is stored and sets IsDone to 1.
                        if (model.SelColor == "White")
                        {
                            sec.SelColor = null;
                            sec.IsDone = 0;
                        }
                        else
                        {
                            sec.SelColor = model.SelColor;
                            sec.IsDone = 1;
                        }
                        sec.UpdatedBy = model.UpdatedBy;
                        sec.UpdatedDate = DateTime.Now;
                        db.Veh_SecMaintain.Attach(sec);
                        // Marking the entity Modified makes SaveChanges write every column, not
                        // only the ones changed above.
                        db.Entry<Veh_SecMaintain>(sec).State = EntityState.Modified;
                        db.SaveChanges();
                    }
                    ts.Complete();
                }
                return "成功";
            }
            catch (Exception e)
            {
                // The scope is disposed without Complete, so earlier saves in the batch are rolled
                // back.
                return e.Message;
            }
        }
        /// <summary>
        /// 添加二级维护记录
        /// </summary>
        /// <param name="model">要添加的二级维护记录</param>
        /// <returns>返回是否成功</returns>
        public string SetSecMaintain(Veh_SecMaintain model)
        {
            if (model == null)
                return "空数据";
            try
            {
                using (TransactionScope ts = new TransactionScope())
                {
                    
                    // Both timestamps use local server time.
                    model.CreatedDate = DateTime.Now;
                    model.UpdatedDate = DateTime.Now;
                    db.Veh_SecMaintain.Add(model);
                    // The new row is saved first; the previous record is then looked up by
                    // LastSecMaintainId inside the same transaction.
                    db.SaveChanges();
                    //更新上次维护记录的状态
                    Veh_SecMaintain lastmodel = db.Veh_SecMaintain.Find(model.LastSecMaintainId);
                    // A LastSecMaintainId that matches no record leaves only the insert. Otherwise
                    // the old record gets IsDone 2, the value the monthly listing counts as
                    // handled.
                    if (lastmodel != null)
                    {
                        lastmodel.IsDone = 2;
                        lastmodel.UpdatedDate = DateTime.Now;
                        db.Veh_SecMaintain.Attach(lastmodel);
                        db.Entry<Veh_SecMaintain>(lastmodel).State = EntityState.Modified;
                        db.SaveChanges();
                    }
                    ts.Complete();
                }
                
                return "成功";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        /// <summary>
        /// 设置下次二保维护时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SetNextMaintainDate(Veh_SecMaintain model)
        {
            try
            {
                if (model == null)
                    return "无条件";
                // Only NextMaintainDate and UpdatedBy are copied from the input. A single
                // SaveChanges needs no transaction scope.
                Veh_SecMaintain sec = db.Veh_SecMaintain.Find(model.Id);
                if (sec != null)
                {
                    sec.NextMaintainDate = model.NextMaintainDate;
                    sec.UpdatedBy = model.UpdatedBy;
                    sec.UpdatedDate = DateTime.Now;
                    db.Veh_SecMaintain.Attach(sec);
                    db.Entry<Veh_SecMaintain>(sec).State = EntityState.Modified;
                    db.SaveChanges();
                    return "成功";
                }
                // An unknown id returns a message instead of throwing.
                return "不存在";
            }
            catch (Exception e)
            {
                log.Error("更新本次二保日期出错，错误信息：",e);
                return e.Message;
            }
        }
        /// <summary>
        /// 获取当前月应该二保的车辆
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="vehicleNumber"></param>
        /// <param name="type"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public apiListJObjectModel GetCurMonthErBao(string companyId,string vehicleNumber,int type,int pageNum,int pageSize)
        {
            // The same model is returned on success and on error; code and message say which.
            apiListJObjectModel model = new apiListJObjectModel();
            // In the query, subquery c keeps only this company's maintenance rows dated in the
            // current year-month, newest per vehicle. OpDate is set only when that date falls in
            // the current month, and the outer filter drops rows without OpDate, so only vehicles
            // maintained this month appear. @Type 1 returns all, 2 only OpStatus 2, 3 only
            // OpStatus below 2; any other value returns nothing. Results are ordered by
            // operating-licence date, newest first.
            try
            {
                //1:全部 2：已维护 3： 应维护
                string sql = @"
select VehicleNum,CheZhuName,StartYingYunDate,OpDate,--办理日期
		OpStatus,-- 办理状态
		CompanyId 
from 
( 
	select a.VehicleNumber as VehicleNum,a.Name as CheZhuName,b.PLRegisterDate as StartYingYunDate,a.Owner as CompanyId,a.LossMark as losssign,
	case when CONVERT(varchar(7),MaintainDate,120) = CONVERT(varchar(7),GETDATE(),120) then MaintainDate
	else null end as OpDate, 
	isnull(c.IsDone,0) as OpStatus --办理状态  2；已办理；小于2，未办理
	from VehicleInfo a	--车辆信息
	left outer join 
    (
	    select *,row_number() over(partition by vehicleId order by updateddate desc) as bh
	    from [dbo].[Veh_OperatLicense]
	    where status=1
    )  b				--营运信息
	on a.Id = b.VehicleId and b.bh=1
	left outer join 
	(
		select ROW_NUMBER() over(partition by vehicleId order by maintainDate desc) as bh,VehicleId,MaintainDate,IsDone --2 已办，否则，未办
		from Veh_SecMaintain
		where Convert(varchar(6),maintainDate,112)=CONVERT(varchar(6),getdate(),112)  --指定年月的数据
		and Owner=@CompanyId and Status=1
	) c			--二保办理信息
	on a.id = c.VehicleId and c.bh=1
	where a.Owner=@CompanyId and a.[VehicleType] like '营运%'
	and a.Status=1  /*不是被删除的*/  
 ) t 
 where t.OpDate is not null  
 and Year(t.OpDate)=Year(Getdate()) and Month(t.OpDate)=Month(Getdate())
 and t.CompanyId =@CompanyId
 and (@VehicleNumber='' or VehicleNum like '%' + @VehicleNumber + '%') 
 and (@Type=1 or @Type=2 and OpStatus=2 or @Type=3 and OpStatus<2)
 order by t.StartYingYunDate desc
";
                System.Data.SqlClient.SqlConnection conn = new SqlConnection();
                conn.ConnectionString = db.Database.Connection.ConnectionString;
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@CompanyId", (object)companyId ?? string.Empty);
                // A null vehicle number becomes an empty string, which turns off the substring
                // filter in the query.
                cmd.Parameters.AddWithValue("@VehicleNumber", (object)vehicleNumber ?? string.Empty);
                cmd.Parameters.AddWithValue("@Type", type);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                model.code = "0";
                model.message = "查询记录成功";
                if (dt != null)
                {
                    // Paging runs in memory after every matching row has been fetched.
                    int totalCount = dt.Rows.Count;
                    DataTable dtnew = dt.Clone();//创建与dt相同的结构
                    // When the rows fit in one page, the whole table is returned whatever pageNum
                    // is. Example: 25 rows, pageSize 10, pageNum 3 gives startIndex 20 and
                    // endIndex 30, capped to 25, so rows 20 to 24 are copied. A pageNum past the
                    // end copies none.
                    if (totalCount > pageSize)
                    {
                        int startIndex = (pageNum - 1) * pageSize;
                        int endIndex = pageSize * pageNum;
                        if (endIndex > totalCount)
                            endIndex = totalCount;
                        for (int i = startIndex; i < endIndex; i++)
                        {
                            dtnew.ImportRow(dt.Rows[i]);
                        }
                    }
                    else
                    {
                        dtnew = dt;
                    }
                    Newtonsoft.Json.Linq.JObject rsObj = new Newtonsoft.Json.Linq.JObject();
                    rsObj.Add("PageNum", pageNum);
                    rsObj.Add("PageSize", pageSize);
                    rsObj.Add("TotalCount", totalCount);
                    // Integer division plus one: 25 rows at pageSize 10 give 2 + 1 = 3. A pageSize
                    // of 0 throws here and is caught below.
                    rsObj.Add("TotalPage", (totalCount / pageSize) + 1);
                    Newtonsoft.Json.Linq.JArray array = new Newtonsoft.Json.Linq.JArray();
                    foreach (DataRow dr in dtnew.Rows)
                    {
                        Newtonsoft.Json.Linq.JObject item = new Newtonsoft.Json.Linq.JObject();
                        // Only four columns are sent; OpStatus and CompanyId stay out of the JSON.
                        // Convert.ToString turns DBNull into an empty string.
                        item.Add("VehicleNum",Convert.ToString(dr["VehicleNum"]));
                        item.Add("CheZhuName", Convert.ToString(dr["CheZhuName"]));
                        item.Add("StartYingYunDate", Convert.ToString(dr["StartYingYunDate"]));
                        item.Add("OpDate", Convert.ToString(dr["OpDate"]));
                        array.Add(item);
                    }
                    rsObj.Add("PageData", array);
                    model.datas = rsObj;
                }
                else
                {
                    model.datas = null;
                }
            }
            catch (Exception e)
            {
                log.Error("查询记录出错，错误信息：",e);
                // "-1" marks failure, and datas is cleared so no partial page is returned.
                model.code = "-1";
                model.message = e.Message;
                model.datas = null;
            }
            return model;
        }
    }
}
