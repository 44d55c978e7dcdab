/*
 * Reads, adds and edits a company's fixed assets. Insert and Update both compute the total from
 * count and unit price when both are present, then save; Update loads the tracked row and copies
 * each editable column onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 固定资产
    /// </summary>
    public class FixedaAssetsManage
    {
        private Entities db = new Entities();

        /// <summary>
        /// 获取公司的固定资产
        /// </summary>
        /// <param name="owner">所属公司</param>
        public List<Finance_FixedaAssets> GetFixedaAssets(string owner)
        {
            // No status filter is applied, so assets of every status are returned, ordered by pay
            // date then id.
            return db.Finance_FixedaAssets.Where(m => m.Owner == owner).OrderBy(m => m.PayDate).ThenBy(m => m.id).ToList();
        }

        /// <summary>
        /// 总价 = 数量 × 单价（两者都有时）
        /// </summary>
        private static void SetTotal(Finance_FixedaAssets model)
        {
            // Example: Count 3 and price 2 give Total 6. When either is null, Total keeps whatever
            // the caller sent.
            if (model.Count.HasValue && model.price.HasValue)
                model.Total = model.Count.Value * model.price.Value;
        }

        /// <summary>
        /// 增加固定资产
        /// </summary>
        public string Insert(Finance_FixedaAssets model)
        {
            if (model == null)
                return "无参数";
            // Runs before the insert so the stored total matches count and price.
            SetTotal(model);
            model.CreatedDate = model.CreatedDate ?? DateTime.Now;
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            db.Finance_FixedaAssets.Add(model);
            db.SaveChanges();
            return "成功";
        }

        /// <summary>
        /// 更新固定资产
        /// </summary>
        public string Update(Finance_FixedaAssets model)
        {
            if (model == null)
                return "无参数";
            Finance_FixedaAssets u = db.Finance_FixedaAssets.Find(model.id);
            if (u == null)
                return "记录不存在";
            // The total is computed on the incoming model and copied to the stored row with the
            // other columns.
            SetTotal(model);
            u.name = model.name;
            u.brand = model.brand;
            u.SpecificationsModel = model.SpecificationsModel;
            u.cunfangdidian = model.cunfangdidian;
            u.unit = model.unit;
            u.Count = model.Count;
            u.price = model.price;
            u.Total = model.Total;
            u.PayDate = model.PayDate;
            u.shiyongren = model.shiyongren;
            u.opName = model.opName;
            u.Remark = model.Remark;
            // A missing status keeps the old value; the other copied columns are overwritten, even
            // with null.
            u.Status = model.Status ?? u.Status;
            u.UpdatedBy = model.UpdatedBy;
            u.UpdatedDate = DateTime.Now;
            db.SaveChanges();
            return "成功";
        }
    }
}
