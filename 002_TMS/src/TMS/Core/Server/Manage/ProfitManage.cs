/*
 * Reads and writes profit-table rows for a company through one data context held by the instance.
 * GetProfit returns one year's rows, chosen by creation date and sorted by Id. Insert fills a
 * missing creation date and status before saving. Update finds the stored row by Id, copies the
 * editable fields onto it and stamps the update time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 利润表
    /// </summary>
    public class ProfitManage
    {
        /// <summary>
        /// Shared by all three methods, and each write saves through it with SaveChanges.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// 获取某年的利润表（按创建日期的年份）
        /// </summary>
        /// <param name="owner">所属公司</param>
        /// <param name="year">年份</param>
        public IList<Finance_ProfitTable> GetProfit(string owner, string year)
        {
            // year must parse as an integer in DateTime's year range, otherwise Convert or the
            // constructor throws. For year N, begin is 1 January of N and end is 1 January of N+1,
            // so the half-open range keeps the whole of the last day.
            DateTime begin = new DateTime(Convert.ToInt32(year), 1, 1);
            DateTime end = begin.AddYears(1);
            return db.Finance_ProfitTable
                .Where(m => m.Owner == owner && m.CreatedDate >= begin && m.CreatedDate < end)
                .OrderBy(m => m.Id).ToList();
        }

        /// <summary>
        /// 增加利润表项目
        /// </summary>
        public string Insert(Finance_ProfitTable model)
        {
            if (model == null)
                return "无参数";
            // Only null values are filled, so a creation date or status sent by the caller is
            // kept.
            model.CreatedDate = model.CreatedDate ?? DateTime.Now;
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            db.Finance_ProfitTable.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新利润表项目
        /// </summary>
        public string Update(Finance_ProfitTable model)
        {
            if (model == null)
                return "无参数";
            // Find looks the row up by primary key, and an unknown Id stops here with no change
            // saved.
            Finance_ProfitTable u = db.Finance_ProfitTable.Find(model.Id);
            if (u == null)
                return "记录不存在";
            u.Project = model.Project;
            u.CurrentAmount = model.CurrentAmount;
            u.Cumulativeyear = model.Cumulativeyear;
            u.Remark = model.Remark;
            // A null incoming Status keeps the stored one, while the other copied fields, null
            // ones included, overwrite the stored values.
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }
    }
}
