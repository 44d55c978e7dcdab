/*
 * Adds, edits, lists and reads escort records. Insert always stores the record as valid and
 * returns the new Id as text. Update reads the stored row without tracking, restores its creator,
 * creation date and, when missing, status onto the incoming model, and then attaches that model as
 * wholly modified. Failures of the guards come back as messages, while database errors are thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 押运员信息
    /// </summary>
    public class Drv_SuperCargoInfoManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 增加押运员信息，返回新记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(Drv_SuperCargoInfo model)
        {
            if (model == null)
            {
                return "无参数";
            }
            // The caller's status is ignored; new records always start as valid.
            model.Status = (int)StatusEnum.IsValid;
            model.CreateDate = DateTime.Now;
            model.UpdateDate = DateTime.Now;
            db.Drv_SuperCargoInfo.Add(model);
            db.SaveChanges();
            // The Id is read after SaveChanges, so any key generated by the store is already
            // filled in.
            return model.Id.ToString();
        }

        /// <summary>
        /// 修改押运员信息（本公司的记录），Status为0即作废；返回记录的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Update(Drv_SuperCargoInfo model)
        {
            if (model == null)
            {
                return "无参数";
            }
            // The row must belong to the same owner as the model. AsNoTracking keeps old out of
            // the context; otherwise attaching model with the same key below would throw because
            // two entities would share one key.
            Drv_SuperCargoInfo old = db.Drv_SuperCargoInfo.AsNoTracking().FirstOrDefault(m => m.Id == model.Id && m.Owner == model.Owner);
            if (old == null)
            {
                return "记录不存在";
            }
            model.Status = model.Status ?? old.Status;
            model.CreateBy = old.CreateBy;
            model.CreateDate = old.CreateDate;
            model.UpdateDate = DateTime.Now;
            db.Drv_SuperCargoInfo.Attach(model);
            // Marking the whole entity Modified writes every column from model, so any field the
            // caller left empty is stored as null.
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            log.Info(string.Format("押运员信息{0}已修改，修改人：{1}", model.Id, model.UpdateBy));
            return model.Id.ToString();
        }

        /// <summary>
        /// 查询本公司有效的押运员信息（按车牌号、押运员姓名模糊查询）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<Drv_SuperCargoInfo> FindByList(Drv_SuperCargoInfo model)
        {
            // A null model returns null instead of throwing.
            if (model == null)
            {
                return null;
            }
            // Same filter shape as the driver list: rows above IsInvalid, optional partial
            // matches, newest Id first.
            return db.Drv_SuperCargoInfo.Where(m => m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid
                && (string.IsNullOrEmpty(model.VehicleNumber) || m.VehicleNumber.Contains(model.VehicleNumber))
                && (string.IsNullOrEmpty(model.SuperCargoName) || m.SuperCargoName.Contains(model.SuperCargoName)))
                .OrderByDescending(m => m.Id).ToList();
        }

        /// <summary>
        /// 根据Id获取押运员信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Drv_SuperCargoInfo GetDriverInfoById(string Id)
        {
            long id;
            // Unlike the driver version, bad or null text returns null instead of throwing.
            if (!long.TryParse(Id, out id))
            {
                return null;
            }
            // Find gives null when no row has that key.
            return db.Drv_SuperCargoInfo.Find(id);
        }
    }
}
