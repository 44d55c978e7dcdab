/*
 * Stores notes for each owner. Insert adds a note, Update edits a note only when Id and Owner both
 * match, FindByList searches an owner's valid notes, and Delete marks a note invalid instead of
 * removing the row. Update and Delete return "010" on success and "013" when no live note matches.
 * Each write calls SaveChanges itself, so each call commits on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 便签管理
    /// </summary>
    public class User_NotesManage
    {
        private Entities db = new Entities();

        /// <summary>
        /// 增加便签, 返回新便签的主键; 没有内容时返回 "0"
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(User_Notes model)
        {
            try
            {
                // A null model or empty Content returns "0" before anything is saved; a saved note
                // returns its Id instead.
                if (model == null || string.IsNullOrEmpty(model.Content))
                {
                    return "0";
                }
                model.Status = (int)StatusEnum.IsValid;
                // A Date set by the caller is kept, while CreatedDate is always the save time.
                if (model.Date == null)
                    model.Date = DateTime.Now;
                model.CreatedDate = DateTime.Now;
                db.User_Notes.Add(model);
                db.SaveChanges();
                // Id is read after SaveChanges because that is when Entity Framework fills in the
                // key generated by the database.
                return model.Id.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改本人(Owner)的便签: "010" 成功, "013" 便签不存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Update(User_Notes model)
        {
            try
            {
                // Matching Owner as well as Id means another owner's note is reported as missing.
                // Status above IsInvalid skips deleted notes.
                User_Notes notes = model == null ? null : db.User_Notes.SingleOrDefault(m => m.Id == model.Id && m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid);
                if (notes == null)
                {
                    return "013";
                }
                notes.Content = model.Content;
                // A null Date keeps the stored value, but Content and Remark are copied as given,
                // so a null there clears them.
                notes.Date = model.Date ?? notes.Date;
                notes.Remark = model.Remark;
                notes.UpdatedBy = model.UpdatedBy;
                notes.UpdatedDate = DateTime.Now;
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询本人(Owner)的有效便签: 内容模糊查询, 日期按天查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<User_Notes> FindByList(User_Notes model)
        {
            try
            {
                if (model == null)
                {
                    return new List<User_Notes>();
                }
                var query = db.User_Notes.Where(m => m.Owner == model.Owner && m.Status == (int)StatusEnum.IsValid);
                if (!string.IsNullOrEmpty(model.Content))
                    query = query.Where(m => m.Content.Contains(model.Content));
                if (model.Date != null)
                {
                    // A half-open day range: a Date at 15:30 selects notes from 00:00 that day up
                    // to, but not including, 00:00 the next day, so any stored time within the day
                    // matches.
                    DateTime start = model.Date.Value.Date;
                    DateTime end = start.AddDays(1);
                    query = query.Where(m => m.Date >= start && m.Date < end);
                }
                return query.OrderByDescending(m => m.Date).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除便签(置为无效): "010" 成功, "013" 便签不存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string Delete(long id)
        {
            try
            {
                // Looked up by Id alone, without an Owner condition. A note that is already
                // invalid gives "013".
                User_Notes notes = db.User_Notes.SingleOrDefault(m => m.Id == id && m.Status > (int)StatusEnum.IsInvalid);
                if (notes == null)
                {
                    return "013";
                }
                notes.Status = (int)StatusEnum.IsInvalid;
                notes.UpdatedDate = DateTime.Now;
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
