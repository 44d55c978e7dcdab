/*
 * Reads and writes salary payment rows for a company and recomputes the three totals from their
 * parts on every write. GetSalaryPayment filters by salary date over one month or a whole year.
 * InsertOrUpdate sends a known positive id to Update and otherwise adds a new row. Update copies
 * the recomputed totals and the editable fields onto the stored row. All methods share one data
 * context held by the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 工资支出
    /// </summary>
    public class SalaryPaymentManage
    {
        private Entities db = new Entities();

        /// <summary>
        /// 获取某年某月的工资支出（按发放日期；月份为空或0时取全年）
        /// </summary>
        public IList<Finance_SalaryPayment> GetSalaryPayment(string year, string month, string owner)
        {
            // A null or empty month becomes 0, which selects the whole year. A non-numeric month
            // throws, and a month outside 1–12 makes the DateTime constructor throw.
            int m0 = string.IsNullOrEmpty(month) ? 0 : Convert.ToInt32(month);
            DateTime begin = new DateTime(Convert.ToInt32(year), m0 == 0 ? 1 : m0, 1);
            // Month 3 gives begin at 1 March and end at 1 April. Month 0 runs from 1 January to
            // the next 1 January. Both ranges exclude end.
            DateTime end = m0 == 0 ? begin.AddYears(1) : begin.AddMonths(1);
            // Sorting by salary date and then by id keeps rows that share a date in a stable
            // order.
            return db.Finance_SalaryPayment
                .Where(m => m.Owner == owner && m.SalaryDate >= begin && m.SalaryDate < end)
                .OrderBy(m => m.SalaryDate).ThenBy(m => m.id).ToList();
        }

        /// <summary>
        /// 合计：应发合计 = 基本工资 + 加班工资 + 补贴；扣款合计 = 请假 + 其他；实发工资 = 应发合计 - 扣款合计（没有的金额按0算）
        /// </summary>
        private static void SetTotals(Finance_SalaryPayment model)
        {
            // Missing parts count as 0. For example, base 3000, overtime 500 and a null allowance
            // give 3500. Leave 200 and a null other deduction give 200, so net pay is 3300.
            model.yingfaheji = model.baseSalary.GetValueOrDefault() + model.jiabanSalary.GetValueOrDefault() + model.butie.GetValueOrDefault();
            model.koukuanheji = model.qingjia.GetValueOrDefault() + model.qita.GetValueOrDefault();
            model.shifaSalary = model.yingfaheji - model.koukuanheji;
        }

        /// <summary>
        /// 增加工资支出；已有此Id的记录时更新它
        /// </summary>
        public string InsertOrUpdate(Finance_SalaryPayment model)
        {
            if (model == null)
                return "无参数";
            // An id of 0 or less, or one with no stored row, falls through to insert. A positive
            // id that exists is handled as an edit.
            if (model.id > 0 && db.Finance_SalaryPayment.Any(m => m.id == model.id))
                return Update(model);
            // Totals are recomputed here, so any totals the caller sent are overwritten before
            // saving.
            SetTotals(model);
            model.CreatedDate = model.CreatedDate ?? DateTime.Now;
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            db.Finance_SalaryPayment.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新工资支出
        /// </summary>
        public string Update(Finance_SalaryPayment model)
        {
            if (model == null)
                return "无参数";
            Finance_SalaryPayment u = db.Finance_SalaryPayment.Find(model.id);
            if (u == null)
                return "记录不存在";
            // SetTotals writes into the incoming model, and its totals are then copied onto the
            // stored row below.
            SetTotals(model);
            u.name = model.name;
            u.baseSalary = model.baseSalary;
            u.jiabanSalary = model.jiabanSalary;
            u.butie = model.butie;
            u.yingfaheji = model.yingfaheji;
            u.qingjia = model.qingjia;
            u.qita = model.qita;
            u.koukuanheji = model.koukuanheji;
            u.shifaSalary = model.shifaSalary;
            u.SalaryDate = model.SalaryDate;
            u.opName = model.opName;
            u.Remark = model.Remark;
            // A null incoming Status keeps the stored one. Every other field is overwritten, even
            // with null.
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }
    }
}
