/*
 * Looks up, lists, numbers and soft-deletes company rows through one data context held by the
 * instance. CompanyCheckRepeat and GetMaxCompanyId help pick a new company id: the first returns
 * the company already using an id, and the second proposes the next numeric one. FindByList and
 * GetCompanyList search with optional filters, and GetCompanyList also logs errors before
 * rethrowing. Delete marks a row invalid and reports its key. The other catch blocks rethrow
 * without adding anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 公司管理
    /// </summary>
    public class Sys_CompanyManage
    {
        private Entities db = new Entities();
        /// <summary>
        /// Logger named after this class. Within this class only GetCompanyList writes to it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 公司编号
        /// <summary>
        /// 公司编号重复检查: 返回已使用该编号的公司, 没有时为 null
        /// </summary>
        /// <param name="Owner">公司编号</param>
        /// <returns></returns>
        public Sys_Company CompanyCheckRepeat(string Owner)
        {
            try
            {
                // Matches the exact id. A non-null result means the id is already taken, and null
                // means it is free.
                return db.Sys_Company.FirstOrDefault(m => m.CompanyId == Owner);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 取某机构(Owner)下一个可用的公司编号: 已用的最大编号加一
        /// </summary>
        /// <param name="Owner">所属机构</param>
        /// <returns></returns>
        public string GetMaxCompanyId(string Owner)
        {
            try
            {
                // Collects the ids of companies owned by Owner, plus the company whose own id
                // equals Owner.
                List<string> ids = db.Sys_Company.Where(m => m.Owner == Owner || m.CompanyId == Owner).Select(m => m.CompanyId).ToList();
                long max = 0;
                foreach (string id in ids)
                {
                    long number;
                    // Non-numeric ids are skipped, and so are values not above the running max,
                    // which starts at 0. With ids "5", "12" and "A1" the max is 12 and the result
                    // is "13". With no numeric ids the result is "1".
                    if (long.TryParse(id, out number) && number > max)
                    {
                        max = number;
                    }
                }
                return (max + 1).ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 查询公司
        /// <summary>
        /// 根据主键查询公司
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Sys_Company FindById(string Id)
        {
            try
            {
                // Convert turns a null Id into 0, while non-numeric text throws before the query
                // runs.
                long id = Convert.ToInt64(Id);
                // Returns null when no row has this key.
                return db.Sys_Company.SingleOrDefault(m => m.Id == id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询有效的公司: 公司编号、公司名称模糊查询, 所属机构、上级机构精确查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IList<Sys_Company> FindByList(Sys_Company model)
        {
            try
            {
                // Only rows with a status above invalid are included. A null model returns all of
                // them, sorted by company id.
                var query = db.Sys_Company.Where(m => m.Status > (int)StatusEnum.IsInvalid);
                if (model != null)
                {
                    // Company id and name match by substring, and owner and parent id match
                    // exactly. Empty filters are skipped.
                    if (!string.IsNullOrEmpty(model.CompanyId))
                        query = query.Where(m => m.CompanyId.Contains(model.CompanyId));
                    if (!string.IsNullOrEmpty(model.CompanyName))
                        query = query.Where(m => m.CompanyName.Contains(model.CompanyName));
                    if (!string.IsNullOrEmpty(model.Owner))
                        query = query.Where(m => m.Owner == model.Owner);
                    if (!string.IsNullOrEmpty(model.P_CompanyId))
                        query = query.Where(m => m.P_CompanyId == model.P_CompanyId);
                }
                return query.OrderBy(m => m.CompanyId).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据所属机构和公司状态获取公司列表
        /// </summary>
        /// <param name="P_Org">所属机构</param>
        /// <param name="State">公司状态</param>
        /// <returns></returns>
        public IEnumerable<Sys_Company> GetCompanyList(string P_Org, string State)
        {
            try
            {
                // Unlike FindByList, no status filter applies unless State is given, so invalid
                // companies are included by default.
                var query = db.Sys_Company.AsQueryable();
                if (!string.IsNullOrEmpty(P_Org))
                    query = query.Where(m => m.P_CompanyId == P_Org);
                if (!string.IsNullOrEmpty(State))
                {
                    // A non-numeric State throws here and is logged by the catch below before
                    // being rethrown.
                    int status = Convert.ToInt32(State);
                    query = query.Where(m => m.Status == status);
                }
                return query.OrderBy(m => m.CompanyId).ToList();
            }
            catch (Exception ex)
            {
                log.Error("获取公司列表出错，错误信息：", ex);
                throw;
            }
        }
        #endregion

        #region 删除公司
        /// <summary>
        /// 删除公司(置为无效), 成功返回公司主键, 未找到返回空
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string Delete(long id)
        {
            try
            {
                // Rows that are already invalid are not found, so a second delete of the same id
                // returns an empty string.
                Sys_Company company = db.Sys_Company.SingleOrDefault(m => m.Id == id && m.Status > (int)StatusEnum.IsInvalid);
                if (company == null)
                {
                    return "";
                }
                company.Status = (int)StatusEnum.IsInvalid;
                // Only the status and update time change, and the row itself is kept.
                company.UpdatedDate = DateTime.Now;
                db.SaveChanges();
                return id.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
