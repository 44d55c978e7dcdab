/*
 * Adds, edits, lists and fetches accident claim records for a company. Insert and Update return
 * the record Id as a string, or a message when there is no input or no matching record. Update
 * replaces the whole row with the caller's model but keeps the creation fields and, if none is
 * sent, the stored Status. FindByList returns a company's non-invalid claims, optionally filtered
 * by vehicle number and owner name.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 事故理赔
    /// </summary>
    public class VehClaimsManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加事故理赔，返回新记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(Veh_Claims model)
        {
            if (model == null)
            {
                return "无参数";
            }
            model.Status = (int)StatusEnum.IsValid;
            model.CreatedDate = DateTime.Now;
            model.UpdatedDate = DateTime.Now;
            db.Veh_Claims.Add(model);
            db.SaveChanges();
            return model.Id.ToString();
        }

        /// <summary>
        /// 修改事故理赔（本公司的记录），Status为0即作废；返回记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Update(Veh_Claims model)
        {
            if (model == null)
            {
                return "无参数";
            }
            // The old row is read untracked so that Attach(model) below does not clash with a
            // tracked entity that has the same key. The Owner condition stops a claim from another
            // company being edited.
            Veh_Claims old = db.Veh_Claims.AsNoTracking().FirstOrDefault(m => m.Id == model.Id && m.Owner == model.Owner);
            if (old == null)
            {
                return "记录不存在";
            }
            // Status is nullable, so leaving it unset keeps the stored value, and CreatedBy and
            // CreatedDate always come from the stored row.
            model.Status = model.Status ?? old.Status;
            model.CreatedBy = old.CreatedBy;
            model.CreatedDate = old.CreatedDate;
            model.UpdatedDate = DateTime.Now;
            // Attaching and then marking the entity Modified writes every column from model, so
            // any field the caller leaves empty is saved empty.
            db.Veh_Claims.Attach(model);
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            log.Info(string.Format("事故理赔{0}已修改，修改人：{1}", model.Id, model.UpdatedBy));
            return model.Id.ToString();
        }

        /// <summary>
        /// 查询本公司有效的事故理赔（按车牌号、车主姓名模糊查询）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<Veh_Claims> FindByList(Veh_Claims model)
        {
            if (model == null)
            {
                return null;
            }
            // An empty VehicleNumber or CheZhuName makes its clause true, so that condition is
            // skipped. Results are newest Id first.
            return db.Veh_Claims.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                && (string.IsNullOrEmpty(model.CheZhuName) || m.CheZhuName.Contains(model.CheZhuName)))
                .OrderByDescending(m => m.Id).ToList();
        }

        /// <summary>
        /// 根据Id获取事故理赔
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Veh_Claims GetClaimsById(string Id)
        {
            long id;
            if (!long.TryParse(Id, out id))
            {
                return null;
            }
            // Returns null for text that is not a number. Find applies no Owner or Status filter.
            return db.Veh_Claims.Find(id);
        }
    }
}
