/*
 * Records payments against vehicle arrears, voids or restores those payments, and answers queries
 * about outstanding and paid arrears. Saving takes a batch and reconciles its receipt number with
 * the current number from ReceiptNumberManage for the owner and the arrear bill type. It then
 * inserts the records, moves each payment from the linked income row's arrears into its real
 * amount, and appends a counter row, all inside one TransactionScope. Voiding changes a record's
 * status and reverses or reapplies its payment on the same income row. The not-paid and paid lists
 * build on GetVehicleArrearsList and then keep one record, the newest, per income row. Write
 * methods return "成功" or an error message instead of throwing; queries return null, or 0 for the
 * balance, on bad input or failure.
 */
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// Keeps one Entities context in a field for the instance's lifetime, so every method called on
    /// the same instance shares its change tracking.
    /// </summary>
    public class VehicleArrearsManage
    {
        /// <summary>
        /// Every catch block below logs here before returning an error message, null or 0.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //实例化数据库对象
        DataService.Entities db = new DataService.Entities();

        /// <summary>
        /// 保存车辆欠款信息，成功返回“成功”，不成功则返回错误信息
        /// </summary>
        /// <param name="vList">车辆欠款明细</param>
        /// <returns></returns>
        public string SaveVehicleArrears(IEnumerable<Veh_Arrears> vList)
        {
            try
            {
                #region 判断传入的参数是否为空
                // A null or empty batch returns "无参数" before any transaction is opened or any
                // number is read.
                if (vList == null || vList.Count() == 0)
                {
                    return "无参数";
                }
                #endregion
                // The three SaveChanges calls commit together only if Complete is reached. Any
                // exception leaves the scope uncompleted, so disposing it rolls all of them back.
                using (TransactionScope scope = new TransactionScope())
                {
                    #region 编号处理
                    Veh_Arrears originalVA = vList.FirstOrDefault();
                    // The first record's number stands for the whole batch. A null or non-numeric
                    // value throws here, and the outer catch returns the parse message.
                    long number = Int64.Parse(originalVA.ArrearsNumber);
                    ReceiptNumberManage receiptNumberManage = new ReceiptNumberManage();
                    long currentNumber = receiptNumberManage.GetMaxNumberByType(new ReceiptNumber()
               {
                   Owner = originalVA.Owner,
                   BillType = (int)BillType.Arrear
               });
                    // Example: the caller sends 42 and the stored current number is 57, so every
                    // record gets "00000057". If the current number is 42 or lower, the records
                    // keep the numbers they came with. PadLeft only widens the number to 8 digits
                    // and never shortens a longer one.
                    if (currentNumber > number)
                    {
                        string numStr = currentNumber.ToString().PadLeft(8, '0');
                        foreach (Veh_Arrears va in vList)
                        {
                            va.ArrearsNumber = numStr;
                        }
                    }
                    #endregion

                    // The arrears rows are saved first; the income updates and the counter row
                    // that follow commit in the same transaction.
                    db.Veh_Arrears.AddRange(vList);
                    db.SaveChanges();

                    #region 更新车辆收入表
                    foreach (Veh_Arrears va in vList)
                    {
                        // If no income row matches, viNote is null and the next line throws. The
                        // catch then returns the message and the whole transaction is rolled back.
                        Veh_IncomeFee viNote = db.Veh_IncomeFee.Find(va.VehicleIncomeId);
                        // Example: arrears 300, real 100, payment 100 gives arrears 200 and real
                        // 200. The flag is cleared only when arrears reach exactly 0; any other
                        // result leaves IsArrears as it was.
                        viNote.ArrearsAmounts = viNote.ArrearsAmounts - va.PaymentArrears;//欠款金额即待缴金额
                        viNote.RealAmounts = viNote.RealAmounts + va.PaymentArrears;
                        if (viNote.ArrearsAmounts == 0)
                            viNote.IsArrears = false;
                        viNote.UpdatedDate = DateTime.Now;
                        viNote.UpdatedBy = va.UpdatedBy;
                        // The row is already tracked from Find. Setting the state to Modified
                        // makes every property of it part of the update.
                        db.Veh_IncomeFee.Attach(viNote);
                        db.Entry(viNote).State = System.Data.Entity.EntityState.Modified;
                    }
                    db.SaveChanges();
                    #endregion

                    #region 更新编号器
                    // Each save adds a new counter row rather than updating one;
                    // GetMaxNumberByType is expected to read the highest number for this Owner and
                    // BillType.Arrear.
                    ReceiptNumber rn = new ReceiptNumber();
                    rn.BillType = (int)BillType.Arrear;
                    rn.CreatedBy = originalVA.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    rn.Id = 0;
                    // Stores the larger of the two numbers, which is the number the records were
                    // saved with. In the 42/57 example above, that is 57.
                    rn.Number = currentNumber > number ? currentNumber : number;
                    rn.Owner = originalVA.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = originalVA.UpdatedBy;
                    // The counter's update date is copied from the first record, while its created
                    // date is the current time.
                    rn.UpdatedDate = originalVA.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();
                    #endregion

                    scope.Complete();
                }
                return "成功";
            }
            catch (Exception e)
            {
                log.Error("保存车辆欠款补交信息出错，错误信息：",e);
                // The exception text is returned as the result, so callers can tell success only
                // by comparing against "成功".
                return e.Message;
            }
        }

        /// <summary>
        /// 作废车辆欠款记录，成功返回“成功”等相关提示语，不成功返回错误信息
        /// </summary>
        /// <param name="isCancel">是否取消作废</param>
        /// <param name="Id">欠款记录ID</param>
        /// <param name="buuser">更新人员</param>
        /// <returns></returns>
        public string CancelVehicleArrearsReocrd(int isCancel, long Id, string buuser)
        {
            try
            {
                // As with saving, the arrears row and the income update are saved in one
                // transaction, so neither is kept unless both succeed.
                Veh_Arrears v = db.Veh_Arrears.Find(Id);
                // A missing Id returns "记录不存在" without opening a transaction.
                if (v != null)
                {
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // The old status is captured before it is overwritten. The income row is
                        // then adjusted only when the status really changes, so repeating the same
                        // request saves the record again but leaves the amounts untouched.
                        var oldStatus = v.Status;
                        v.Status = isCancel;
                        v.UpdatedBy = buuser;
                        v.UpdatedDate = DateTime.Now;
                        db.Veh_Arrears.Attach(v);
                        db.Entry(v).State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();

                        Veh_IncomeFee vi = db.Veh_IncomeFee.Find(v.VehicleIncomeId);
                        if (vi != null && oldStatus != isCancel)
                        {
                            // Status 1 reapplies the payment the same way saving does, and status
                            // 2 reverses it. Example with status 2: arrears 200, real 100, payment
                            // 100 gives real 0 and arrears 300. Any other changed status moves no
                            // amounts, but the flag below is still recomputed and saved.
                            if (isCancel == 1)
                            {
                                vi.RealAmounts = vi.RealAmounts + v.PaymentArrears;
                                vi.ArrearsAmounts = vi.ArrearsAmounts - v.PaymentArrears;
                            }
                            else if (isCancel == 2)
                            {
                                vi.RealAmounts = vi.RealAmounts - v.PaymentArrears;
                                vi.ArrearsAmounts = vi.ArrearsAmounts + v.PaymentArrears;
                            }
                            // Unlike saving, the flag is recomputed from the sign here: any
                            // positive balance sets it, while zero or a negative balance clears
                            // it.
                            if (vi.ArrearsAmounts > 0)
                            {
                                vi.IsArrears = true;
                            }
                            else
                            {
                                vi.IsArrears = false;
                            }
                            vi.UpdatedBy = buuser;
                            vi.UpdatedDate = DateTime.Now;
                            db.Veh_IncomeFee.Attach(vi);
                            db.Entry(vi).State = System.Data.Entity.EntityState.Modified;
                            db.SaveChanges();
                        }
                        scope.Complete();
                    }
                    return "成功";
                }
                else
                {
                    return "记录不存在";
                }
            }
            catch (Exception e)
            {
                // The log label depends only on isCancel being 1; every other value is logged
                // under the second label.
                log.Error((isCancel == 1 ? "取消作废" : "作废") + "车辆欠款信息出错，错误信息：", e);
                return e.Message;
            }
        }

        /// <summary>
        /// 查询车辆相应的欠款明细，成功返回查询结果，不成功则返回null
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns></returns>
        public IEnumerable<Veh_IncomeFee> GetVehicleArrears(Veh_Arrears model)
        {
            IQueryable<Veh_IncomeFee> q;
            try
            {
                // VehicleId 0 is treated as no vehicle selected, and null is returned.
                if (model != null && model.VehicleId != 0)
                {
                    // Returns an unexecuted IQueryable. The SQL runs only when the caller
                    // enumerates it, after this method has returned, so query errors surface in
                    // the caller instead of in this catch.
                    q = db.Veh_IncomeFee.Where(vi => vi.VehicleId == model.VehicleId &&
                        vi.Owner == model.Owner &&
                        vi.Status == 1 &&
                        vi.IsArrears == true
                        );
                }
                else
                {
                    return null;
                }
                return q;
            }
            catch (Exception e)
            {
                log.Error("查询车辆欠款补交信息出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 查询车辆相应的欠款明细，成功返回查询结果，不成功则返回null（用于欠款补交页面和欠款补交查询中）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Veh_Arrears> GetVehicleArrearsList(Veh_Arrears model)
        {
            List<Veh_Arrears> voList;
            try
            {
                // VehicleId only has to be nonzero here; it is not one of the filter conditions
                // below.
                if (model != null && model.VehicleId != 0)
                {
                    // "0" means "any" for ItemCode and BUUser. BUUser may be a comma-separated
                    // list and is wrapped in commas so that only whole names match: ",a,bc,"
                    // contains ",bc," but not ",b,". Date bounds are half-open, and the model's
                    // UpdatedDate serves as the upper bound for PaymentDate. A Status of 0 means
                    // any status; otherwise 899 is subtracted, so 900 selects 1 and 901 selects 2.
                    var q = db.Veh_Arrears.Where(m => m.Owner == model.Owner &&
                         (string.IsNullOrEmpty(model.VehicleOwnerName) ||
                         m.VehicleOwnerName.Contains(model.VehicleOwnerName)) &&
                         (model.ItemCode == "0" ||
                         m.ItemCode == model.ItemCode) &&
                         (model.BUUser == "0" ||
                         (","+model.BUUser+",").Contains(","+m.BUUser+",")) 
                         &&
                         (string.IsNullOrEmpty(model.ReceiptNumber)  ||
                         m.ReceiptNumber == model.ReceiptNumber) &&
                         m.StartDate >= model.StartDate &&
                         m.EndDate < model.EndDate &&
                         m.PaymentDate >= model.PaymentDate &&
                         m.PaymentDate < model.UpdatedDate &&
                         (model.Status == 0 || m.Status == model.Status.Value - 899)
                        );
                    // When a vehicle number is given, the records are inner-joined to VehicleInfo
                    // and kept where that vehicle's number contains the text.
                    if (string.IsNullOrEmpty(model.VehicleNumber) == false)
                    {
                        var q1 = from vb in q
                                 from v in db.VehicleInfo
                                 where v.VehicleNumber.Contains(model.VehicleNumber)
                                 && vb.VehicleId == v.Id
                                 select vb;
                        // ToList runs the query inside the try, so database errors are logged and
                        // null is returned.
                        voList = q1.ToList();
                    }
                    else
                    {
                        voList = q.ToList();
                    }

                    return voList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                log.Error("查询车辆欠款明细信息出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 根据车辆ID查询欠款余额（用于页面输出）
        /// </summary>
        /// <param name="vehicleId">车辆ID</param>
        /// <returns></returns>
        public decimal GetArrearByVehicleId(long vehicleId)
        {
            try
            {
                // Id 0 returns 0 without querying the database.
                if (vehicleId == 0)
                {
                    return 0;
                }
                decimal eat;
                // Sums arrears over the vehicle's income rows with Status 1. Negative balances are
                // included, so they reduce the total.
                decimal? arrearsAmounts = db.Veh_IncomeFee.Where(v => v.VehicleId == vehicleId
                    && v.Status == 1).Sum(v => v.ArrearsAmounts);
                // The sum is null when no row matches, and that case is reported as 0.
                if (arrearsAmounts != null)
                {
                    eat = arrearsAmounts.Value;
                }
                else
                {
                    eat = 0;
                }
                return eat;
            }
            catch(Exception e)
            {
                log.Error("查询车辆欠款信息出错，错误信息：", e);
                return 0;
            }
        }

        /// <summary>
        /// 查询车辆相应的欠款明细，成功返回查询结果，不成功则返回null（用于欠款记录查询）
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns></returns>
        public List<Veh_Arrears> GetVehicleArrearsListNotPay(Veh_Arrears model)
        {
            List<Veh_Arrears> voList;
            try
            {
                // Repeats the guard in GetVehicleArrearsList, so either kind of invalid input
                // returns null here as well.
                if (model == null || model.VehicleId == 0)
                {
                    return null;
                }
                List<Veh_Arrears> vaList = this.GetVehicleArrearsList(model);
                if (vaList == null)
                {
                    return null;
                }
                // Runs in memory on the fetched list and keeps only records with Status 1. Sorting
                // by Id descending before grouping makes g.First() the newest record for each
                // income row, because grouping keeps the order of elements within each group.
                var q1 = from va in vaList
                           where va.Status == 1
                           orderby va.Id descending
                           group va by va.VehicleIncomeId into g
                           select new Veh_Arrears
                           {
                               // The remaining balance is the stored arrears minus this payment,
                               // and real amounts add it. Example: arrears 300 and payment 100
                               // give 200 owed.
                               ArrearsAmounts = g.First().ArrearsAmounts - g.First().PaymentArrears,//对于部分补缴的订单，可能补缴到0
                               ArrearsNumber = g.First().ArrearsNumber,
                               BUUser = g.First().BUUser,
                               EndDate = g.First().EndDate,
                               IncomeState = g.First().IncomeState,
                               Id = g.First().Id,
                               ItemCode = g.First().ItemCode,
                               ItemName = g.First().ItemName,
                               PaymentArrears = g.First().PaymentArrears,
                               PaymentDate = g.First().PaymentDate,
                               RealAmounts = g.First().RealAmounts + g.First().PaymentArrears,
                               ReceiptNumber = g.First().ReceiptNumber,
                               ShouldAmounts = g.First().ShouldAmounts,
                               StartDate = g.First().StartDate,
                               VehicleId = g.First().VehicleId,
                               VehicleIncomeId = g.First().VehicleIncomeId,
                               VehicleNumber = g.First().VehicleNumber,
                               VehicleOwnerAddress = g.First().VehicleOwnerAddress,
                               VehicleOwnerMobile1 = g.First().VehicleOwnerMobile1,
                               VehicleOwnerMobile2 = g.First().VehicleOwnerMobile2,
                               VehicleOwnerName = g.First().VehicleOwnerName,
                               Remark = g.First().Remark,
                               Status = g.First().Status,
                               Owner = g.First().Owner,
                               CreatedBy = g.First().CreatedBy,
                               CreatedDate = g.First().CreatedDate,
                               UpdatedBy = g.First().UpdatedBy,
                               UpdatedDate = g.First().UpdatedDate
                           };
                // Income rows whose newest payment cleared the balance to 0 or below drop out,
                // leaving only those that still owe.
                voList = q1.Where(pa => pa.ArrearsAmounts > 0).ToList();
                return voList;
            }
            catch (Exception e)
            {
                log.Error("查询车辆未交欠款明细信息出错，错误信息：", e);
                return null;
            }
        }

        /// <summary>
        /// 查询车辆相应的欠款明细，成功返回查询结果，不成功则返回null（用于欠款记录查询）
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns></returns>
        public List<Veh_Arrears> GetVehicleArrearsListPay(Veh_Arrears model)
        {
            List<Veh_Arrears> voList;
            try
            {
                if (model == null || model.VehicleId == 0)
                {
                    return null;
                }
                List<Veh_Arrears> vaList = this.GetVehicleArrearsList(model);
                if (vaList == null)
                {
                    return null;
                }
                // Unlike the not-paid list, there is no status filter, so a voided record can be
                // the newest one in its group.
                var q1 = from va in vaList
                         orderby va.Id descending
                         group va by va.VehicleIncomeId into g
                         select new Veh_Arrears
                         {
                             ArrearsAmounts = g.First().ArrearsAmounts - g.First().PaymentArrears,//对于部分补缴的订单，可能补缴到0
                             ArrearsNumber = g.First().ArrearsNumber,
                             BUUser = g.First().BUUser,
                             EndDate = g.First().EndDate,
                             IncomeState = g.First().IncomeState,
                             Id = g.First().Id,
                             ItemCode = g.First().ItemCode,
                             ItemName = g.First().ItemName,
                             PaymentArrears = g.First().PaymentArrears,
                             PaymentDate = g.First().PaymentDate,
                             RealAmounts = g.First().RealAmounts + g.First().PaymentArrears,
                             ReceiptNumber = g.First().ReceiptNumber,
                             ShouldAmounts = g.First().ShouldAmounts,
                             StartDate = g.First().StartDate,
                             VehicleId = g.First().VehicleId,
                             VehicleIncomeId = g.First().VehicleIncomeId,
                             VehicleNumber = g.First().VehicleNumber,
                             VehicleOwnerAddress = g.First().VehicleOwnerAddress,
                             VehicleOwnerMobile1 = g.First().VehicleOwnerMobile1,
                             VehicleOwnerMobile2 = g.First().VehicleOwnerMobile2,
                             VehicleOwnerName = g.First().VehicleOwnerName,
                             Remark = g.First().Remark,
                             Status = g.First().Status,
                             Owner = g.First().Owner,
                             CreatedBy = g.First().CreatedBy,
                             CreatedDate = g.First().CreatedDate,
                             UpdatedBy = g.First().UpdatedBy,
                             UpdatedDate = g.First().UpdatedDate
                         };
                // Keeps only groups whose income row exists with Status 1. Because q1 is in
                // memory, the join is done in memory, with Veh_IncomeFee enumerated for each
                // grouped record.
                var q2 = from pa in q1
                                from vi in db.Veh_IncomeFee
                                where (pa.VehicleIncomeId == vi.Id && vi.Status == 1)
                                select pa;
                // Keeps groups whose newest record carries a positive payment.
                voList = q2.Where(pa => pa.PaymentArrears > 0).ToList();
                
                return voList;
            }
            catch (Exception e)
            {
                log.Error("查询车辆已交欠款明细信息出错，错误信息：", e);
                return null;
            }
        }
    }
}
