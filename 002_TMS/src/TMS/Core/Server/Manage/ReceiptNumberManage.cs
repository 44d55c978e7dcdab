/*
 * Returns the next receipt number for a company and bill type by reading the current maximum in a
 * short-lived context of its own, outside any ambient transaction.
 */
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 单据编号管理
    /// </summary>
    public class ReceiptNumberManage
    {
        /// <summary>
        /// 取某公司(Owner)某单据类型(BillType)的下一个可用编号: 已用的最大编号加一, 还没有编号时为 1
        /// (只读, 不加入调用方的事务)
        /// </summary>
        public long GetMaxNumberByType(ReceiptNumber model)
        {
            // Suppress runs this read without the caller's ambient transaction, so it does not
            // take part in it.
            using (new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            using (Entities db = new Entities())
            {
                long? max = db.ReceiptNumber
                    .Where(m => m.Owner == model.Owner && m.BillType == model.BillType)
                    .Max(m => m.Number);
                // Max over no rows gives null, so an empty set returns 1. With numbers 3 and 7
                // stored, the result is 8.
                return (max ?? 0) + 1;
            }
        }
    }
}
