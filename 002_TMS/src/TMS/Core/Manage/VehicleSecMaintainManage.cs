/*
 * Reads and updates secondary maintenance records for vehicles. Entity Framework handles
 * single-record writes, and raw ADO.NET queries on the same connection string build the list
 * views. GetVehicleSecMaintainTable builds a per-vehicle grid by joining each active vehicle with
 * its newest property license, operating license and maintenance record. SetSelCellColor,
 * SetSecMaintain and SetNextMaintainDate write colours, new records and next dates back through
 * one context held by the instance, so tracked entities persist across calls on the same object.
 * GetCurMonthErBao filters vehicles by maintenance in the current month and returns them as a
 * paged JSON payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using TMS.Core.DataService;
using System.Transactions;
using Newtonsoft.Json.Linq;


namespace TMS.Core.Manage
{
    /// <summary>
    /// 货运的二级维护管理
    /// </summary>
    public class VehicleSecMaintainManage
    {
        /// <summary>
        /// 二级维护管理
        /// </summary>
        public VehicleSecMaintainManage()
        {
        }

        /// <summary>
        /// 日志
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 数据库
        /// </summary>
        private Entities db = new Entities();


        /// <summary>
        /// 获取二级维护列表信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetVehicleSecMaintainTable(Veh_SecMaintain model)
        {
            // A null model and any exception both end in a null return; exceptions are logged but
            // not rethrown.
            try
            {
                if (model == null)
                    return null;

                
                // The query yields one row per active vehicle of the owner whose VehicleType
                // equals the literal in the final filter. Each row_number picks one companion row:
                // bh=1 is the most recently updated active property or operating license, and xh=1
                // is the maintenance record with the highest year, then season, then
                // LastSecMaintainId. Left joins keep vehicles that lack these rows. Missing or
                // pre-1901 dates become 1900-01-01. A vehicle with no maintenance record shows its
                // property license RegisterDate as MaintainDate, with SecId 0, IsDone 0 and
                // SelColor '0'.
                string sqlStr = @"-- 序号，车牌号，车主姓名，车辆类型，核定载质量，发动机号，车架号，营运证登记日期，营运证月份，上次二保日期，本次二保日期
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
	where [Owner]=@owner
	and [Status]=1
) b
on a.Id = b.vehicleId and b.xh=1
where a.[Owner]=@owner
and a.[Status]=1
and a.[VehicleType]='营运'
";
                // The command is built with plain ADO.NET over the context's connection string
                // rather than through the context itself.
                SqlConnection cnn = new SqlConnection();
                cnn.ConnectionString = this.db.Database.Connection.ConnectionString;
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                cmd.CommandText = sqlStr;
                // A null owner is sent as an empty string, since a parameter whose value is null
                // counts as not supplied; an empty owner then matches only rows whose Owner is
                // empty.
                cmd.Parameters.AddWithValue("@owner", (object)model.Owner ?? string.Empty);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it again afterwards, so no
                // explicit Open is needed.
                adapter.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                log.Error("查询二级维护信息出错，错误信息：", ex);
                return null;
            }
        
        }

        /// <summary>
        /// 设置二级维护单元格选中颜色
        /// </summary>
        /// <param name="secList"></param>
        /// <returns></returns>
        public string SetSelCellColor(List<Veh_SecMaintain> secList)
        {
            // A null or empty list returns the status string without touching the database.
            if (secList == null || secList.Count == 0)
                return "空数据";
            try
            {
                // The scope joins every SaveChanges in the loop into one transaction; if any save
                // throws, Complete is never reached and disposing the scope rolls back the rows
                // already saved.
                using (TransactionScope trans = new TransactionScope())
                {
                    foreach (Veh_SecMaintain veh in secList)
                    {
                        // An Id that matches no row is skipped rather than failing the batch.
                        Veh_SecMaintain moVeh = this.db.Veh_SecMaintain.Find(veh.Id);
                        if (moVeh == null)
                            continue;
                        // The literal White clears the colour and marks the record not done; any
                        // other value, null included, is stored as the colour and marks the record
                        // done.
                        if (veh.SelColor == "White")
                        {
                            moVeh.SelColor = null;
                            moVeh.IsDone = 0; //未完成
                        }
                        else
                        {
                            moVeh.SelColor = veh.SelColor;
                            moVeh.IsDone = 1; //已完成
                        }
                        // UpdatedBy comes from the incoming item, UpdatedDate from the server
                        // clock.
                        moVeh.UpdatedBy = veh.UpdatedBy;
                        moVeh.UpdatedDate = DateTime.Now;

                        this.db.Veh_SecMaintain.Attach(moVeh);
                        // The Modified state marks every property for update, so the whole row is
                        // written back, not only the changed columns.
                        this.db.Entry<Veh_SecMaintain>(moVeh).State = System.Data.Entity.EntityState.Modified;
                        // Each item is saved separately; the updates are atomic only because of
                        // the enclosing scope.
                        this.db.SaveChanges();
                    }
                    trans.Complete();
                }
                return "成功";
            }
            catch (Exception ex)
            {
                // The exception message becomes the returned status; nothing is logged here.
                return ex.Message;
            }
        }
        
        /// <summary>
        /// 新增二级维护
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SetSecMaintain(Veh_SecMaintain model)
        {
            if (model == null)
                return "空数据";
            try
            {
                // Both timestamps come from the server clock and overwrite whatever the caller
                // supplied.
                model.CreatedDate = DateTime.Now;
                model.UpdatedDate = DateTime.Now;

                this.db.Veh_SecMaintain.Add(model);
                // The grid query treats the new row as the vehicle's current record only if its
                // Status is 1, its Owner matches, and it ranks first by year, season and
                // LastSecMaintainId.
                this.db.SaveChanges()
                    ;
                return "成功";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 设置下次二保日期
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SetNextMaintainDate(Veh_SecMaintain model)
        {
            // Returns separate status strings for a null model, an Id with no row, success, and an
            // exception message.
            try
            {
                if (model == null)
                    return "无条件";
                // Find looks the row up by primary key; only NextMaintainDate and UpdatedBy are
                // taken from the model, and its other values are ignored.
                Veh_SecMaintain moVeh = this.db.Veh_SecMaintain.Find(model.Id);
                if (moVeh != null)
                {
                    moVeh.NextMaintainDate = model.NextMaintainDate;
                    moVeh.UpdatedBy = model.UpdatedBy;
                    moVeh.UpdatedDate = DateTime.Now;

                    this.db.Veh_SecMaintain.Attach(moVeh);
                    this.db.Entry<Veh_SecMaintain>(moVeh).State = System.Data.Entity.EntityState.Modified;
                    this.db.SaveChanges();
                    return "成功";
                }
                return "不存在";
            }
            catch (Exception ex)
            {
                // Unlike the other write methods, this one logs the exception before returning its
                // message.
                log.Error("更新本次二保日期出错，错误信息：", ex);
                return ex.Message;
            }
        }          
        
        #region 本月维护API

        /// <summary>
        /// 获取本月维护的车辆List
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="vehicleNumber"></param>
        /// <param name="type"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public Model.apiListJObjectModel GetCurMonthErBao(string companyId, string vehicleNumber,
            int type, int pageNum, int pageSize)
        {
            // The model is created outside the try so the catch can fill in an error code; the
            // method always returns a non-null model.
            Model.apiListJObjectModel model = new Model.apiListJObjectModel();
            try
            {

                // OpDate keeps the latest MaintainDate only when its year-month, the first seven
                // characters of style 120, equals the current one, and the outer filter drops rows
                // where OpDate is null. The integer type is formatted straight into the SQL: 0
                // keeps all rows, 1 keeps OpStatus 1 and 2 keeps OpStatus 0. An empty plate number
                // disables the plate filter.
                string sqlStr = string.Format(@"
select VehicleNum,CheZhuName,StartYingYunDate,OpDate,OpStatus,CompanyId 
from 
( 
	select a.VehicleNumber as VehicleNum,a.Name as CheZhuName,b.PLRegisterDate as StartYingYunDate,a.Owner as CompanyId,a.LossMark as losssign,
	case when CONVERT(varchar(7),MaintainDate,120) = CONVERT(varchar(7),GETDATE(),120) then MaintainDate
	else null end as OpDate, 
	case 
	when CONVERT(varchar(7),MaintainDate,120) <= CONVERT(varchar(7),GETDATE(),120) then 1
	else 0 end as OpStatus  
	from VehicleInfo a 
	left outer join Veh_OperatLicense b
	on a.Id = b.VehicleId 
	left outer join 
	(
		select ROW_NUMBER() over(partition by vehicleId order by maintainDate desc) as bh,VehicleId,MaintainDate 
		from Veh_SecMaintain
		where Owner=@companyId and Status=1
	) c
	on a.id = c.VehicleId and c.bh=1
	where a.Owner=@companyId
	and a.Status=1  /*不是被删除的*/  
 ) t 
 where t.OpDate is not null  
 and t.CompanyId =@companyId
 and (@vehicleNumber='' or VehicleNum=@vehicleNumber)
 and ({0}=0 or {0}=1 and OpStatus=1 or {0}=2 and OpStatus=0)
 order by t.StartYingYunDate desc

