/*
 * Manages extra information records attached to vehicles. Insert defaults Status to valid. Update
 * overlays the caller's values on the stored row, keeping the creation fields. Delete only marks a
 * row invalid. Update and Delete return the number of rows saved, which is 0 when the Id is not
 * found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 车辆附加信息管理
    /// </summary>
    public class Veh_AdditionalInfoManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 新增附加信息
        /// </summary>
        /// <returns>保存的行数</returns>
        public int Insert(Veh_AdditionalInfo model)
        {
            // A Status set by the caller is kept; only a null becomes IsValid.
            model.Status = model.Status ?? (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            db.Veh_AdditionalInfo.Add(model);
            return db.SaveChanges();
        }

        /// <summary>
        /// 查询本公司有效的附加信息, 车牌号、附加项目为空时不作条件
        /// </summary>
        public IList<Veh_AdditionalInfo> FindByList(Veh_AdditionalInfo model)
        {
            try
            {
                // Throws when model is null because model.Owner is read; the error is logged and
                // then rethrown.
                return db.Veh_AdditionalInfo.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                    && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                    && (string.IsNullOrEmpty(model.AddPro) || m.AddPro.Contains(model.AddPro)))
                    .OrderByDescending(m => m.Id).ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆附加信息出错，错误信息：", ex);
                throw;
            }
        }

        /// <summary>
        /// 更新附加信息
        /// </summary>
        /// <returns>保存的行数, 记录不存在时为 0</returns>
        public int Update(Veh_AdditionalInfo model)
        {
            Veh_AdditionalInfo old = db.Veh_AdditionalInfo.Find(model.Id);
            if (old == null)
            {
                return 0;
            }
            //状态未传时保持原值, 创建人、创建日期保持不变
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            // SetValues copies every property of model onto the tracked row, so callers must send
            // the full record, not only the changed fields.
            db.Entry(old).CurrentValues.SetValues(model);
            return db.SaveChanges();
        }

        public Veh_AdditionalInfo FindById(string Id)
        {
            // long.Parse throws on text that is not a number.
            long id = long.Parse(Id);
            return db.Veh_AdditionalInfo.SingleOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// 删除(置为无效)
        /// </summary>
        public int Delete(long Id)
        {
            return Delete(new Veh_AdditionalInfo { Id = Id });
        }

        /// <summary>
        /// 删除(置为无效), 记录不存在时为 0
        /// </summary>
        public int Delete(Veh_AdditionalInfo model)
        {
            Veh_AdditionalInfo old = db.Veh_AdditionalInfo.Find(model.Id);
            if (old == null)
            {
                return 0;
            }
            // Soft delete: the row stays, only its status and update fields change, and FindByList
            // stops returning it because it filters on Status above IsInvalid.
            old.Status = (int)StatusEnum.IsInvalid;
            old.UpdatedBy = model.UpdatedBy;
            old.UpdatedDate = DateTime.Now;
            return db.SaveChanges();
        }
    }
}
