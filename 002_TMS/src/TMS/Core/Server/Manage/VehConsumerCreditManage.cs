/*
 * Manages vehicle consumer credit contracts and their monthly repayment rows. SaveData is the main
 * entry point: inside one TransactionScope it inserts or updates the contract through Insert and
 * Update. If the contract has no detail rows yet, it then builds the whole repayment schedule from
 * the contract's price, down payment, term, rate and monthly payment. Later calls settle single
 * rows with UpdateVehConsumerCreditDetailStatus, check for overdue unsettled rows, or read
 * contracts joined to their details for display. The methods share the same context, so rows saved
 * by Insert are visible to the later steps of SaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using TMS.Core.DataService;
using TMS.Core.Model;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 车辆消费信贷管理: 信贷合同 (Veh_ConsumerCredit) 与每月还款明细 (veh_ConsumerCreditDetail)
    /// 明细 status: 0 未结账, 1 已结账
    /// </summary>
    public class VehConsumerCreditManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加消费信贷
        /// </summary>
        /// <returns>保存的行数</returns>
        public int Insert(Veh_ConsumerCredit model)
        {
            // Status is kept when the caller supplies one and otherwise defaults to IsValid.
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            db.Veh_ConsumerCredit.Add(model);
            return db.SaveChanges();
        }

        /// <summary>
        /// 更新消费信贷
        /// </summary>
        /// <returns>保存的行数, 记录不存在时为 0</returns>
        public int Update(Veh_ConsumerCredit model)
        {
            Veh_ConsumerCredit old = db.Veh_ConsumerCredit.Find(model.Id);
            if (old == null)
            {
                return 0;
            }
            //状态未传时保持原值, 创建人、创建日期保持不变
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            // SetValues copies every scalar property of model onto the tracked row, not only the
            // changed ones, so callers must send the full contract; only the fields set just above
            // are protected.
            db.Entry(old).CurrentValues.SetValues(model);
            return db.SaveChanges();
        }

        /// <summary>
        /// 查询本公司有效的消费信贷, 车牌号、车主姓名为空时不作条件
        /// </summary>
        public IList<Veh_ConsumerCredit> FindByList(Veh_ConsumerCredit model)
        {
            try
            {
                // Throws when model is null because model.Owner is read; errors are logged and
                // then rethrown.
                return db.Veh_ConsumerCredit.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                    && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                    && (string.IsNullOrEmpty(model.CheZhuName) || m.CheZhuName.Contains(model.CheZhuName)))
                    .OrderByDescending(m => m.Id).ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询消费信贷出错，错误信息：", ex);
                throw;
            }
        }

        public Veh_ConsumerCredit GetConsumerCreditById(string Id)
        {
            // long.Parse throws on text that is not a number, unlike the TryParse lookups in the
            // other managers.
            long id = long.Parse(Id);
            return db.Veh_ConsumerCredit.SingleOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// 查询一个消费信贷的还款明细, 按还款序号排列
        /// </summary>
        public IList<veh_ConsumerCreditDetail> FindVehConsumerCreditDetail(Veh_ConsumerCredit model)
        {
            return db.veh_ConsumerCreditDetail.Where(m => m.veh_ConsumerCreditId == model.Id).OrderBy(m => m.xh).ToList();
        }

        /// <summary>
        /// 保存消费信贷(Id 为 0 时新增), 还没有明细时按合同生成每月还款明细:
        /// 贷款额 = 新车价格 × (1 - 首付比率%), 期数 = 贷款年数 × 12, 每期应还 MonthRePay,
        /// 利息 = 上期余额 × 年利率% / 12, 本金 = 应还 - 利息, 还款日期为购买日期后逐月
        /// </summary>
        /// <returns>成功 / 记录不存在 / 错误信息</returns>
        public string SaveData(Veh_ConsumerCredit model)
        {
            try
            {
                // The scope covers both the contract save and the detail rows, so a failure while
                // building the schedule leaves neither committed.
                using (TransactionScope tran = new TransactionScope())
                {
                    // An Id of 0 means a new contract. Insert's SaveChanges fills model.Id, which
                    // the detail rows below need.
                    if (model.Id == 0)
                    {
                        Insert(model);
                    }
                    else if (Update(model) == 0)
                    {
                        // Returning before tran.Complete() disposes the scope uncompleted, so
                        // nothing in it is committed.
                        return "记录不存在";
                    }

                    // The schedule is generated only once; saving a contract that already has
                    // details does not rebuild them, even if its terms have changed.
                    if (!db.veh_ConsumerCreditDetail.Any(m => m.veh_ConsumerCreditId == model.Id))
                    {
                        // LoanYear is text and may be fractional: "3" gives 36 periods and "1.5"
                        // gives 18.
                        int months = (int)(decimal.Parse(model.LoanYear) * 12);
                        // Loan amount is the price minus the down payment percentage, with or
                        // without a trailing '%': a price of 100000 and a FirstRadio of "30%" give
                        // 100000 × 70 / 100 = 70000.
                        decimal balance = model.VehNewPrice.Value * (100 - decimal.Parse(model.FirstRadio.TrimEnd('%'))) / 100;
                        // YearRate "6%" gives 6 / 100 / 12 = 0.005 per month.
                        decimal monthRate = decimal.Parse(model.YearRate.TrimEnd('%')) / 100 / 12;
                        for (int i = 1; i <= months; i++)
                        {
                            // Interest is charged on the balance left after the previous period.
                            // With 70000 at 0.005 it is 350.00, and a MonthRePay of 2000 makes
                            // capital 1650 and the new balance 68350. Rounding applies to interest
                            // only, so the last balance need not reach exactly zero.
                            decimal interest = Math.Round(balance * monthRate, 2);
                            decimal capital = model.MonthRePay.Value - interest;
                            balance -= capital;
                            // Each row is due i months after VehPayDate and starts unsettled
                            // (status 0). A null VehNewPrice, MonthRePay or VehPayDate, or
                            // unparsable text, throws, and the catch below turns that into the
                            // returned message.
                            db.veh_ConsumerCreditDetail.Add(new veh_ConsumerCreditDetail
                            {
                                veh_ConsumerCreditId = model.Id,
                                xh = i,
                                capital = capital,
                                interest = interest,
                                balance = balance,
                                payfee = model.MonthRePay,
                                payDate = model.VehPayDate.Value.AddMonths(i),
                                owner = model.Owner,
                                status = 0,
                                createdDate = DateTime.Now
                            });
                        }
                        db.SaveChanges();
                    }
                    tran.Complete();
                }
                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("保存消费信贷和明细出错，错误信息：", ex);
                // Failures come back as the exception message instead of being thrown, so callers
                // must compare the result with "成功".
                return ex.Message;
            }
        }

        /// <summary>
        /// 更新明细的结账状态与实还费用
        /// </summary>
        /// <returns>保存的行数, 记录不存在时为 0</returns>
        public int UpdateVehConsumerCreditDetailStatus(veh_ConsumerCreditDetail model)
        {
            veh_ConsumerCreditDetail old = db.veh_ConsumerCreditDetail.Find(model.id);
            if (old == null)
            {
                return 0;
            }
            // Only the settlement fields are copied, so the scheduled amounts and the due date
            // stay as generated.
            old.status = model.status;
            old.payfeeTotal = model.payfeeTotal;
            old.remark = model.remark;
            old.updatedBy = model.updatedBy;
            old.updatedDate = DateTime.Now;
            return db.SaveChanges();
        }

        /// <summary>
        /// 检查消费信贷是否有到了还款日期仍未结账的明细
        /// </summary>
        public bool CheckVehConsumerCreditDetailStatus(Veh_ConsumerCredit model)
        {
            DateTime now = DateTime.Now;
            // True when any row of the contract is due by now and has a status other than 1
            // (settled).
            return db.veh_ConsumerCreditDetail.Any(m => m.veh_ConsumerCreditId == model.Id && m.status != 1 && m.payDate <= now);
        }

        /// <summary>
        /// 查询本公司有效消费信贷的明细(关联消费信贷合同), Id 不为 0 时只查该合同, 车牌号为空时不作条件
        /// </summary>
        public IList<VehConsumerCreditDetailModel> FindVehConsumerCreditDetailModel(Veh_ConsumerCredit model)
        {
            // This is an inner join, so contracts with no detail rows are missing from the result.
            // An Id of 0 covers all of the company's valid contracts. Rows are sorted by vehicle
            // number, then by period number.
            return (from c in db.Veh_ConsumerCredit
                    join d in db.veh_ConsumerCreditDetail on c.Id equals d.veh_ConsumerCreditId
                    where c.Owner == model.Owner && c.Status > (int)StatusEnum.IsInvalid
                        && (model.Id == 0 || c.Id == model.Id)
                        && (string.IsNullOrEmpty(model.VehicleNumber) || c.VehicleNumber.Contains(model.VehicleNumber))
                    orderby c.VehicleNumber, d.xh
                    select new VehConsumerCreditDetailModel
                    {
                        VehicleNumber = c.VehicleNumber,
                        CheZhuName = c.CheZhuName,
                        ChezhuPhone1 = c.ChezhuPhone1,
                        VehNewPrice = c.VehNewPrice,
                        VehPayDate = c.VehPayDate,
                        LoanRadio = c.LoanRadio,
                        FirstRadio = c.FirstRadio,
                        LoanYear = c.LoanYear,
                        YearRate = c.YearRate,
                        MonthRePay = c.MonthRePay,
                        YearTotal = c.YearTotal,
                        RepayAccount = c.RepayAccount,
                        OwnerBank = c.OwnerBank,
                        DebtAgreement = c.DebtAgreement,
                        id = d.id,
                        veh_ConsumerCreditId = d.veh_ConsumerCreditId,
                        xh = d.xh,
                        capital = d.capital,
                        interest = d.interest,
                        balance = d.balance,
                        payfee = d.payfee,
                        payfeeTotal = d.payfeeTotal,
                        payDate = d.payDate,
                        owner = d.owner,
                        status = d.status,
                        remark = d.remark
                    }).ToList();
        }
    }
}
