/*
 * Adds, edits and lists driver records for a company through one shared context. Insert and Update
 * return the number of saved rows instead of a message; Update copies every value from the
 * incoming model onto the tracked row after restoring the creator, creation date and, when
 * missing, the status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 驾驶员信息管理
    /// </summary>
    public class DrvDriverInfoManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加驾驶员信息
        /// </summary>
        /// <returns>保存的行数</returns>
        public int Insert(Drv_DriverInfo model)
        {
            // There is no null check, so a null model throws here to the caller. CreatedDate is
            // always replaced with the current time.
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            db.Drv_DriverInfo.Add(model);
            // SaveChanges returns the count of rows written, which is what the caller receives.
            return db.SaveChanges();
        }

        /// <summary>
        /// 更新驾驶员信息
        /// </summary>
        /// <returns>保存的行数, 记录不存在时为 0</returns>
        public int Update(Drv_DriverInfo model)
        {
            // Find returns the tracked entity that SetValues below writes into.
            Drv_DriverInfo old = db.Drv_DriverInfo.Find(model.Id);
            if (old == null)
            {
                return 0;
            }
            //状态未传时保持原值, 创建人、创建日期保持不变
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            // SetValues copies every scalar property of model onto the tracked row, so fields left
            // null by the caller become null; only the values restored above are kept.
            db.Entry(old).CurrentValues.SetValues(model);
            return db.SaveChanges();
        }

        /// <summary>
        /// 查询本公司有效的驾驶员, 车牌号、驾驶员姓名为空时不作条件
        /// </summary>
        public IList<Drv_DriverInfo> FindByList(Drv_DriverInfo model)
        {
            try
            {
                // Rows whose status is not greater than IsInvalid are left out; empty search texts
                // drop their condition, and the newest Id comes first. A null model throws inside
                // the try, is logged and rethrown.
                return db.Drv_DriverInfo.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                    && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                    && (string.IsNullOrEmpty(model.DriverName) || m.DriverName.Contains(model.DriverName)))
                    .OrderByDescending(m => m.Id).ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询驾驶员信息出错，错误信息：", ex);
                throw;
            }
        }

        /// <summary>
        /// long.Parse throws on null or non-numeric text; SingleOrDefault gives null when no row
        /// has that id.
        /// </summary>
        public Drv_DriverInfo GetDriverInfoById(string Id)
        {
            long id = long.Parse(Id);
            return db.Drv_DriverInfo.SingleOrDefault(m => m.Id == id);
        }
    }
}