", type);
                SqlConnection cnn = new SqlConnection();
                cnn.ConnectionString = this.db.Database.Connection.ConnectionString;
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                cmd.CommandText = sqlStr;
                // Null arguments are sent as empty strings; for @vehicleNumber, this turns the
                // plate filter off.
                cmd.Parameters.AddWithValue("@companyId", (object)companyId ?? string.Empty);
                cmd.Parameters.AddWithValue("@vehicleNumber", (object)vehicleNumber ?? string.Empty);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                DataTable srcDatas = new DataTable();
                adapter.Fill(srcDatas);

                // Success is set before paging, and the catch overwrites it if paging or JSON
                // building throws.
                model.code = "0";
                model.message = "查询记录成功";
                if (srcDatas != null)
                {
                    // Paging happens in memory: the whole filtered result is loaded, and only the
                    // requested slice is copied into a clone with the same columns.
                    int totalCount = srcDatas.Rows.Count;
                    int start = 0;
                    int end = 0;
                    DataTable dt = srcDatas.Clone();
                    // When every row fits on one page, the full table is returned whatever pageNum
                    // is.
                    if ((totalCount <= pageSize))
                    {
                        dt = srcDatas;
                    }
                    else
                    {
                        // With 25 rows and pageSize 10, page 2 gives start 10 and end 20. Page 3
                        // clips end from 30 to 25 and yields 5 rows. Page 4 has start 30 beyond
                        // end 25, so the slice is empty.
                        start = (pageNum - 1) * pageSize;
                        end = pageSize * pageNum;
                        if (end > totalCount) end = totalCount;
                        for (int i = start; i < end; i++)
                        {
                            dt.ImportRow(srcDatas.Rows[i]); //分页查询
                        }
                    }

                    JObject jHead = new JObject();
                    jHead.Add("PageNum", pageNum);
                    jHead.Add("PageSize", pageSize);
                    jHead.Add("TotalCount", totalCount);
                    // TotalPage rounds up by integer division: 25 rows at pageSize 10 gives (25 +
                    // 9) / 10 = 3.
                    jHead.Add("TotalPage", (totalCount + pageSize - 1) / pageSize);
                    JArray arrayData = new JArray();
                    //循环加载
                    foreach (DataRow dr in dt.Rows)
                    {
                        JObject jData = new JObject();
                        jData.Add("VehicleNum", Convert.ToString(dr["VehicleNum"]));//车牌
                        jData.Add("CheZhuName", Convert.ToString(dr["CheZhuName"]));//车主姓名
                        // Convert.ToString turns DBNull into an empty string and formats DateTime
                        // values by the current culture.
                        jData.Add("StartYingYunDate", Convert.ToString(dr["StartYingYunDate"]));//登记日期yyyy-MM-dd
                        jData.Add("OpDate", Convert.ToString(dr["OpDate"]));	//yyyy-MM-dd
                        arrayData.Add(jData);
                    }
                    jHead.Add("PageData", arrayData);

                    model.datas = jHead; //添加数据

                }
                else
                {
                    model.datas = null;
                }

            }
            catch (Exception ex)
            {
                log.Error("查询记录出错，错误信息：", ex);
                // Errors come back as code -1 with the exception message and no data.
                model.code = "-1";
                model.message = ex.Message;
                model.datas = null;
            }
            return model;
        }

        #endregion
       
        
     
    }
}
