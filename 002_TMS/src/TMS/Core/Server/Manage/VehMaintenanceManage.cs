/*
 * Adds, edits and lists vehicle maintenance records for a company. Update looks up the stored row
 * untracked by Id and Owner, keeps its creation fields and, if unset, its Status, then writes the
 * caller's model over the whole row. FindByList returns the company's non-invalid records, newest
 * first, filtered by vehicle number and owner name when these are given.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 车辆维护信息
    /// </summary>
    public class VehMaintenanceManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加车辆维护信息，返回新记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(Veh_Maintenance model)
        {
            if (model == null)
            {
                return "无参数";
            }
            model.Status = (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            model.UpdatedDate = DateTime.Now;
            db.Veh_Maintenance.Add(model);
            db.SaveChanges();
            return model.Id.ToString();
        }

        /// <summary>
        /// 修改车辆维护信息（本公司的记录），Status为0即作废；返回记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Update(Veh_Maintenance model)
        {
            if (model == null)
            {
                return "无参数";
            }
            // Reading without tracking lets model itself be attached under the same key below. A
            // record from another company counts as missing.
            Veh_Maintenance old = db.Veh_Maintenance.AsNoTracking().FirstOrDefault(m => m.Id == model.Id && m.Owner == model.Owner);
            if (old == null)
            {
                return "记录不存在";
            }
            // Only Status, CreatedBy and CreatedDate survive from the stored row; every other
            // column takes model's value, including empty ones.
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            db.Veh_Maintenance.Attach(model);
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            log.Info(string.Format("车辆维护信息{0}已修改，修改人：{1}", model.Id, model.UpdatedBy));
            return model.Id.ToString();
        }

        /// <summary>
        /// 查询本公司有效的车辆维护信息（按车牌号、车主姓名模糊查询）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<Veh_Maintenance> FindByList(Veh_Maintenance model)
        {
            if (model == null)
            {
                return null;
            }
            // Each text condition is skipped when its search value is empty; otherwise it is a
            // substring match.
            return db.Veh_Maintenance.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                && (string.IsNullOrEmpty(model.CheZhuName) || m.CheZhuName.Contains(model.CheZhuName)))
                .OrderByDescending(m => m.Id).ToList();
        }
    }
}
