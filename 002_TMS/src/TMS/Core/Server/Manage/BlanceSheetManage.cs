/*
 * Reads, adds and edits the rows of a company's balance sheet. Reading filters one calendar year
 * by creation date in the database, then orders in memory by the asset and liability line numbers,
 * which are stored as text. Insert fills in missing creation date and status; Update loads the
 * tracked row and copies the editable columns onto it before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 资产负债表
    /// </summary>
    public class BlanceSheetManage
    {
        private Entities db = new Entities();

        /// <summary>
        /// 获取某年的资产负债表（按创建日期的年份，作废的不取）
        /// </summary>
        /// <param name="owner">所属公司</param>
        /// <param name="year">年份</param>
        /// <returns>按资产行次（数字）排序的各行</returns>
        public IList<Finance_BlanceSheet> GetblanceSheet(string owner, string year)
        {
            // For year "N", begin is the first day of N and end the first day of N+1, so the range
            // below is half-open. A non-numeric year throws from Convert.ToInt32.
            DateTime begin = new DateTime(Convert.ToInt32(year), 1, 1);
            DateTime end = begin.AddYears(1);
            // The rows are loaded into memory first because LineNo is a C# method that LINQ to
            // Entities cannot translate into SQL.
            List<Finance_BlanceSheet> list = db.Finance_BlanceSheet
                .Where(m => m.Owner == owner && m.CreatedDate >= begin && m.CreatedDate < end && m.Status != 4)
                .ToList();
            // 行次是字符串，按数字排序："2" 在 "10" 之前；没有行次的排在最后
            return list.OrderBy(m => LineNo(m.AssetsLineNo)).ThenBy(m => LineNo(m.LiabilitiesLineNo)).ThenBy(m => m.Id).ToList();
        }

        /// <summary>
        /// Turns a text line number into a sort key: "2" gives 2 and "10" gives 10, so "2" comes
        /// first; null, empty or non-numeric text gives long.MaxValue, which puts the row last.
        /// </summary>
        private static long LineNo(string lineNo)
        {
            long no;
            return long.TryParse(lineNo, out no) ? no : long.MaxValue;
        }

        /// <summary>
        /// 增加资产负债表的一行
        /// </summary>
        public string Insert(Finance_BlanceSheet model)
        {
            if (model == null)
                return "无参数";
            // Values sent by the caller are kept; only missing creation date and status get
            // defaults.
            model.CreatedDate = model.CreatedDate ?? DateTime.Now;
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            db.Finance_BlanceSheet.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新资产负债表的一行
        /// </summary>
        public string Update(Finance_BlanceSheet model)
        {
            if (model == null)
                return "无参数";
            // Find returns a tracked entity, so the assignments below are picked up by SaveChanges
            // without an explicit update call.
            Finance_BlanceSheet u = db.Finance_BlanceSheet.Find(model.Id);
            if (u == null)
                return "记录不存在";
            u.Assets = model.Assets;
            u.AssetsLineNo = model.AssetsLineNo;
            u.AssetsBeginYear = model.AssetsBeginYear;
            u.AssetsEndYear = model.AssetsEndYear;
            u.Liabilities = model.Liabilities;
            u.LiabilitiesLineNo = model.LiabilitiesLineNo;
            u.LiabilitiesBeginYear = model.LiabilitiesBeginYear;
            u.LiabilitiesEndYear = model.LiabilitiesEndYear;
            u.Units = model.Units;
            u.Boss = model.Boss;
            u.Accounting = model.Accounting;
            u.Watchmaking = model.Watchmaking;
            u.Remark = model.Remark;
            // Status keeps its old value when none is sent, while every other copied column is
            // overwritten, even with null. CreatedBy and CreatedDate are never touched.
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }
    }
}
