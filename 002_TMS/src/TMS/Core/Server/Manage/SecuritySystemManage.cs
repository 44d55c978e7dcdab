/*
 * Stores, lists and soft-deletes safety rules for a company and reports results as short code
 * strings. Insert requires a title and marks the new row valid. FindByList returns a company's
 * valid rows, optionally filtered by title and author, as a DataTable. Delete marks a matching row
 * invalid instead of removing it, which hides it from FindByList. All methods share one data
 * context, and each catch block rethrows the exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 安全制度管理
    /// </summary>
    public class SecuritySystemManage
    {
        private Entities db = new Entities();

        /// <summary>
        /// 增加安全制度: "0" 标题为空, "010" 成功
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Insert(SecuritySystem model)
        {
            try
            {
                // A missing model or an empty title returns "0" before anything is saved.
                if (model == null || string.IsNullOrEmpty(model.Title))
                {
                    return "0";
                }
                // Status is set to valid whatever the caller sent. CreateTime is kept if given,
                // but CreateDate is always the current time.
                model.Status = (int)StatusEnum.IsValid;
                if (model.CreateTime == null)
                    model.CreateTime = DateTime.Now;
                model.CreateDate = DateTime.Now;
                db.SecuritySystem.Add(model);
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询公司(Owner)的有效安全制度: 标题、作者模糊查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable FindByList(SecuritySystem model)
        {
            try
            {
                // A null model leaves owner null instead of failing, and the title and author
                // filters below are then skipped.
                string owner = model == null ? null : model.Owner;
                var query = db.SecuritySystem.Where(m => m.Owner == owner && m.Status == (int)StatusEnum.IsValid);
                // Title and author filters are added only when non-empty, and each matches by
                // substring.
                if (model != null && !string.IsNullOrEmpty(model.Title))
                    query = query.Where(m => m.Title.Contains(model.Title));
                if (model != null && !string.IsNullOrEmpty(model.Author))
                    query = query.Where(m => m.Author.Contains(model.Author));
                // Newest creation time comes first.
                List<SecuritySystem> list = query.OrderByDescending(m => m.CreateTime).ToList();

                // The columns are built by hand, and their order must match the order of values
                // passed to Rows.Add below.
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(long));
                dt.Columns.Add("Title", typeof(string));
                dt.Columns.Add("Content", typeof(string));
                dt.Columns.Add("CreateTime", typeof(DateTime));
                dt.Columns.Add("Author", typeof(string));
                dt.Columns.Add("Remark", typeof(string));
                dt.Columns.Add("Owner", typeof(string));
                foreach (SecuritySystem item in list)
                {
                    // A null CreateTime is stored as DBNull, which is how a DataTable holds an
                    // empty value.
                    dt.Rows.Add(item.Id, item.Title, item.Content, (object)item.CreateTime ?? DBNull.Value, item.Author, item.Remark, item.Owner);
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除公司(Owner)的安全制度(置为无效): "010" 成功, "013" 不存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Delete(SecuritySystem model)
        {
            try
            {
                // Only a row with the same Id and Owner and a status above invalid counts. An
                // already deleted row, another company's row or a null model therefore returns
                // "013". SingleOrDefault throws if more than one row matches.
                SecuritySystem ss = model == null ? null : db.SecuritySystem.SingleOrDefault(m => m.Id == model.Id && m.Owner == model.Owner && m.Status > (int)StatusEnum.IsInvalid);
                if (ss == null)
                {
                    return "013";
                }
                // Soft delete: the row stays in the table, and FindByList no longer returns it
                // because that method lists only valid rows.
                ss.Status = (int)StatusEnum.IsInvalid;
                ss.UpdateBy = model.UpdateBy;
                ss.UpdateDate = DateTime.Now;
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
