/*
 * Keeps oil cards in three record tables: purchases, sales and returns. Stock is never stored;
 * Stock rebuilds it on each call from the valid records, one row per purchased card number, and
 * the add and update methods for sales and returns check against it before saving. List queries
 * use Range to turn a year and month into a half-open date window, and FindByStaticsList builds
 * monthly counts and month-end stock for one year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using TMS.Core.Model;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 油卡记录：购买入库、出售、退换。
    /// 库存按记录算出：某卡号的库存 = 购买数量(Amount)之和 - 出售记录条数（每条出售一张）+ 退换数量(Amount)之和（退回的卡回到库存）；
    /// 只算状态为1的记录，没有数量的按0算。
    /// </summary>
    public class OilCardRecordManage
    {
        /// <summary>
        /// One context per instance, shared by every method below.
        /// </summary>
        private Entities db = new Entities();

        #region 购买
        /// <summary>
        /// 增加油卡购买记录（入库）
        /// </summary>
        public string AddOilCardRecord(OC_OilCardRecord model)
        {
            // A null model throws here; a blank card number is refused before anything is saved.
            if (string.IsNullOrWhiteSpace(model.OilCardNumber))
                return "油卡卡号不能为空";
            model.BuyDate = model.BuyDate ?? DateTime.Now;
            model.CreatedDate = DateTime.Now;
            // New purchases are always stored as valid, whatever status the caller sent.
            model.Status = (int)StatusEnum.IsValid;
            db.OC_OilCardRecord.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新油卡购买记录
        /// </summary>
        public string Update(OC_OilCardRecord model)
        {
            // The record is looked up before validation, so a missing record is reported first.
            OC_OilCardRecord u = db.OC_OilCardRecord.Find(model.Id);
            if (u == null)
                return "记录不存在";
            if (string.IsNullOrWhiteSpace(model.OilCardNumber))
                return "油卡卡号不能为空";
            u.OilCardNumber = model.OilCardNumber;
            u.BuyDate = model.BuyDate ?? u.BuyDate;
            u.Personhandling = model.Personhandling;
            u.Money = model.Money;
            u.CheZhuName = model.CheZhuName;
            u.ChezhuPhone = model.ChezhuPhone;
            // Amount feeds straight into the stock sum in Stock, so changing it changes the card's
            // stock at once.
            u.Amount = model.Amount;
            u.Remark = model.Remark;
            // Setting any status other than valid removes this purchase from every stock figure,
            // since only valid records are counted.
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 查询购买列表（月份为0时取全年，卡号为空时取全部）
        /// </summary>
        public IList<OC_OilCardRecord> FindByBuyList(int year, int month, string oilCardNumber, string owner)
        {
            DateTime begin, end;
            // Range fixes the window: month 0 gives the whole year, otherwise one month.
            Range(year, month, out begin, out end);
            // Records without a BuyDate never fall inside the window, so they are not listed.
            var q = db.OC_OilCardRecord.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate >= begin && m.BuyDate < end);
            if (!string.IsNullOrEmpty(oilCardNumber))
                q = q.Where(m => m.OilCardNumber.Contains(oilCardNumber));
            return q.OrderBy(m => m.BuyDate).ThenBy(m => m.Id).ToList();
        }

        /// <summary>
        /// Find returns null when no purchase has that id.
        /// </summary>
        public OC_OilCardRecord FindBuyById(long id)
        {
            return db.OC_OilCardRecord.Find(id);
        }
        #endregion

        #region 出售
        /// <summary>
        /// 增加油卡出售记录：卡号要有库存
        /// </summary>
        public string AddSalesInfo(OC_OilCardRecordSales model)
        {
            if (string.IsNullOrWhiteSpace(model.OilCardNumber))
                return "油卡卡号不能为空";
            // Each sale counts as one card. Example: 2 bought, 2 sold and none returned leaves
            // stock 0, so this sale is refused.
            if (StockOf(model.OilCardNumber, model.Owner) <= 0)
                return "该油卡没有库存";
            model.BuyDate = model.BuyDate ?? DateTime.Now;
            model.CreatedDate = DateTime.Now;
            model.Status = (int)StatusEnum.IsValid;
            db.OC_OilCardRecordSales.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新油卡出售记录：改成另一卡号时，那张卡要有库存
        /// </summary>
        public string UpdateBySales(OC_OilCardRecordSales model)
        {
            OC_OilCardRecordSales u = db.OC_OilCardRecordSales.Find(model.Id);
            if (u == null)
                return "记录不存在";
            if (string.IsNullOrWhiteSpace(model.OilCardNumber))
                return "油卡卡号不能为空";
            // Keeping the same card number skips the check, so other fields of a sale can still be
            // edited when the card has no stock left. Stock is computed for the stored owner.
            if (model.OilCardNumber != u.OilCardNumber && StockOf(model.OilCardNumber, u.Owner) <= 0)
                return "该油卡没有库存";
            // The owner is not copied from the model, so a sale cannot be moved to another
            // company.
            u.OilCardNumber = model.OilCardNumber;
            u.BuyDate = model.BuyDate ?? u.BuyDate;
            u.Personhandling = model.Personhandling;
            u.Money = model.Money;
            u.CheZhuName = model.CheZhuName;
            u.ChezhuPhone = model.ChezhuPhone;
            u.Remark = model.Remark;
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 查询出售列表（月份为0时取全年，卡号为空时取全部）
        /// </summary>
        public IList<OC_OilCardRecordSales> FindBySalesList(int year, int month, string oilCardNumber, string owner)
        {
            DateTime begin, end;
            Range(year, month, out begin, out end);
            // Same window and filters as the purchase list, over sale records.
            var q = db.OC_OilCardRecordSales.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate >= begin && m.BuyDate < end);
            if (!string.IsNullOrEmpty(oilCardNumber))
                q = q.Where(m => m.OilCardNumber.Contains(oilCardNumber));
            return q.OrderBy(m => m.BuyDate).ThenBy(m => m.Id).ToList();
        }

        /// <summary>
        /// Find returns null when no sale has that id.
        /// </summary>
        public OC_OilCardRecordSales FindSalesById(long id)
        {
            return db.OC_OilCardRecordSales.Find(id);
        }
        #endregion

        #region 退换
        /// <summary>
        /// 增加退换记录：退回的卡回到库存，数量不能超过此卡已出售未退回的张数
        /// </summary>
        public string AddExChangeInfo(OC_OilCardRecordExChange model)
        {
            if (string.IsNullOrWhiteSpace(model.OilCardNumber))
                return "油卡卡号不能为空";
            // Counts valid sale records for this exact card number, one card each.
            int sold = db.OC_OilCardRecordSales.Count(m => m.Owner == model.Owner && m.Status == (int)StatusEnum.IsValid && m.OilCardNumber == model.OilCardNumber);
            // Amounts are summed in memory after loading, with null counting as 0.
            int back = db.OC_OilCardRecordExChange.Where(m => m.Owner == model.Owner && m.Status == (int)StatusEnum.IsValid && m.OilCardNumber == model.OilCardNumber)
                .Select(m => m.Amount).ToList().Sum(a => a.GetValueOrDefault());
            // Example: 3 sold and 1 already returned allows at most 2 more. A null Amount counts
            // as 0 and always passes.
            if (model.Amount.GetValueOrDefault() > sold - back)
                return "退换数量超过已出售数量";
            model.BuyDate = model.BuyDate ?? DateTime.Now;
            model.CreatedDate = DateTime.Now;
            model.Status = (int)StatusEnum.IsValid;
            db.OC_OilCardRecordExChange.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 查询退换列表（月份为0时取全年，卡号为空时取全部）
        /// </summary>
        public IList<OC_OilCardRecordExChange> FindExChangeByList(int year, int month, string oilCardNumber, string owner)
        {
            DateTime begin, end;
            Range(year, month, out begin, out end);
            // Same window and filters as the purchase list, over return records.
            var q = db.OC_OilCardRecordExChange.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate >= begin && m.BuyDate < end);
            if (!string.IsNullOrEmpty(oilCardNumber))
                q = q.Where(m => m.OilCardNumber.Contains(oilCardNumber));
            return q.OrderBy(m => m.BuyDate).ThenBy(m => m.Id).ToList();
        }
        #endregion

        #region 库存和统计
        /// <summary>
        /// 当前库存：有库存的卡，每个卡号一行，Amount 为库存数量
        /// </summary>
        public IList<OC_OilCardRecord> FindInStockByList(string oilCardNumber, string owner)
        {
            // Partial card-number match with no date limit; cards at zero or below are dropped.
            return Stock(owner, oilCardNumber, false, null).Where(m => m.Amount > 0).ToList();
        }

        /// <summary>
        /// 某月月末的库存（月份为0时取年末）
        /// </summary>
        public IList<OC_OilCardRecord> FindInStockByListForMonth(int year, int month, string oilCardNumber, string owner)
        {
            DateTime begin, end;
            Range(year, month, out begin, out end);
            // Stock before end: month 3 gives end at the start of month 4, so everything dated
            // through the end of month 3 counts; month 0 gives end of year.
            return Stock(owner, oilCardNumber, false, end).Where(m => m.Amount > 0).ToList();
        }

        /// <summary>
        /// 按卡号查油卡：此卡号一行，Amount 为它现在的库存（已卖完为0）；没买过此卡时为空
        /// </summary>
        public IList<OC_OilCardRecord> FindOilCardByNumber(string oilCardNumber, string owner)
        {
            // A blank number returns an empty list instead of matching every card.
            if (string.IsNullOrWhiteSpace(oilCardNumber))
                return new List<OC_OilCardRecord>();
            // Exact match with no Amount filter, so a sold-out card still comes back with stock 0.
            return Stock(owner, oilCardNumber, true, null);
        }

        /// <summary>
        /// 某年各月统计：购买张数、出售张数、退换张数、月末库存；MonthTotalNum 为全年的购买/出售/退换张数和年末库存
        /// </summary>
        public IList<VehicleSummaryModel> FindByStaticsList(int year, string owner)
        {
            // All records before next year are loaded, including earlier years, because month-end
            // stock needs the running total from the first record.
            DateTime end = new DateTime(year + 1, 1, 1);
            var buys = db.OC_OilCardRecord.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate < end)
                .Select(m => new { Date = m.BuyDate.Value, m.Amount }).ToList()
                .Select(m => new { m.Date, Amount = (int)m.Amount.GetValueOrDefault() }).ToList();
            // Each sale counts as one card, so its Amount is fixed at 1.
            var sales = db.OC_OilCardRecordSales.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate < end)
                .Select(m => m.BuyDate.Value).ToList()
                .Select(d => new { Date = d, Amount = 1 }).ToList();
            var backs = db.OC_OilCardRecordExChange.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid && m.BuyDate < end)
                .Select(m => new { Date = m.BuyDate.Value, m.Amount }).ToList()
                .Select(m => new { m.Date, Amount = m.Amount.GetValueOrDefault() }).ToList();

            // Thirteen slots so months index 1 to 12 directly; slot 0 stays 0 and does not change
            // the sums.
            int[] buy = new int[13], sale = new int[13], back = new int[13], stock = new int[13];
            for (int i = 1; i <= 12; i++)
            {
                // Monthly counts take only records inside the chosen year.
                buy[i] = buys.Where(m => m.Date.Year == year && m.Date.Month == i).Sum(m => m.Amount);
                sale[i] = sales.Where(m => m.Date.Year == year && m.Date.Month == i).Sum(m => m.Amount);
                back[i] = backs.Where(m => m.Date.Year == year && m.Date.Month == i).Sum(m => m.Amount);
                // For month 12 this is the first day of the next year.
                DateTime monthEnd = new DateTime(year, i, 1).AddMonths(1);
                // Example: 10 bought in an earlier year and 2 sold in January gives stock 8 for
                // January.
                stock[i] = buys.Where(m => m.Date < monthEnd).Sum(m => m.Amount)
                    - sales.Where(m => m.Date < monthEnd).Sum(m => m.Amount)
                    + backs.Where(m => m.Date < monthEnd).Sum(m => m.Amount);
            }
            // The stock total is the year-end figure, stock[12], not the sum of twelve month-end
            // values.
            return new List<VehicleSummaryModel>
            {
                Summary("购买", buy, buy.Sum()),
                Summary("出售", sale, sale.Sum()),
                Summary("退换", back, back.Sum()),
                Summary("库存", stock, stock[12])
            };
        }

        /// <summary>
        /// Copies slots 1 to 12 of n into the twelve month fields.
        /// </summary>
        private static VehicleSummaryModel Summary(string name, int[] n, int total)
        {
            return new VehicleSummaryModel
            {
                BuKindName = name,
                Month1Num = n[1], Month2Num = n[2], Month3Num = n[3], Month4Num = n[4],
                Month5Num = n[5], Month6Num = n[6], Month7Num = n[7], Month8Num = n[8],
                Month9Num = n[9], Month10Num = n[10], Month11Num = n[11], Month12Num = n[12],
                MonthTotalNum = total
            };
        }

        /// <summary>
        /// 某卡号现在的库存数量
        /// </summary>
        private long StockOf(string oilCardNumber, string owner)
        {
            // Stock always sets Amount, so Value is safe; a card never bought gives 0.
            OC_OilCardRecord card = Stock(owner, oilCardNumber, true, null).FirstOrDefault();
            return card == null ? 0 : card.Amount.Value;
        }

        /// <summary>
        /// 截至 before 之前（为空时到现在）的库存，每个买过的卡号一行：卡的资料取最近一次购买记录，Amount 为库存数量
        /// </summary>
        /// <param name="exact">true 时卡号须相同，否则卡号包含 oilCardNumber 即可（为空时取全部）</param>
        private List<OC_OilCardRecord> Stock(string owner, string oilCardNumber, bool exact, DateTime? before)
        {
            // Only valid records of the owner count towards stock.
            var buys = db.OC_OilCardRecord.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid);
            var sales = db.OC_OilCardRecordSales.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid);
            var backs = db.OC_OilCardRecordExChange.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid);
            // The bound is exclusive, and records with no BuyDate drop out once it is applied.
            if (before.HasValue)
            {
                buys = buys.Where(m => m.BuyDate < before);
                sales = sales.Where(m => m.BuyDate < before);
                backs = backs.Where(m => m.BuyDate < before);
            }
            // Exact matching serves the single-card checks, partial matching the searches.
            if (exact)
            {
                buys = buys.Where(m => m.OilCardNumber == oilCardNumber);
                sales = sales.Where(m => m.OilCardNumber == oilCardNumber);
                backs = backs.Where(m => m.OilCardNumber == oilCardNumber);
            }
            else if (!string.IsNullOrEmpty(oilCardNumber))
            {
                buys = buys.Where(m => m.OilCardNumber.Contains(oilCardNumber));
                sales = sales.Where(m => m.OilCardNumber.Contains(oilCardNumber));
                backs = backs.Where(m => m.OilCardNumber.Contains(oilCardNumber));
            }
            // Sales are grouped and counted in the database, one per record.
            Dictionary<string, int> sold = sales.GroupBy(m => m.OilCardNumber).Select(g => new { g.Key, Count = g.Count() })
                .ToList().ToDictionary(g => g.Key, g => g.Count);
            // Returns are summed in memory so null Amounts can be read as 0.
            Dictionary<string, int> back = backs.Select(m => new { m.OilCardNumber, m.Amount }).ToList()
                .GroupBy(m => m.OilCardNumber).ToDictionary(g => g.Key, g => g.Sum(m => m.Amount.GetValueOrDefault()));

            List<OC_OilCardRecord> list = new List<OC_OilCardRecord>();
            // Only card numbers with at least one purchase get a row; sales or returns for a card
            // never bought are ignored. Rows are ordered by card number as text.
            foreach (var g in buys.ToList().GroupBy(m => m.OilCardNumber).OrderBy(g => g.Key))
            {
                // The latest purchase by date, then by Id, supplies the card's details.
                OC_OilCardRecord last = g.OrderBy(m => m.BuyDate).ThenBy(m => m.Id).Last();
                int s, b;
                // TryGetValue leaves 0 when a card has no sales or returns.
                sold.TryGetValue(g.Key, out s);
                back.TryGetValue(g.Key, out b);
                // A new object is built, not the tracked purchase, so editing the result never
                // changes stored data.
                list.Add(new OC_OilCardRecord
                {
                    Id = last.Id,
                    OilCardNumber = last.OilCardNumber,
                    BuyDate = last.BuyDate,
                    Personhandling = last.Personhandling,
                    Money = last.Money,
                    CheZhuName = last.CheZhuName,
                    ChezhuPhone = last.ChezhuPhone,
                    Amount = g.Sum(m => m.Amount.GetValueOrDefault()) - s + b,
                    Remark = last.Remark,
                    Status = last.Status,
                    Owner = last.Owner,
                    CreatedBy = last.CreatedBy,
                    CreatedDate = last.CreatedDate,
                    UpdatedBy = last.UpdatedBy,
                    UpdatedDate = last.UpdatedDate
                });
            }
            return list;
        }

        /// <summary>
        /// 年月的起止日期：月份为0时为全年
        /// </summary>
        private static void Range(int year, int month, out DateTime begin, out DateTime end)
        {
            // Month 0 is read as the whole year; a month outside 0 to 12 makes the DateTime
            // constructor throw.
            begin = new DateTime(year, month == 0 ? 1 : month, 1);
            // Example: month 12 gives begin at the first day of month 12 and end at the start of
            // the next year.
            end = month == 0 ? begin.AddYears(1) : begin.AddMonths(1);
        }
        #endregion
    }
}
