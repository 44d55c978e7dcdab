/*
 * Stores, lists and changes the status of driver spending rows. Saving runs in one
 * TransactionScope: the client's receipt number is compared with the largest stored number of bill
 * type 2, every row of the batch gets the larger one, the rows are inserted, and a ReceiptNumber
 * row recording that number is added, so both inserts commit or neither does. Errors are logged
 * and returned as the exception message instead of being thrown.
 */
namespace TMS.Core.Server.Manage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TMS.Core.DataService;
    using System.Transactions;

    /// <summary>
    /// 驾驶员支出操作
    /// </summary>
    public class DriverSpendingManage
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
        /// 保存驾驶员支出信息, 同一批共用第一条的单据编号 (与车辆支出同为单据类型 2)
        /// </summary>
        /// <param name="vsfList">保存的集合</param>
        /// <returns>是否保存成功</returns>
        public string SaveDriverSpending(IEnumerable<Drv_SpendingFee> vsfList)
        {
            try
            {
                // Only null is caught here; an empty sequence passes, first is then null, and the
                // dereference below throws, which the catch turns into the exception message.
                if (vsfList == null)
                {
                    return "无参数";
                }

                // Both SaveChanges calls below commit only if Complete is reached; any exception
                // before it rolls back the fee rows and the number row together.
                using (TransactionScope tran = new TransactionScope())
                {
                    Drv_SpendingFee first = vsfList.FirstOrDefault();
                    // The first row's number is taken as the batch number; text that is not a
                    // whole number throws and ends in the catch.
                    long curNum = long.Parse(first.SpendingNumber);

                    //编号表里的最大值大于客户端的编号时, 改用最大值
                    long maxNum = new ReceiptNumberManage().GetMaxNumberByType(new ReceiptNumber { Owner = first.Owner, BillType = 2 });
                    // Example: client number "00000005" gives curNum 5; if maxNum is 7, every row
                    // gets "00000007". When maxNum is not larger, the client's numbers stay as
                    // sent.
                    if (maxNum > curNum)
                    {
                        // Pads to eight digits; a number with more digits is left unchanged.
                        string newNum = maxNum.ToString().PadLeft(8, '0');
                        foreach (Drv_SpendingFee item in vsfList)
                        {
                            item.SpendingNumber = newNum;
                        }
                    }
                    // All rows of the batch are inserted, including any whose own number differed
                    // from the first row when no replacement happened.
                    db.Drv_SpendingFee.AddRange(vsfList);
                    db.SaveChanges();

                    //保存改变的编号
                    ReceiptNumber rn = new ReceiptNumber();
                    rn.BillType = 2;
                    rn.CreatedBy = first.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    // Records the larger of the two numbers, 7 in the example above.
                    rn.Number = maxNum > curNum ? maxNum : curNum;
                    rn.Owner = first.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = first.UpdatedBy;
                    // The update fields are copied from the first row, not set to the current
                    // time.
                    rn.UpdatedDate = first.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();

                    tran.Complete();
                }

                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("保存驾驶员支出信息出错，错误信息：", ex);
                // Callers tell success from failure only by comparing the text with "成功".
                return ex.Message;
            }
        }

        /// <summary>
        /// 查询驾驶员支出明细记录: ItemCode、BUUser 为 "0" 时不作条件, UpdatedDate 为支付日期上限,
        /// Status 为 0 时不作条件, 否则查状态 Status - 899
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns>驾驶员支出明细记录</returns>
        public IEnumerable<Drv_SpendingFee> GetDriverSpendingList(Drv_SpendingFee model)
        {
            try
            {
                // A null model returns null, the same value returned on error, so callers cannot
                // tell the two apart.
                if (model == null)
                {
                    return null;
                }
                // BUUser is matched as a member of a comma list: model "a,b" becomes ",a,b," and
                // row "a" becomes ",a,", which matches, while row "ab" does not. Dates use
                // half-open bounds, with UpdatedDate as the upper payment bound. Status 900
                // selects rows with status 1.
                return db.Drv_SpendingFee
                    .Where(m => m.Owner == model.Owner && (string.IsNullOrEmpty(model.DriverNumber) || m.DriverNumber.Contains(model.DriverNumber)) && (string.IsNullOrEmpty(model.DriverOwnerName) || m.DriverOwnerName.Contains(model.DriverOwnerName)) && (model.ItemCode == "0" || m.ItemCode == model.ItemCode)
                    && (model.BUUser == "0" || ("," + model.BUUser + ",").Contains("," + m.BUUser + ","))
                    && (string.IsNullOrEmpty(model.SpendingNumber) || m.SpendingNumber == model.SpendingNumber)
                    && m.StartDate >= model.StartDate && m.EndDate < model.EndDate && m.PaymentDate >= model.PaymentDate && m.PaymentDate < model.UpdatedDate && (model.Status == 0 || m.Status == model.Status.Value - 899))
                    .ToList();
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned rather than thrown.
                log.Error("查询驾驶员支出明细信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 作废、恢复驾驶员支出记录
        /// </summary>
        /// <param name="isCancel">作废后的状态, 直接写入 Status</param>
        /// <param name="Id">主键ID</param>
        /// <param name="buuser">操作人</param>
        /// <returns>是否成功</returns>
        public string CancelDriverSpendingReocrd(int isCancel, long Id, string buuser)
        {
            try
            {
                // Find looks up by primary key only; the owner is not part of the lookup.
                Drv_SpendingFee model = db.Drv_SpendingFee.Find(Id);
                if (model == null)
                {
                    return "记录不存在";
                }
                // Any int given is written as the new status.
                model.Status = isCancel;
                model.UpdatedBy = buuser;
                model.UpdatedDate = DateTime.Now;
                db.SaveChanges();
                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("作废驾驶员支出信息出错，错误信息：", ex);
                return ex.Message;
            }
        }
    }
}
