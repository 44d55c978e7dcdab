/*
 * Records driver income entries together with the prepaid-balance, arrears and receipt-number rows
 * that go with them. It also switches the status of an income row and its linked rows, and answers
 * several income, balance and summary queries. SaveDriverIncomeFee takes two JSON strings, adjusts
 * the receipt number against the stored maximum from ReceiptNumberManage, and writes all of its
 * rows inside one TransactionScope. CancelDriverIncomeReocrd finds the arrears and left-fee rows
 * through their DriverIncomeId and changes them along with the income row. All methods share the
 * instance's single Entities context, and every method catches its exceptions, logs them, and
 * returns a message string or null instead of throwing.
 */
namespace TMS.Core.Server.Manage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TMS.Core.DataService;
    using TMS.Core.Utility;
    using System.Data.SqlClient;
    using System.Data;
    using System.Transactions;

    /// <summary>
    /// 驾驶员收入操作
    /// </summary>
    public class DriverIncomeManage
    {
        /// <summary>
        /// 数据上下文
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// 日志实例
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 保存驾驶员收入信息
        /// </summary>
        /// <param name="jsonList">保存的集合</param>
        /// <param name="preList">预存金额集合</param>
        /// <returns>是否保存成功</returns>
        public string SaveDriverIncomeFee(string jsonList, string preList)
        {
            // Any failure inside this block skips tran.Complete, so disposing the scope rolls back
            // every SaveChanges already made; the exception message is then returned to the
            // caller.
            try
            {
                // jsonList is expected to be a JSON array of Drv_IncomeFee objects that all belong
                // to one receipt.
                IEnumerable<Drv_IncomeFee> list = JsonUtils.DeserializeJsonToList<Drv_IncomeFee>(jsonList);
                // An empty array passes this check, and the later read of first.ReceiptNumber then
                // throws; the catch block returns that exception's message.
                if (list == null)
                {
                    return "无参数";
                }

                // The four SaveChanges calls below (income, left fee, arrears, receipt number)
                // commit or roll back together.
                using (TransactionScope tran = new TransactionScope())
                {

                    //获取编号表里面的最大值
                    Drv_IncomeFee first = list.FirstOrDefault();
                    // The first item's ReceiptNumber must parse as a long, otherwise a
                    // FormatException reaches the catch block.
                    long oldNumber = long.Parse(first.ReceiptNumber);
                    var receiptNumberManage = new ReceiptNumberManage();
                    // Reads the highest stored number for this owner with BillType 1, the same
                    // bill type that is written back at the end of this method.
                    long newNumMax = receiptNumberManage.GetMaxNumberByType(new ReceiptNumber { Owner = first.Owner, BillType = 1 });
                    // If another save has already used a higher number, the whole batch switches
                    // to it: client number "00000005" with stored max 7 becomes "00000007" for
                    // every item. A stored max of 5 or less keeps the client's number unchanged.
                    if (newNumMax > oldNumber)
                    {
                        // PadLeft only pads to 8 digits and never truncates, so a 9-digit number
                        // keeps all of its digits.
                        var receiptNumer = newNumMax.ToString().PadLeft(8, '0');
                        // Every item gets the same number, which overwrites any per-item number
                        // sent by the client.
                        foreach (Drv_IncomeFee item in list)
                        {
                            item.ReceiptNumber = receiptNumer;
                        }
                    }
                    // The income rows are saved first because the left-fee and arrears rows built
                    // below copy first.Id and item.Id into DriverIncomeId.
                    db.Drv_IncomeFee.AddRange(list);
                    db.SaveChanges();

                    //获取预存金额信息
                    if (preList != "")
                    {
                        // Only the first entry of preList is used, and only its PreStoreAmounts,
                        // LeftAmounts and Remark; owner, driver and user fields come from the
                        // first income item.
                        IEnumerable<Drv_LeftFee> leftFeeList = JsonUtils.DeserializeJsonToList<Drv_LeftFee>(preList);
                        Drv_LeftFee left = new Drv_LeftFee();
                        left.CreatedBy = first.CreatedBy;
                        left.CreatedDate = DateTime.Now;
                        left.Id = 0;
                        left.PreStoreAmounts = leftFeeList.First().PreStoreAmounts;
                        // The left-fee row records the batch's total paid amount, so items paying
                        // 100 and 50 give RealAmounts 150.
                        left.RealAmounts = list.Sum(r => r.RealAmounts);
                        left.LeftAmounts = leftFeeList.First().LeftAmounts;

                        left.PaymentDate = DateTime.Now;
                        left.Owner = first.Owner;
                        left.Remark = leftFeeList.First().Remark;
                        left.Status = 1;
                        left.UpdatedBy = first.UpdatedBy;
                        left.UpdatedDate = first.UpdatedDate;
                        left.DriverId = first.DriverId;
                        // The prepaid row links to the first income row only, so cancelling or
                        // restoring that row's Id also changes this row.
                        left.DriverIncomeId = first.Id;
                        db.Drv_LeftFee.Add(left);
                        db.SaveChanges();
                    }

                    foreach (Drv_IncomeFee item in list)
                    {
                        // Only a positive ArrearsAmounts creates an arrears row; zero or negative
                        // values skip it.
                        if (item.ArrearsAmounts > 0) //如果存在积欠金额则保存积欠记录
                        {
                            Drv_Arrears arrears = new Drv_Arrears();
                            arrears.ArrearsAmounts = item.ArrearsAmounts;
                            // ArrearsNumber and ReceiptNumber both take the receipt number as it
                            // stands after the replacement above.
                            arrears.ArrearsNumber = item.ReceiptNumber;
                            arrears.BUUser = item.BUUser;
                            arrears.CreatedBy = item.CreatedBy;
                            arrears.CreatedDate = DateTime.Now;
                            arrears.EndDate = item.EndDate;
                            arrears.Id = 0;
                            arrears.IncomeState = item.IncomeState;
                            arrears.ItemCode = item.ItemCode;
                            arrears.ItemName = item.ItemName;
                            arrears.Owner = item.Owner;
                            // A new arrears row starts with nothing paid against it.
                            arrears.PaymentArrears = 0;
                            arrears.PaymentDate = item.PaymentDate;
                            arrears.RealAmounts = item.RealAmounts;
                            arrears.ReceiptNumber = item.ReceiptNumber;
                            arrears.Remark = item.Remark;
                            arrears.ShouldAmounts = item.ShouldAmounts;
                            arrears.StartDate = item.StartDate;
                            arrears.Status = 1;
                            arrears.UpdatedBy = item.UpdatedBy;
                            arrears.UpdatedDate = item.UpdatedDate;
                            arrears.DriverId = item.DriverId;
                            // CancelDriverIncomeReocrd finds arrears rows by this link when it
                            // changes an income row's status.
                            arrears.DriverIncomeId = item.Id;
                            arrears.DriverNumber = item.DriverNumber;
                            arrears.DriverOwnerAddress = item.DriverOwnerAddress;
                            arrears.DriverOwnerMobile1 = item.DriverOwnerMobile1;
                            arrears.DriverOwnerMobile2 = item.DriverOwnerMobile2;
                            arrears.DriverOwnerName = item.DriverOwnerName;
                            db.Drv_Arrears.Add(arrears);
                        }
                    }
                    // One save covers all arrears rows added in the loop; it still runs when no
                    // row was added.
                    db.SaveChanges();

                    //保存改变的编号
                    ReceiptNumber receiptNumer2 = new ReceiptNumber();
                    // Must match the BillType passed to GetMaxNumberByType above, or the next save
                    // would compare against a different sequence.
                    receiptNumer2.BillType = 1;//1是驾驶员收入
                    receiptNumer2.CreatedBy = first.CreatedBy;
                    receiptNumer2.CreatedDate = DateTime.Now;
                    receiptNumer2.Id = 0;
                    // Stores whichever number the batch actually used: stored max 7 with client 5
                    // gives 7, and stored max 7 with client 9 gives 9. Each save adds a new
                    // ReceiptNumber row rather than updating an existing one.
                    receiptNumer2.Number = newNumMax > oldNumber ? newNumMax : oldNumber;
                    receiptNumer2.Owner = first.Owner;
                    receiptNumer2.Remark = "编号";
                    receiptNumer2.Status = 1;
                    receiptNumer2.UpdatedBy = first.UpdatedBy;
                    receiptNumer2.UpdatedDate = first.UpdatedDate;
                    db.ReceiptNumber.Add(receiptNumer2);
                    db.SaveChanges();

                    // Commits every change in the scope; the "成功" below is only reached after this
                    // call.
                    tran.Complete();
                }

                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("保存驾驶员收入信息出错，错误信息：", ex);
                // Callers receive the raw exception text in place of "成功", so success has to be
                // checked by string comparison.
                return ex.Message;
            }
        }

        /// <summary>
        /// 取消、恢复驾驶员收入记录
        /// </summary>
        /// <param name="isCancel">取消传0，恢复传1</param>
        /// <param name="Id">主键ID</param>
        /// <param name="buuser">操作人</param>
        /// <returns>是否成功</returns>
        public string CancelDriverIncomeReocrd(int isCancel, long Id,string buuser)
        {
            // The LINQ filters below capture this local copy of the key.
            long id = Id;
            try
            {
                // Find returns null for an unknown key, and that case is answered with "记录不存在".
                Drv_IncomeFee driverIncome = db.Drv_IncomeFee.Find(id);
                if (driverIncome != null)
                {
                    // isCancel is written straight into Status with no range check: 0 cancels and
                    // 1 restores, and any other value is stored as given.
                    driverIncome.Status = isCancel;
                    driverIncome.UpdatedBy = buuser;
                    driverIncome.UpdatedDate = DateTime.Now;
                    db.Drv_IncomeFee.Attach(driverIncome);
                    // Marking the whole entity Modified makes the save write all of its columns,
                    // not only the three changed ones.
                    db.Entry<Drv_IncomeFee>(driverIncome).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();

                    //作废对应的积欠记录
                    IEnumerable<Drv_Arrears> arrears = db.Drv_Arrears.Where(va => va.DriverIncomeId == id);
                    // Count() runs one query and the foreach below runs another; the changes are
                    // then saved in a separate call.
                    if (arrears != null && arrears.Count() > 0)
                    {
                        foreach (Drv_Arrears item in arrears)
                        {
                            item.Status = isCancel;
                            item.UpdatedBy = buuser;
                            item.UpdatedDate = DateTime.Now;
                            db.Drv_Arrears.Attach(item);
                            db.Entry<Drv_Arrears>(item).State = System.Data.Entity.EntityState.Modified;
                        }
                        // Each of these saves commits on its own, so if a later save throws, the
                        // changes already saved here stay in place.
                        db.SaveChanges();
                    }
                    //作废对应的预存记录
                    IEnumerable<Drv_LeftFee> leftfee = db.Drv_LeftFee.Where(vl => vl.DriverIncomeId == id);
                    // The same status change is applied to prepaid rows that SaveDriverIncomeFee
                    // linked to this income row.
                    if (leftfee != null && leftfee.Count() > 0)
                    {
                        foreach (Drv_LeftFee item in leftfee)
                        {
                            item.Status = isCancel;
                            item.UpdatedBy = buuser;
                            item.UpdatedDate = DateTime.Now;
                            db.Drv_LeftFee.Attach(item);
                            db.Entry<Drv_LeftFee>(item).State = System.Data.Entity.EntityState.Modified;
                        }
                        db.SaveChanges();
                    }

                    // Success is returned even when no arrears or prepaid rows were linked.
                    return "成功";
                }
                else
                {
                    return "记录不存在";
                }
            }
            catch (Exception ex)
            {
                log.Error("作废驾驶员收入信息出错，错误信息：", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 查询驾驶员收入明细记录
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>驾驶员收入明细记录</returns>
        public IEnumerable<Drv_IncomeFee> GetDriverIncomeList(Drv_IncomeFee model)
        {
            // The caller packs ranges into the model: StartDate and EndDate bound the row's own
            // dates, and PaymentDate to UpdatedDate is a half-open payment window. Status 0 means
            // any status; any other value v matches stored status v − 899, so 900 matches 1 and
            // 899 matches 0.
            try
            {
                // A null model and a query error both return null, so callers cannot tell the two
                // apart.
                if (model == null)
                {
                    return null;
                }
                // Owner must match exactly. DriverNumber and DriverOwnerName filter by substring
                // when they are non-empty, and ItemCode "0" means any item. BUUser "0" means any
                // user; otherwise it is a comma-separated list matched by wrapping both sides in
                // commas, so "a,b" becomes ",a,b," and matches row user "b" but not "ab".
                // ReceiptNumber filters by exact match when it is non-empty.
                IEnumerable<Drv_IncomeFee> que = db.Drv_IncomeFee
                    .Where(m => m.Owner == model.Owner && (string.IsNullOrEmpty(model.DriverNumber) || m.DriverNumber.Contains(model.DriverNumber)) && (string.IsNullOrEmpty(model.DriverOwnerName) || m.DriverOwnerName.Contains(model.DriverOwnerName)) && (model.ItemCode == "0" || m.ItemCode == model.ItemCode)
                    && (model.BUUser == "0" || ("," + model.BUUser + ",").Contains("," + m.BUUser + ","))
                    && (string.IsNullOrEmpty(model.ReceiptNumber) || m.ReceiptNumber == model.ReceiptNumber)
                    && m.StartDate >= model.StartDate && m.EndDate < model.EndDate && m.PaymentDate >= model.PaymentDate && m.PaymentDate < model.UpdatedDate && (model.Status == 0 || m.Status == model.Status.Value - 899));
                // The query is returned without being run, so it executes only when the caller
                // enumerates it; errors raised then are not caught here.
                return que;
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员收入明细信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据驾驶员账号查询驾驶员收入记录
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>驾驶员收入记录</returns>
        public IEnumerable<Drv_IncomeFee> GetDriverIncomeByDriverNumber(Drv_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Filters by substring on DriverNumber and returns only rows with status 1; the
                // query runs only when the caller enumerates it.
                IEnumerable<Drv_IncomeFee> que = db.Drv_IncomeFee
                    .Where(m =>  m.DriverNumber.Contains(model.DriverNumber) && m.Owner == model.Owner &&  m.Status == 1);
                return que;
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据账号查询驾驶员上一年度的收入记录
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>驾驶员上一年度的收入记录</returns>
        public IEnumerable<Drv_IncomeFee> GetDriverIncomeLastYearByDriverNumber(Drv_IncomeFee model)
        {
            try
            {
                // DriverId -1 is treated as "no driver selected" and returns null instead of
                // querying.
                if (model == null || model.DriverId == -1)
                {
                    return null;
                }

                // Matches rows whose StartDate is in the same calendar year as model.StartDate;
                // the caller chooses that year.
                IEnumerable<Drv_IncomeFee> que = db.Drv_IncomeFee
                    .Where(m => m.DriverId == model.DriverId && m.Owner == model.Owner && m.Status == 1 && m.StartDate.Value.Year == model.StartDate.Value.Year);
                // The query itself is never null; an empty result is turned into null rather than
                // an empty list.
                if (que == null || que.Count() == 0)
                {
                    return null;
                }
                else
                {
                    // Rows are grouped by ItemCode and each group becomes a new object copied
                    // field by field from g.First(), so three rows with two item codes give two
                    // results.
                    IEnumerable<Drv_IncomeFee> que2 = que.OrderByDescending(vif => vif.Id).GroupBy(vif => vif.ItemCode).Select(g => new Drv_IncomeFee
                        {
                            Id = g.First().Id,
                            DriverId = g.First().DriverId,
                            DriverNumber = g.First().DriverNumber,
                            DriverOwnerName = g.First().DriverOwnerName,
                            DriverOwnerMobile1 = g.First().DriverOwnerMobile1,
                            DriverOwnerMobile2 = g.First().DriverOwnerMobile2,
                            DriverOwnerAddress = g.First().DriverOwnerAddress,
                            ItemCode = g.First().ItemCode,
                            ItemName = g.First().ItemName,
                            StartDate = g.First().StartDate,
                            EndDate = g.First().EndDate,
                            PaymentDate = g.First().PaymentDate,
                            ShouldAmounts = g.First().ShouldAmounts,
                            RealAmounts = g.First().RealAmounts,
                            ArrearsAmounts = g.First().ArrearsAmounts,
                            IncomeState = g.First().IncomeState,
                            BUUser = g.First().BUUser,
                            ReceiptNumber = g.First().ReceiptNumber,
                            Remark = g.First().Remark,
                            Status = g.First().Status,
                            Owner = g.First().Owner,
                            CreatedBy = g.First().CreatedBy,
                            CreatedDate = g.First().CreatedDate,
                            UpdatedBy = g.First().UpdatedBy,
                            UpdatedDate = g.First().UpdatedDate
                        });
                    // Unlike the other query methods, this one runs the query here and returns a
                    // list.
                    return que2.ToList();
                }
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据驾驶员查询驾驶员残留金额记录
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>驾驶员残留金额记录</returns>
        public Drv_LeftFee GetDriverLeftFeeByDriverNumber(Drv_LeftFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Only active (status 1) prepaid rows for this driver and owner are considered.
                IEnumerable<Drv_LeftFee> que = db.Drv_LeftFee
                    .Where(m => m.DriverId == model.DriverId && m.Owner == model.Owner &&m.Status==1);
                if (que == null || que.Count() == 0)
                {
                    return null;
                }
                else
                {
                    // Because the filter fixes a single DriverId, there is at most one group.
                    // PreStoreAmounts and RealAmounts are set to 0, so only LeftAmounts carries a
                    // balance forward.
                    IEnumerable<Drv_LeftFee> que2 = que.OrderByDescending(vif => vif.Id).GroupBy(vif => vif.DriverId).Select(g => new Drv_LeftFee
                    {
                        Id = g.First().Id,
                        DriverId = g.First().DriverId,
                        PreStoreAmounts = 0,
                        RealAmounts = 0,
                        LeftAmounts = g.First().LeftAmounts,
                        PaymentDate = g.First().PaymentDate,
                        Remark = g.First().Remark,
                        Status = g.First().Status,
                        Owner = g.First().Owner,
                        CreatedBy = g.First().CreatedBy,
                        CreatedDate = g.First().CreatedDate,
                        UpdatedBy = g.First().UpdatedBy,
                        UpdatedDate = g.First().UpdatedDate
                    });
                    // Returns the single projected row, or null if the projection yields nothing.
                    return que2.FirstOrDefault();
                }
            }
            catch(Exception ex)
            {
                log.Error("查询驾驶员收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 查询驾驶员账号对应的姓名以及收支合计金额
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>驾驶员账号对应的姓名以及收支合计金额</returns>
        public System.Data.DataTable GetDriverBalanceSheet(Drv_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                // The first half of this SQL handles rows with driverId 0, which are grouped by
                // their own number, name and mobile text. The second half handles rows linked to
                // active Drv_DriverInfo records and takes the identity from the driver record. In
                // both halves a full join keeps drivers that have only income or only spending,
                // and isnull turns the missing side into 0. Spending totals are returned in the
                // ArrearsAmounts column. UNION merges the halves and drops duplicate rows.
                string strSql = @"
                    select  
                    0 as DriverId, 
                    isnull(a.DriverNumber,b.DriverNumber) as DriverNumber,
                    isnull(a.DriverOwnerName,b.[DriverOwnerName]) as [DriverOwnerName],
                    isnull(a.[DriverOwnerMobile1],b.[DriverOwnerMobile1]) as [DriverOwnerMobile1],
                    isnull(a.RealAmounts,0) as RealAmounts,
                    isnull(b.[SpendingAmounts],0) as [ArrearsAmounts]
                    from 
                    (
                    	select 0 as DriverId,DriverNumber,[DriverOwnerName],[DriverOwnerMobile1],	sum(RealAmounts) as RealAmounts
                    	from [dbo].[Drv_IncomeFee]
                    	where [owner]=@owner and [status]=1
                    	and paymentDate>=@startDate and paymentDate<@endDate
                    	and driverId=0
                    	group by DriverNumber,[DriverOwnerName],[DriverOwnerMobile1]
                    ) a
                    full join 
                    (
                    	select 0 as DriverId,DriverNumber,[DriverOwnerName],[DriverOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
                    	from [dbo].[Drv_SpendingFee]
                    	where [owner]=@owner and [status]=1
                    	and paymentDate>=@startDate and paymentDate<@endDate
                    	and driverId=0
                    	group by DriverNumber,[DriverOwnerName],[DriverOwnerMobile1]
                    ) b
                    on a.DriverNumber = b.DriverNumber
                    and a.[DriverOwnerName]=b.[DriverOwnerName]
                    and a.[DriverOwnerMobile1]=b.[DriverOwnerMobile1]
                    union

                    select  
                    isnull(a.DriverId,b.DriverId) as DriverId, 
                    isnull(a.DriverNumber,b.DriverNumber) as DriverNumber,
                    isnull(a.DriverOwnerName,b.[DriverOwnerName]) as [DriverOwnerName],
                    isnull(a.[DriverOwnerMobile1],b.[DriverOwnerMobile1]) as [DriverOwnerMobile1],
                    isnull(a.RealAmounts,0) as RealAmounts,
                    isnull(b.[SpendingAmounts],0) as [ArrearsAmounts]
                    from 
                    (
                    	select DriverId,drv.VehicleNumber as DriverNumber,drv.DriverName as [DriverOwnerName],drv.DriverPhone1 as [DriverOwnerMobile1],sum(RealAmounts) as RealAmounts
                    	from [dbo].[Drv_IncomeFee] a
                    	inner join [dbo].[Drv_DriverInfo] drv
                    	on a.driverId= drv.id
                    	where a.[owner]=@owner and a.[status]=1 and drv.status=1
                    	and paymentDate>=@startDate and paymentDate<@endDate
                    	group by DriverId,drv.VehicleNumber,drv.DriverName,drv.DriverPhone1
                    ) a
                    full join 
                    (
                    	select DriverId,drv.VehicleNumber as DriverNumber,drv.DriverName as [DriverOwnerName],drv.DriverPhone1 as [DriverOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
                    	from [dbo].[Drv_SpendingFee] a
                    	inner join [dbo].[Drv_DriverInfo] drv
                    	on a.driverId= drv.id
                    	where a.[owner]=@owner and a.[status]=1 and drv.Status=1
                    	and paymentDate>=@startDate and paymentDate<@endDate
                    	group by DriverId,drv.VehicleNumber,drv.DriverName,drv.DriverPhone1
                    ) b
                    on a.DriverId = b.DriverId
                    ";

                SqlConnection conn = new SqlConnection();
                // The ADO.NET connection reuses the context's connection string;
                // SqlDataAdapter.Fill opens and closes a closed connection by itself.
                conn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = strSql;
                // A null Owner is sent as an empty string. StartDate and EndDate must have values,
                // otherwise .Value throws and the method returns null. The range is half-open,
                // from startDate up to but not including endDate.
                cmd.Parameters.AddWithValue("@owner", model.Owner ?? string.Empty);
                cmd.Parameters.AddWithValue("@startDate", model.StartDate.Value);
                cmd.Parameters.AddWithValue("@endDate", model.EndDate.Value);
                SqlDataAdapter sda = new SqlDataAdapter(cmd);

                DataTable odt = new DataTable();
                // Fill builds the table's columns from the result set: DriverId, DriverNumber,
                // DriverOwnerName, DriverOwnerMobile1, RealAmounts and ArrearsAmounts.
                sda.Fill(odt);
                return odt;
            }
            catch (Exception ex)
            {
                // Query errors are logged and returned as null, the same result as a null model.
                log.Error("查询驾驶员收支信息出错，错误信息：", ex);
                return null;
            }
        }
    }
}
