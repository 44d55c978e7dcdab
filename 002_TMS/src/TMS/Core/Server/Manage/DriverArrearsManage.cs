/*
 * Records drivers' arrears repayments and reads them back through one Entity Framework context per
 * instance. Saving inserts the repayment rows, moves each payment from the owed to the paid
 * balance of its income-fee row, and stores the number used, all inside one transaction scope.
 * Cancelling changes a repayment's status and shifts its amount back or forward between those
 * balances. The unpaid and paid queries both start from the detail query's list, keep the
 * highest-Id row per income record, and derive balances from it. Write errors are logged and
 * returned as the exception message, and read errors as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using log4net;
using System.Reflection;

namespace TMS.Core.Server.Manage
{
    public class DriverArrearsManage
    {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One context serves every method on this instance, so entities loaded by one call stay
        /// tracked for later calls on the same object.
        /// </summary>
        private Entities db = new Entities();
        #region 保存批量作废记录
        /// <summary>
        /// 保存批量作废记录 
        /// </summary>
        /// <param name="vList"></param>
        /// <returns></returns>
        public string SaveDriverArrears(IEnumerable<Drv_Arrears> vList)
        {
            try
            {
                // An empty list is not caught here: FirstOrDefault gives a null model, the next
                // access throws, and the catch returns the exception message.
                if (vList == null)
                {
                    return "无参数";
                }
                // The three SaveChanges calls below share this scope, and disposing it without
                // Complete rolls all of them back.
                using (var scope = new System.Transactions.TransactionScope())
                {
                    // The first item alone supplies the number, owner and audit fields for the
                    // whole batch; its ArrearsNumber must parse as a long or a FormatException
                    // ends the call.
                    var model = vList.FirstOrDefault();
                    //生成欠款编号
                    long arrNumber = long.Parse(model.ArrearsNumber);
                    ReceiptNumberManage receiptNumMange = new ReceiptNumberManage();
                    long biggerNumber = receiptNumMange.GetMaxNumberByType(new ReceiptNumber() { Owner = model.Owner, BillType = (int)BillType.Arrear });
                    // When the stored maximum for this owner and bill type is larger, every item
                    // is renumbered with it, zero-padded to eight digits: requested "00000012"
                    // with stored 15 gives "00000015" on all items. PadLeft never shortens longer
                    // numbers.
                    if (biggerNumber > arrNumber)
                    {
                        string arrearsNumber = biggerNumber.ToString().PadLeft(8, '0');
                        foreach (var item in vList)
                        {
                            item.ArrearsNumber = arrearsNumber;
                        }
                    }

                    db.Drv_Arrears.AddRange(vList);
                    db.SaveChanges();
                    #region
                    // Each payment moves from owed to paid on its income row: owed 300, paid 700,
                    // payment 100 gives 200 and 800. A missing income row makes Find return null,
                    // the access throws and the whole scope rolls back.
                    foreach (var item in vList)
                    {
                        var drv_IncomeFee = db.Drv_IncomeFee.Find(item.DriverIncomeId);
                        drv_IncomeFee.ArrearsAmounts = drv_IncomeFee.ArrearsAmounts - item.PaymentArrears;
                        drv_IncomeFee.RealAmounts = drv_IncomeFee.RealAmounts + item.PaymentArrears;
                        // The flag is cleared only at exactly zero; a balance pushed below zero
                        // leaves it unchanged.
                        if (drv_IncomeFee.ArrearsAmounts == 0)
                            drv_IncomeFee.IsArrears = false;
                        db.Drv_IncomeFee.Attach(drv_IncomeFee);
                        db.Entry(drv_IncomeFee).State = System.Data.Entity.EntityState.Modified;
                    }
                    db.SaveChanges();
                    #endregion
                    //新增欠款编号
                    ReceiptNumber rn = new ReceiptNumber();
                    rn.BillType = (int)BillType.Arrear;
                    rn.CreatedBy = model.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    rn.Id = 0;
                    // Equals the number written to the items when they were renumbered, otherwise
                    // the first item's parsed number.
                    rn.Number = biggerNumber > arrNumber ? biggerNumber : arrNumber;
                    rn.Owner = model.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = model.UpdatedBy;
                    rn.UpdatedDate = model.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();
                    // Commits everything; any exception before this point discards the inserted
                    // rows, the balance changes and the number record together.
                    scope.Complete();
                }
                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("保存驾驶员欠款补交信息出错，错误信息：", ex);
                return ex.Message;
            }

        }

        /// <summary>
        /// isCancel 1 restores a payment and 2 voids it. Any other value changes only the status on
        /// the arrears row and leaves the balances alone. The arrears row and the income row are
        /// saved in one transaction, so neither is kept unless both succeed.
        /// </summary>
        public string CancelDriverArrearsReocrd(int isCancel, long Id, string buuser)
        {
            try
            {
                Drv_Arrears arrear = db.Drv_Arrears.Find(Id);
                if (arrear != null)
                {
                    using (var scope = new System.Transactions.TransactionScope())
                    {
                        // The previous status is kept so balances move only on a real change;
                        // repeating the same status only rewrites the audit fields.
                        var oldStatus = arrear.Status;
                        arrear.Status = isCancel;
                        arrear.UpdatedBy = buuser;
                        arrear.UpdatedDate = DateTime.Now;
                        db.Drv_Arrears.Attach(arrear);
                        db.Entry(arrear).State = System.Data.Entity.EntityState.Modified;
                        // The arrears row is saved before the income row is looked up, so a
                        // missing income row still leaves the status change committed.
                        db.SaveChanges();
                        var income = db.Drv_IncomeFee.Find(arrear.DriverIncomeId);
                        if (income != null && oldStatus != isCancel)
                        {
                            // Example with payment 100: status 1 adds 100 to paid and subtracts
                            // 100 from owed; status 2 does the reverse.
                            if (isCancel == 1)
                            {
                                income.RealAmounts = income.RealAmounts + arrear.PaymentArrears;
                                income.ArrearsAmounts = income.ArrearsAmounts - arrear.PaymentArrears;

                            }
                            else if (isCancel == 2)
                            {
                                income.RealAmounts = income.RealAmounts - arrear.PaymentArrears;
                                income.ArrearsAmounts = income.ArrearsAmounts + arrear.PaymentArrears;
                            }
                            // Unlike saving, the flag is recomputed from the balance in both
                            // directions, so voiding a payment sets it again.
                            if (income.ArrearsAmounts > 0)
                            {
                                income.IsArrears = true;
                            }
                            else
                            {
                                income.IsArrears = false;
                            }
                            income.UpdatedBy = buuser;
                            income.UpdatedDate = DateTime.Now;
                            db.Drv_IncomeFee.Attach(income);
                            db.Entry(income).State = System.Data.Entity.EntityState.Modified;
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
            catch (Exception ex)
            {
                log.Error((isCancel == 1 ? "取消作废" : "作废") + "驾驶员欠款信息出错，错误信息：", ex);
                return ex.Message;
            }
        }
        #endregion

        #region  驾驶员欠款

        /// <summary>
        /// 查询驾驶员欠款(无条件是返回所有时使用)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IQueryable<Drv_IncomeFee> GetDriverArrears(Drv_Arrears model)
        {
            // A null filter returns null rather than an empty query.
            if (model == null)
                return null;
            try
            {
                // DriverId -1 switches the match from driver id to DriverNumber; both branches
                // keep only rows of this owner with status 可用 that are flagged as owing.
                if (model.DriverId != -1)
                {
                    // The query is returned unexecuted, so errors raised while the caller
                    // enumerates it are not caught by this method.
                    return from vi in db.Drv_IncomeFee
                           where vi.DriverId == model.DriverId
                           && vi.Owner == model.Owner
                           && vi.Status == (int)StatusManage.可用
                           && vi.IsArrears == true
                           select vi;
                }
                else
                {
                    return from vi in db.Drv_IncomeFee
                           where vi.DriverNumber == model.DriverNumber
                           && vi.Owner == model.Owner
                           && vi.Status == (int)StatusManage.可用
                           && vi.IsArrears == true
                           select vi;
                }
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员欠款补交信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region  驾驶员欠款明细
        /// <summary>
        /// 查询驾驶员欠款明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Drv_Arrears> GetDriverArrearsList(Drv_Arrears model)
        {
            try
            {
                // DriverId acts only as a guard here; zero returns null, and no other value takes
                // part in the filter.
                if (model == null || model.DriverId == 0)
                    return null;
                // "0" in ItemCode or BUUser and 0 in Status mean no filter. BUUser is a comma list
                // matched by wrapping both sides in commas: "a,b" becomes ",a,b,", which contains
                // ",b,". Status is compared after subtracting 899, so 900 matches 1. PaymentDate
                // runs from model.PaymentDate up to but excluding model.UpdatedDate; StartDate is
                // inclusive, EndDate exclusive.
                var result = from m in db.Drv_Arrears
                             where m.Owner == model.Owner
                               && (string.IsNullOrEmpty(model.DriverOwnerName) || m.DriverOwnerName.Contains(model.DriverOwnerName))
                               && (model.ItemCode == "0" || m.ItemCode == model.ItemCode)
                               && (model.BUUser == "0" || ("," + model.BUUser + ",").Contains("," + m.BUUser + ","))
                               && (string.IsNullOrEmpty(model.ReceiptNumber) || m.ReceiptNumber == model.ReceiptNumber)
                               && (m.StartDate >= model.StartDate)
                               && (m.EndDate < model.EndDate)
                               && (m.PaymentDate >= model.PaymentDate)
                               && (m.PaymentDate < model.UpdatedDate)
                               && (model.Status == 0 || m.Status == model.Status.Value - 899)
                             select m;
                // A non-empty DriverNumber is matched as a substring of the vehicle number on the
                // driver record joined by DriverId.
                if (string.IsNullOrEmpty(model.DriverNumber))
                {
                    return result.ToList();
                }
                else
                {
                    //过滤出拥有车牌的记录
                    var res = from m in result
                              from v in db.Drv_DriverInfo
                              where v.VehicleNumber.Contains(model.DriverNumber)
                              && m.DriverId == v.Id
                              select m;
                    return res.ToList();
                }
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员欠款明细信息出错，错误信息：", ex);
                return null;
            }
        }
        /// <summary>
        /// 查询驾驶员未交欠款明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Drv_Arrears> GetDriverArrearsListNotPay(Drv_Arrears model)
        {
            try
            {
                if (model == null || model.DriverId == 0)
                    return null;
                // The detail list is already materialised, so the grouping below runs in memory.
                var vi = GetDriverArrearsList(model);
                if (vi == null)
                    return null;
                //获取累加好的欠款
                var groupBy = from va in vi
                              where va.Status == (int)StatusManage.可用
                              orderby va.Id descending
                              group va by va.DriverIncomeId;
                var lastRecord = groupBy.Select(g =>
                {
                    Drv_Arrears result = new Drv_Arrears();
                    // Remaining debt is the newest row's owed amount minus its payment, and paid
                    // is its paid amount plus that payment: owed 300, payment 100, paid 700 gives
                    // 200 and 800.
                    result.ArrearsAmounts = g.First().ArrearsAmounts - g.First().PaymentArrears;
                    result.ArrearsNumber = g.First().ArrearsNumber;
                    result.BUUser = g.First().BUUser;
                    result.EndDate = g.First().EndDate;
                    result.IncomeState = g.First().IncomeState;
                    result.Id = g.First().Id;
                    result.ItemCode = g.First().ItemCode;
                    result.ItemName = g.First().ItemName;
                    result.PaymentArrears = g.First().PaymentArrears;
                    result.PaymentDate = g.First().PaymentDate;
                    result.RealAmounts = g.First().RealAmounts + g.First().PaymentArrears;
                    result.ReceiptNumber = g.First().ReceiptNumber;
                    result.ShouldAmounts = g.First().ShouldAmounts;
                    result.StartDate = g.First().StartDate;
                    result.DriverId = g.First().DriverId;
                    result.DriverIncomeId = g.First().DriverIncomeId;
                    result.DriverNumber = g.First().DriverNumber;
                    result.DriverOwnerAddress = g.First().DriverOwnerAddress;
                    result.DriverOwnerMobile1 = g.First().DriverOwnerMobile1;
                    result.DriverOwnerMobile2 = g.First().DriverOwnerMobile2;
                    result.DriverOwnerName = g.First().DriverOwnerName;
                    result.Remark = g.First().Remark;
                    result.Status = g.First().Status;

                    result.Owner = g.First().Owner;
                    result.CreatedBy = g.First().CreatedBy;
                    result.CreatedDate = g.First().CreatedDate;
                    result.UpdatedBy = g.First().UpdatedBy;
                    result.UpdatedDate = g.First().UpdatedDate;

                    return result;
                });
                // Income records whose newest row leaves nothing owing are dropped.
                return lastRecord.Where(pa => pa.ArrearsAmounts > 0).ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员未交欠款明细信息出错，错误信息：", ex);
                return null;
            }


        }

        /// <summary>
        /// 查询已支付的驾驶员欠款明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Drv_Arrears> GetDriverArrearsListPay(Drv_Arrears model)
        {
            try
            {
                if (model == null || model.DriverId == 0)
                    return null;
                var vi = GetDriverArrearsList(model);
                if (vi == null)
                    return null;
                //获取累加好的欠款
                //按照Id 降序 因为Id 与借款编号本身的生成方式包含时间的因素。
                var groupBy = from va in vi
                              orderby va.Id descending
                              group va by va.DriverIncomeId;
                var lastRecord = groupBy.Select(g =>
                {
                    Drv_Arrears result = new Drv_Arrears();
                    result.ArrearsAmounts = g.First().ArrearsAmounts - g.First().PaymentArrears;
                    result.ArrearsNumber = g.First().ArrearsNumber;
                    result.BUUser = g.First().BUUser;
                    result.EndDate = g.First().EndDate;
                    result.IncomeState = g.First().IncomeState;
                    result.Id = g.First().Id;
                    result.ItemCode = g.First().ItemCode;
                    result.ItemName = g.First().ItemName;
                    result.PaymentArrears = g.First().PaymentArrears;
                    result.PaymentDate = g.First().PaymentDate;
                    result.RealAmounts = g.First().RealAmounts + g.First().PaymentArrears;
                    result.ReceiptNumber = g.First().ReceiptNumber;
                    result.ShouldAmounts = g.First().ShouldAmounts;
                    result.StartDate = g.First().StartDate;
                    result.DriverId = g.First().DriverId;
                    result.DriverIncomeId = g.First().DriverIncomeId;
                    result.DriverNumber = g.First().DriverNumber;
                    result.DriverOwnerAddress = g.First().DriverOwnerAddress;
                    result.DriverOwnerMobile1 = g.First().DriverOwnerMobile1;
                    result.DriverOwnerMobile2 = g.First().DriverOwnerMobile2;
                    result.DriverOwnerName = g.First().DriverOwnerName;
                    result.Remark = g.First().Remark;
                    result.Status = g.First().Status;

                    result.Owner = g.First().Owner;
                    result.CreatedBy = g.First().CreatedBy;
                    result.CreatedDate = g.First().CreatedDate;
                    result.UpdatedBy = g.First().UpdatedBy;
                    result.UpdatedDate = g.First().UpdatedDate;
                    return result;
                });
                // Keeps only groups whose income record exists with status 可用.
                var query = from m in lastRecord
                            from vii in db.Drv_IncomeFee
                            where m.DriverIncomeId == vii.Id && vii.Status == (int)StatusManage.可用
                            select m;
                // Only groups whose newest row carries a positive payment are returned.
                return query.Where(pa => pa.PaymentArrears > 0).ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员已交欠款明细信息出错，错误信息：", ex);
                return null;
            }


        }


        #endregion
    }
}
