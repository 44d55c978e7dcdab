/*
 * Adds, edits, lists and fetches vehicle service records for a company. Insert and Update return
 * the record Id as text, or a message for a null model or a missing record. Update keeps only the
 * creation fields and a missing Status from the stored row and writes all other columns from the
 * caller's model. GetServiceById fetches by key with no company or status check.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 车辆服务
    /// </summary>
    public class VehServiceManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加车辆服务，返回新记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(Veh_Service model)
        {
            if (model == null)
            {
                return "无参数";
            }
            model.Status = (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            model.UpdatedDate = DateTime.Now;
            db.Veh_Service.Add(model);
            db.SaveChanges();
            return model.Id.ToString();
        }

        /// <summary>
        /// 修改车辆服务（本公司的记录），Status为0即作废；返回记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Update(Veh_Service model)
        {
            if (model == null)
            {
                return "无参数";
            }
            // AsNoTracking is needed because model is attached with the same key below. The Owner
            // condition limits edits to the company's own record.
            Veh_Service old = db.Veh_Service.AsNoTracking().FirstOrDefault(m => m.Id == model.Id && m.Owner == model.Owner);
            if (old == null)
            {
                return "记录不存在";
            }
            // Setting Status to IsInvalid through this method voids the record, and leaving Status
            // null keeps the current one.
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            // The entity is marked Modified as a whole, so columns the caller leaves unset are
            // written as empty.
            db.Veh_Service.Attach(model);
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            log.Info(string.Format("车辆服务{0}已修改，修改人：{1}", model.Id, model.UpdatedBy));
            return model.Id.ToString();
        }

        /// <summary>
        /// 查询本公司有效的车辆服务（按车牌号、车主姓名模糊查询）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<Veh_Service> FindByList(Veh_Service model)
        {
            if (model == null)
            {
                return null;
            }
            // Both text filters are optional substring matches. Only records whose Status is above
            // IsInvalid are returned.
            return db.Veh_Service.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                && (string.IsNullOrEmpty(model.CheZhuName) || m.CheZhuName.Contains(model.CheZhuName)))
                .OrderByDescending(m => m.Id).ToList();
        }

        /// <summary>
        /// 根据Id获取车辆服务
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Veh_Service GetServiceById(string Id)
        {
            long id;
            if (!long.TryParse(Id, out id))
            {
                return null;
            }
            // Text that is not a number returns null instead of throwing.
            return db.Veh_Service.Find(id);
        }
    }
}
