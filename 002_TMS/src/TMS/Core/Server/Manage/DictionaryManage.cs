/*
 * Queries and adds entries in Sys_Dictionary for one owner platform. Every query keeps only rows
 * whose status is valid and filters by owner; they differ in whether they select by dictionary
 * code, by a partial name or by type. AddDict fills in a missing status and creation date before
 * inserting and reports the outcome as a short code string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 字典管理
    /// </summary>
    public class DictionaryManage
    {
        /// <summary>
        /// One context per instance; all methods below share it.
        /// </summary>
        private Entities db = new Entities();

        #region 业务数据库置业字典
        /// <summary>
        /// 按照字典代码和所属云平台查询有效的字典子表数据(字典项)
        /// </summary>
        /// <param name="DictCode">字典代码</param>
        /// <param name="Owner">云平台</param>
        /// <returns></returns>
        public IList<Sys_Dictionary> GetDictionaryByDictCode(string DictCode, string Owner)
        {
            try
            {
                // Only rows with DictType "1" are returned here, ordered by ItemCode, so entries
                // of other types under the same code never appear.
                return db.Sys_Dictionary.Where(m => m.DictCode == DictCode && m.Owner == Owner
                        && m.DictType == "1" && m.Status == (int)StatusEnum.IsValid)
                    .OrderBy(m => m.ItemCode).ToList();
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }
        #endregion

        #region 系统字典
        /// <summary>
        /// 增加字典: "0" 字典名称为空, "010" 成功
        /// </summary>
        /// <param name="model">DictName,DictType,Owner(云平台),Status</param>
        /// <returns></returns>
        public string AddDict(Sys_Dictionary model)
        {
            try
            {
                // A null model or an empty name stops here with "0" and nothing is saved.
                if (model == null || string.IsNullOrEmpty(model.DictName))
                {
                    return "0";
                }
                // Missing status and creation date get defaults; values the caller set are kept.
                if (model.Status == null)
                    model.Status = (int)StatusEnum.IsValid;
                if (model.CreatedDate == null)
                    model.CreatedDate = DateTime.Now;
                db.Sys_Dictionary.Add(model);
                // The row is inserted as given, so duplicate codes or names are not checked here.
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 按照字典名称(模糊)查询云平台的有效字典
        /// </summary>
        /// <param name="DictName"></param>
        /// <param name="Owner">云平台</param>
        /// <returns></returns>
        public IList<Sys_Dictionary> FindByDictName(string DictName, string Owner)
        {
            try
            {
                // The base query is built first and narrowed only when a name is given, so a null
                // or empty name returns every valid entry of the owner.
                var query = db.Sys_Dictionary.Where(m => m.Owner == Owner && m.Status == (int)StatusEnum.IsValid);
                // Contains is translated to a SQL LIKE match, so "fuel" matches any name with that
                // text anywhere.
                if (!string.IsNullOrEmpty(DictName))
                    query = query.Where(m => m.DictName.Contains(DictName));
                // Sorting by code then item code keeps the items of one dictionary together.
                return query.OrderBy(m => m.DictCode).ThenBy(m => m.ItemCode).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 按照字典类别查询云平台的有效字典
        /// </summary>
        /// <param name="DictType"></param>
        /// <param name="Owner">云平台</param>
        /// <returns></returns>
        public IList<Sys_Dictionary> FindByDictType(string DictType, string Owner)
        {
            try
            {
                // DictType must match exactly; there is no partial match here as in
                // FindByDictName.
                return db.Sys_Dictionary.Where(m => m.DictType == DictType && m.Owner == Owner && m.Status == (int)StatusEnum.IsValid)
                    .OrderBy(m => m.DictCode).ThenBy(m => m.ItemCode).ToList();
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }
        #endregion
    }
}
