/*
 * Stores and queries vehicle spending fee records through an Entity Framework context held in the
 * db field, and builds daily payment reports with raw SQL over that context's connection string.
 * Saving a batch checks its spending number against the highest receipt number recorded for the
 * owner under bill type 2, inserts the fee rows, then records the number used as a new
 * ReceiptNumber row, all inside one TransactionScope. The save, cancel and list methods log
 * failures through the shared static logger and return a message string or null. The two daily
 * report methods wrap their results in api models with code "0" on success or "-1" on failure.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using TMS.Core.Model;
using System.Linq.Expressions;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// Each instance creates its own Entities context, so entities loaded by one call stay tracked
    /// for later calls on the same instance.
    /// </summary>
    public class VehicleSpendingManage
    {
        /// <summary>
        /// The first element of the batch supplies the owner, spending number and audit fields for
        /// the whole batch. An empty batch makes model null, so reading SpendingNumber throws; the
        /// catch then returns that exception's message instead of "成功".
        /// </summary>
        public string SaveVehicleSpending(IEnumerable<TMS.Core.DataService.Veh_SpendingFee> vsfList)
        {
            try
            {
                if (vsfList == null)
                {
                    return "无参数"; 
                }

                using (TransactionScope scope = new TransactionScope())
                {
                    TMS.Core.DataService.Veh_SpendingFee model = vsfList.FirstOrDefault();
                    // A number that is not numeric throws a FormatException here, which is caught
                    // and returned as the message.
                    long curNum = long.Parse(model.SpendingNumber);

                    ReceiptNumberManage rnManage = new ReceiptNumberManage();
                    long maxNum = rnManage.GetMaxNumberByType(new TMS.Core.DataService.ReceiptNumber
                    {
                        Owner = model.Owner,
                        BillType = 2
                    });

                    // Example: rows carry "00000015" (curNum 15) and maxNum is 17, so every row is
                    // rewritten to "00000017". When maxNum is 15 or lower, the given number is
                    // kept as it is.
                    if (maxNum > curNum)
                    {
                        // PadLeft only adds zeros up to 8 digits and never shortens a longer
                        // number.
                        string newNum = maxNum.ToString().PadLeft(8, '0');

                        foreach (var ele in vsfList)
                        {
                            ele.SpendingNumber = newNum;
                        }
                    }

                    db.Veh_SpendingFee.AddRange(vsfList);

                    // This save runs inside the scope, so its inserts are rolled back if the
                    // ReceiptNumber save below fails.
                    int row = db.SaveChanges();

                    TMS.Core.DataService.ReceiptNumber rn = new TMS.Core.DataService.ReceiptNumber();
                    rn.BillType = 2;
                    rn.CreatedBy = model.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    rn.Id = 0L;
                    // The larger of the two values is recorded, which is the number actually
                    // stored on the fee rows.
                    rn.Number = (maxNum > curNum) ? maxNum : curNum;
                    rn.Owner = model.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = model.UpdatedBy;
                    rn.UpdatedDate = model.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();

                    // This is reached only after both saves succeed; any exception disposes the
                    // scope without completing it, which undoes both inserts.
                    scope.Complete();
                }

                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("保存车辆支出信息出错，错误信息：", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 查询车辆支出明细信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IEnumerable<DataService.Veh_SpendingFee> GetVehicleSpendingList(TMS.Core.DataService.Veh_SpendingFee model)
        {
            try
            {
                // A null filter returns null, the same result the catch gives on failure.
                if (model == null)
                {
                    return null;
                }

                // The query is deferred and is not run inside this try, so a query failure
                // surfaces when the caller enumerates the result, not here. An ItemCode or BUUser
                // of "0" means "any". BUUser may be a comma-separated list: a row matches when its user
                // is a whole entry of it (both sides wrapped in commas, so "12" does not match "112"). UpdatedDate
                // serves as the exclusive upper bound on PaymentDate. A Status of 0 means "any";
                // otherwise the stored status is the given value minus 899, so 900 selects status
                // 1.
                var list = db.Veh_SpendingFee.Where(m => m.Owner == model.Owner && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber)) &&
                    (string.IsNullOrEmpty(model.VehicleOwnerName) || m.VehicleOwnerName.Contains(model.VehicleOwnerName)) && (model.ItemCode == "0" || m.ItemCode == model.ItemCode)
                    && (model.BUUser == "0" || ("," + model.BUUser + ",").Contains("," + m.BUUser + ","))
                    && (string.IsNullOrEmpty(model.SpendingNumber) || m.SpendingNumber == model.SpendingNumber) &&
                    m.StartDate >= model.StartDate && m.EndDate < model.EndDate && m.PaymentDate >= model.PaymentDate && m.PaymentDate < model.UpdatedDate &&
                    (model.Status == 0 || m.Status == (int)(model.Status - 899)) ).Select(m => m);

                return list;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆支出明细信息出错，错误信息：", ex);
                return null;
            }
        }


        /// <summary>
        /// 作废车辆支出记录
        /// </summary>
        /// <param name="isCancel"></param>
        /// <param name="Id"></param>
        /// <param name="buuser"></param>
        /// <returns></returns>
        public string CancelVehicleSpendingReocrd(int isCancel, long Id, string buuser)
        {
            try
            {
                // Find checks entities this context already tracks before querying the database.
                DataService.Veh_SpendingFee model = db.Veh_SpendingFee.Find(Id);

                if (model != null)
                {
                    // isCancel is stored directly as the Status, so this method can set any status
                    // value, not only a cancelled one.
                    model.Status = isCancel;
                    model.UpdatedBy = buuser;
                    model.UpdatedDate = DateTime.Now;

                    db.Veh_SpendingFee.Attach(model);
                    // Setting the state to Modified marks every property as changed, so the update
                    // writes all columns of the row and not only the three set above.
                    db.Entry<DataService.Veh_SpendingFee>(model).State = EntityState.Modified;
                    db.SaveChanges();

                    return "成功";
                }
                else
                {
                    return "记录不存在";
                }
            }
            catch (Exception ex)
            {
                log.Error("作废车辆支出信息出错，错误信息：", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 获取当日支出车辆信息
        /// </summary>
        /// <returns></returns>
        public TMS.Core.Model.apiListJObjectModel GetCurDayPay(string companyId, int pageNum, int pageSize)
        {
            apiListJObjectModel result = new apiListJObjectModel();
            try
            {
                // The query sums today's SpendingAmounts per vehicle and skips rows with an empty
                // vehicle number. Because of the left join, a vehicle with no VehicleInfo match
                // still appears, with a null owner name. PayDate is the server's current date in
                // style 23 (yyyy-mm-dd).
                string strSql = @"
select VehicleNumber,CheZhuName,Price,CONVERT(varchar(100), GETDATE(), 23) as PayDate 
from
( 
	select a.VehicleNumber as VehicleNumber,b.Name as CheZhuName,CONVERT(FLOAT,SUM(SpendingAmounts)) as Price 
	from Veh_SpendingFee a 
	left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber and a.Owner=b.Owner 
	where a.Owner = @CompanyId and isnull(a.VehicleNumber,'')<>'' 
	and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23) 
	group by a.VehicleNumber,b.Name 
) t order by VehicleNumber 
";
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = conn;
                sqlCommand.CommandText = strSql;
                sqlCommand.Parameters.AddWithValue("@CompanyId", (object)companyId ?? DBNull.Value);
                SqlDataAdapter apter = new SqlDataAdapter(sqlCommand);
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it again once the rows are
                // read.
                apter.Fill(dt);

                result.code = "0";
                result.message = "查询当日支出成功";

                if (dt != null)
                {
                    int total = dt.Rows.Count;

                    DataTable dtTable = dt.Clone();

                    // When every row fits in one page, the full table is returned whatever pageNum
                    // is.
                    if (total <= pageSize)
                    {
                        dtTable = dt;
                    }
                    else//需要分页处理
                    {
                        // Example: total 25 and pageSize 10. Page 2 copies rows 10 to 19, and page
                        // 3 copies rows 20 to 24 because end is capped at 25. A start at or beyond
                        // total copies nothing.
                        int start = (pageNum - 1) * pageSize;
                        int end = pageSize * pageNum;
                        if (end > total)
                            end = total;//若计算后的结果大于数据行数，则重新赋值为结果数据行数

                        for (int i = start; i < end; i++)//结果us中生成分页后的数据
                        {
                            dtTable.ImportRow(dt.Rows[i]);
                        }
                    }

                    var obj = new JObject();
                    obj.Add("PageNum", pageNum);
                    obj.Add("PageSize", pageSize);
                    obj.Add("TotalCount", total);
                    // Example: total 25 with pageSize 10 gives 3, and total 20 also gives 3. A
                    // pageSize of 0 makes this division throw, and the catch then returns code
                    // "-1".
                    obj.Add("TotalPage", total / pageSize + 1);

                    var jarr = new JArray();

                    foreach (DataRow row in dtTable.Rows)
                    {
                        var jo = new JObject();

                        // Convert.ToString turns a DBNull, such as a missing owner name, into an
                        // empty string.
                        jo.Add("VehicleNumber", Convert.ToString(row["VehicleNumber"]));
                        jo.Add("CheZhuName", Convert.ToString(row["CheZhuName"]));
                        jo.Add("Price", Convert.ToString(row["Price"]));
                        jo.Add("PayDate", Convert.ToString(row["PayDate"]));

                        jarr.Add(jo);
                    }
                    obj.Add("PageData", jarr);
                    result.datas = obj;
                }
                else
                {
                    result.datas = null;
                }
            }
            catch (Exception ex)
            {
                log.Error("查询当日支出信息出错，错误信息：", ex);
                result.code = "-1";
                result.message = ex.Message;
                result.datas = null;
            }
            return result;
        }

        /// <summary>
        /// 车辆查询当日支出明细
        /// </summary>
        /// <returns></returns>
        public TMS.Core.Model.apiListDataTableModel GetCurDayPayDetails(string companyId, string vehicleNumber)
        {
            apiListDataTableModel result = new apiListDataTableModel();
            try
            {
                // The first statement copies each of today's fee rows for the vehicle into the
                // temp table #ls. Its name is looked up in Sys_Dictionary under DictCode
                // 'VehicleIncomeType', and bh numbers the rows by ItemCode. The second statement
                // appends a '合计' total row with bh 9999999, so ordering by bh puts it last. With
                // no matching rows, only the total row comes back, and isnull makes its price 0.
                string strSql = @"
select (select ItemName from [dbo].Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleIncomeType') as Name,SpendingAmounts as Price 
,row_number() over(order by a.ItemCode) as bh
into #ls
from Veh_SpendingFee a 
left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber and a.Owner=b.Owner 
where a.Owner =@CompanyId
and a.VehicleNumber=@VehicleNumber and isnull(a.VehicleNumber,'')<>'' 
and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23) 
order by Name

select Name,Price
from (
select * from #ls union 
select '合计' as name,isnull(sum(Price),0),9999999 from #ls
) b
order by bh

";

                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = conn;
                sqlCommand.CommandText = strSql;
                sqlCommand.Parameters.AddWithValue("@CompanyId", (object)companyId ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@VehicleNumber", (object)vehicleNumber ?? DBNull.Value);
                SqlDataAdapter apter = new SqlDataAdapter(sqlCommand);
                DataTable dt = new DataTable();
                apter.Fill(dt);

                result.code = "0";
                result.message = "查询当日支出明细成功";
                // The whole DataTable is returned unpaged, including the total row.
                result.datas = dt;
            }
            catch (Exception ex)
            {
                log.Error("查询当日支出明细信息出错，错误信息：", ex);
                result.code = "-1";
                result.message = ex.Message;
                result.datas = null;
            }
            return result;
        }

        /// <summary>
        /// All methods share this context, so entities tracked by one call are seen by later calls
        /// on the same instance.
        /// </summary>
        TMS.Core.DataService.Entities db = new TMS.Core.DataService.Entities();
        /// <summary>
        /// The logger is static and named after the declaring class, so every instance writes to
        /// the same log4net logger.
        /// </summary>
        private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
