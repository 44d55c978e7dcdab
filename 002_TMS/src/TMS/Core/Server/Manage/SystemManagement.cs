/*
 * Reads and writes one tenant-scoped set of system tables through a single Entity Framework
 * context: notices, dictionary entries, menus, operation logs, roles with privileges, users and
 * companies, ad pictures, user settings and version rows. Every method uses the shared db field,
 * so entities loaded or attached by one call stay tracked for later calls on the same instance
 * until SaveChanges commits them. Removal is mostly soft: Status is set to 0, and the queries keep
 * only rows whose Status is above 0 or equals 1, usually filtered by Owner. Most readers return
 * deferred LINQ queries that run only when the caller enumerates them. Menu numbers are the
 * exception: they are read with raw ADO.NET over the context's connection string, then padded into
 * three-digit segments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using TMS.Core.Model;
using TMS.Core.Utility;
using TMS.Core.DataService;
using log4net;

namespace TMS.Core.Server.Manage
{
    public class SystemManagement
    {
        /// <summary>
        /// log4net logger for this type; createSysLog is the only method that writes to it, because
        /// it swallows its own exceptions.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One context per SystemManagement instance, shared by all methods; its change tracker
        /// carries state between calls, and its connection string is reused by GetMunueId.
        /// </summary>
        private Entities db = new Entities();

        #region 公告
        /// <summary>
        /// 增加系统公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string creatSystem(Sys_Notice model)
        {
            // Copies the fields into a fresh entity, so the caller's object is not the one the
            // context tracks. If SaveChanges does not throw, the method returns the fixed string
            // "010".
            Sys_Notice Sn = new Sys_Notice();
            Sn.Id = model.Id;
            Sn.Owner = model.Owner;
            Sn.Source = model.Source;
            Sn.Title = model.Title;
            Sn.Source = model.Source;
            Sn.Status = model.Status;
            Sn.Content = model.Content;
            Sn.CreatedBy = model.CreatedBy;
            Sn.CreatedDate = model.CreatedDate;
            db.Sys_Notice.Add(Sn);
            db.SaveChanges();
            return "010";
        }
        /// <summary>
        /// 公告查询
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Notice> getSystem(DateTime start, DateTime end, string owner)
        {
            try
            {
                // Deferred query: it runs when the caller enumerates the result, so database
                // errors surface there rather than in this try block. Both date bounds are
                // inclusive.
                return from m in db.Sys_Notice
                       where m.CreatedDate >= start &&
                       m.CreatedDate <= end &&
                       m.Owner == owner &&
                       m.Status > 0
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 公告查询
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Notice> getSystem(string owner)
        {
            try
            {
                // Same filter as the dated overload minus the date range; a null owner matches no
                // rows in the SQL comparison.
                return from m in db.Sys_Notice
                       where m.Owner == owner &&
                       m.Status > 0
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 删除公告信息
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public Boolean deleteSystemNotice(string owner, string id)
        {
            try
            {
                // Int64.Parse throws FormatException or OverflowException for non-numeric or
                // out-of-range text, so a bad id propagates instead of returning false.
                long ID = Int64.Parse(id);
                // An id of "0" or an empty owner returns false without touching the database; a
                // null owner passes this check.
                if (Int64.Parse(id) != 0 && owner != "")
                {
                    // Single throws InvalidOperationException when no notice, or more than one,
                    // matches this id and owner.
                    Sys_Notice sn = db.Sys_Notice.Single(m => m.Id == ID && m.Owner == owner);
                    sn.Status = 0;
                    // Add followed by setting State to Modified makes SaveChanges issue an UPDATE
                    // rather than an INSERT; the notice stays in the table with Status 0, which
                    // the getSystem queries exclude.
                    db.Sys_Notice.Add(sn);
                    db.Entry(sn).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改公告信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean updateSystemNotice(Sys_Notice model)
        {
            try
            {
                if (model != null)
                {
                    // Attaches the caller's detached object: Add marks it Added, and the Modified
                    // state then turns it into an UPDATE of every mapped column, so the model must
                    // carry the existing key and full field values.
                    db.Sys_Notice.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 数据字典
        /// <summary>
        /// 查询数据字典维护的数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Dictionary> getDictionaryByType(string type)
        {
            try
            {
                // Only active entries (Status exactly 1) with DictType "1" under this code are
                // returned.
                return from m in db.Sys_Dictionary
                       where m.DictCode == type
                       && m.DictType == "1" && m.Status == 1
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 创建字典项
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Sys_Dictionary creatDictionary(Sys_Dictionary model)
        {
            try
            {
                // The caller's object becomes tracked and is returned after save, carrying any key
                // the database generated.
                db.Sys_Dictionary.Add(model);
                db.SaveChanges();
                return model;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 得到一个企业中委托的类型
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Dictionary> getDictionary(string owner)
        {
            try
            {
                // Returns all of an owner's entries with positive status, across every code and
                // DictType.
                return from m in db.Sys_Dictionary
                       where m.Status > 0
                       && m.Owner == owner
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改字典项
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Sys_Dictionary updateDictionary(Sys_Dictionary model)
        {
            try
            {
                if (model != null)
                {
                    // Same attach-as-modified pattern as updateSystemNotice: the whole row is
                    // overwritten from the model.
                    db.Sys_Dictionary.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 删除字典项
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool deleteDictionary(Sys_Dictionary model)
        {
            try
            {
                if (model != null)
                {
                    // Soft delete of a single entry; other entries under the same DictCode are
                    // left as they are.
                    model.Status = 0;
                    db.Sys_Dictionary.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改字典类型: 同一字典代码下的字典项一起改为新的代码和名称
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool updateDictionarys(Sys_Dictionary model)
        {
            // Find looks up the tracked entity by key, then the database; an unknown Id returns
            // false with nothing changed.
            Sys_Dictionary old = db.Sys_Dictionary.Find(model.Id);
            if (old == null)
            {
                return false;
            }
            // Matches the old owner and code with no Status filter, so inactive entries are
            // renamed too; old itself is in this list and gets the new code and name. For example,
            // renaming code A to B moves every row under A, active or not, to B.
            foreach (Sys_Dictionary item in db.Sys_Dictionary.Where(m => m.Owner == old.Owner && m.DictCode == old.DictCode).ToList())
            {
                item.DictCode = model.DictCode;
                item.DictName = model.DictName;
                item.UpdatedBy = model.UpdatedBy;
                item.UpdatedDate = DateTime.Now;
            }
            // Remark changes only on the entry passed in, while code, name and audit fields change
            // on the whole group; one SaveChanges writes them all.
            old.Remark = model.Remark;
            db.SaveChanges();
            return true;
        }
        /// <summary>
        /// 删除字典类型: 同一字典代码下的字典项一起删除(置为无效)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool delDictionary(Sys_Dictionary model)
        {
            // Only currently active entries are loaded, so items already at Status 0 keep their
            // earlier UpdatedBy and UpdatedDate.
            List<Sys_Dictionary> items = db.Sys_Dictionary.Where(m => m.Owner == model.Owner && m.DictCode == model.DictCode && m.Status > 0).ToList();
            foreach (Sys_Dictionary item in items)
            {
                item.Status = 0;
                item.UpdatedBy = model.UpdatedBy;
                item.UpdatedDate = DateTime.Now;
            }
            db.SaveChanges();
            // False means no active entry existed under this owner and code; SaveChanges then has
            // nothing to write.
            return items.Count > 0;
        }
        /// <summary>
        /// 数据字典代码校验
        /// </summary>
        /// <param name="DictCode">字典代码</param>
        /// <param name="Owner">所属机构</param>
        /// <param name="ItemCode">字典项代码</param>
        /// <param name="IsInsertOrEdit">添加为：true，编辑为：false</param>
        /// <returns></returns>
        public String IsTrueDictCode(String DictCode, String Owner, String ItemCode, bool IsInsertOrEdit)
        {
            int count;
            // With no item code, only DictType "0" rows under the code are counted; with an item
            // code, the count covers any type with that code and item code.
            if (String.IsNullOrEmpty(ItemCode))
            {
                count = (from p in db.Sys_Dictionary
                         where p.Owner == Owner && p.DictCode == DictCode && p.Status == 1 && p.DictType == "0"
                         select p).Count();
            }
            else
            {
                count = (from p in db.Sys_Dictionary
                         where p.Owner == Owner && p.DictCode == DictCode && p.ItemCode == ItemCode && p.Status == 1
                         select p).Count();
            }
            // Returns "true" when the code may be used. Zero matches gives "true". Exactly one
            // match gives "false" on insert and "true" on edit, so an edit may keep its own
            // existing code. Two or more matches always give "false". The results are strings, not
            // bool.
            if (count > 0)
            {
                if (count == 1)
                {
                    if (IsInsertOrEdit)
                    {
                        return "false";
                    }
                    else
                    {
                        return "true";
                    }
                }
                else
                    return "false";
            }
            else
            {
                return "true";
            }
        }
        /// <summary>
        /// 获取字典数据
        /// </summary>
        /// <param name="DicCode"></param>
        /// <param name="Owner"></param>
        /// <param name="DictType"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Dictionary> GetDictionaryData(String DicCode, String Owner, String DictType)
        {
            // Any null or empty argument returns null instead of an empty sequence, so callers
            // must check for null. Owner is only checked here; neither query filters on it.
            if (!String.IsNullOrEmpty(DicCode)
                 && !String.IsNullOrEmpty(Owner)
                 && !String.IsNullOrEmpty(DictType))
            {
                // DictType "2" returns active entries of every type under the code, "1" or "0"
                // narrows to that type, and any other value returns null.
                if (DictType == "2")
                {
                    return from p in db.Sys_Dictionary
                           where p.DictCode == DicCode && p.Status == 1
                           select p;
                }
                else if (DictType == "1" || DictType == "0")
                {
                    return from p in db.Sys_Dictionary
                           where p.DictType == DictType
                           && p.DictCode == DicCode && p.Status == 1
                           select p;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region 系统菜单
        /// <summary>
        /// 系统菜单增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Sys_Menu creatMenu(Sys_Menu model)
        {
            try
            {
                // The caller's object is tracked and returned after save, with any
                // database-generated key filled in.
                db.Sys_Menu.Add(model);
                db.SaveChanges();
                return model;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<Sys_Menu> getSystemMenu(string name, string owner)
        {
            try
            {
                // Only null skips the name filter; an empty string still filters on Name == "",
                // unlike the IsNullOrEmpty checks in the role and user lists.
                if (name == null)
                {
                    return from m in db.Sys_Menu
                           where m.Owner == owner &&
                           m.Status > 0
                           select m;
                }
                else
                {
                    return from m in db.Sys_Menu
                           where m.Name == name &&
                           m.Owner == owner &&
                           m.Status > 0
                           select m;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 获取权限菜单
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <param name="MenueLevel"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Menu> getPSystemMenu(string name, string owner, string MenueLevel)
        {
            IEnumerable<Sys_Menu> sysMenus;
            int MenulLe = 0;
            try
            {
                // A null or empty level returns null rather than an empty list; int.Parse throws
                // on non-numeric text.
                if (String.IsNullOrEmpty(MenueLevel))
                {
                    return null;
                }
                MenulLe = int.Parse(MenueLevel);
                if (String.IsNullOrEmpty(name))
                {
                    // Unlike getSystemMenu, these queries have no Status filter, so menus at
                    // Status 0 are included.
                    sysMenus = from m in db.Sys_Menu
                               where m.Owner == owner
                               && m.MenuLevel == MenulLe
                               select m;
                    return sysMenus;
                }
                else
                {
                    sysMenus = from m in db.Sys_Menu
                               where m.Name == name
                               && m.Owner == owner
                               && m.MenuLevel == MenulLe
                               select m;
                    return sysMenus;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 菜单编号生成类
        /// </summary>
        /// <param name="PMenueId"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        public String GetMunueId(String PMenueId, String Owner)
        {
            // Reuses the context's connection string so this raw ADO.NET query hits the same
            // database as the Entity Framework calls.
            string sSqlConnectionString = db.Database.Connection.ConnectionString;
            String Menu = "";
            String MaxMenu = "";
            // MAX is taken over the text column, so it works because codes are padded to fixed
            // three-digit segments: for example "001009" sorts before "001010".
            string strSQL = "select Max(MenuId) from Sys_Menu where Owner=@Owner and PMenuId=@PMenuId";

            SqlConnection conn = new SqlConnection();
            try
            {
                conn.ConnectionString = sSqlConnectionString;

                conn.Open();
                SqlCommand sqlQuery = new SqlCommand
                {
                    Connection = conn,
                    CommandText = strSQL
                };
                // Null owner or parent id is sent as an empty string, because AddWithValue with a
                // null value does not create a usable parameter.
                sqlQuery.Parameters.AddWithValue("@Owner", Owner ?? "");
                sqlQuery.Parameters.AddWithValue("@PMenuId", PMenueId ?? "");

                // When no child exists, MAX returns DBNull, whose ToString is an empty string;
                // that sends the method to the first-child branch below.
                MaxMenu = sqlQuery.ExecuteScalar().ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block closes the connection whether the query succeeds or throws;
                // the catch only rethrows.
                conn.Close();
            }

            if (!String.IsNullOrEmpty(MaxMenu))
            {

                // A parent of "0" marks a top-level menu, whose code is just the three-digit
                // segment; other codes are the parent code plus a new segment.
                if (PMenueId == "0")
                {
                    return GetMenuCode(Menu, MaxMenu);
                }
                else
                    return PMenueId + GetMenuCode(Menu, MaxMenu);
            }
            else
            {
                if (PMenueId == "0")
                {
                    // First child under a parent: for example, parent "001" yields "001001" and a
                    // top-level parent "0" yields "001".
                    Menu = "001";
                }
                else
                {
                    Menu = PMenueId + "001";
                }
                return Menu;
            }
        }
        /// <summary>
        /// Increments the last three digits of the largest existing code and pads the result back
        /// to three digits. Example: MaxMenu "001009" gives "009", 10, then "010"; GetMunueId then
        /// prepends the parent to return "001010".
        /// </summary>
        private static string GetMenuCode(string Menu, string MaxMenu)
        {
            string MenuString = "";
            // Trim only affects this length test; Substring still runs on the untrimmed MaxMenu,
            // so trailing spaces would become part of the segment.
            if (MaxMenu.Trim().Count() > 3)
            {
                MenuString = MaxMenu.Substring(MaxMenu.Length - 3);
            }
            else
            {
                MenuString = MaxMenu;
            }
            // int.Parse throws FormatException if the segment is not numeric.
            int ProductCountInt = int.Parse(MenuString) + 1;
            switch (ProductCountInt.ToString().Trim().Count())
            {
                case 1:
                    Menu = "00" + ProductCountInt;
                    break;
                case 2:
                    Menu = "0" + ProductCountInt;
                    break;
                case 3:
                    Menu = ProductCountInt.ToString();
                    break;
                // When the next number reaches 1000, the length is 4, no case matches and the
                // incoming Menu is returned; GetMunueId passes an empty string, so the result is
                // "" or just the parent code.
                default:
                    break;
            }

            return Menu;
        }
        /// <summary>
        /// 修改系统菜单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Sys_Menu UpdateSystemMenu(Sys_Menu model)
        {
            // Attach-as-modified without a null check: a null model throws inside Add, and every
            // mapped column is overwritten from the model.
            db.Sys_Menu.Add(model);
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return model;
        }

        public Sys_Menu DeleteSystemMenu(Sys_Menu model)
        {
            try
            {
                if (model != null)
                {
                    // Soft delete of this menu only; child menus under its code keep their status.
                    model.Status = 0;
                    db.Sys_Menu.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return model;

                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 操作日志
        /// <summary>
        /// 日志插入
        /// </summary>
        /// <param name="type"></param>
        /// <param name="active"></param>
        /// <param name="user"></param>
        /// <param name="ip"></param>
        /// <param name="remark"></param>
        public void createSysLog(string type, string active, string user, string ip, string remark)
        {
            try
            {
                // Writes one log row per call; OperateDate is taken from the server clock, not
                // from the caller.
                Sys_OperateLog sl = new Sys_OperateLog();
                sl.OperateType = type;
                sl.OperateActive = active;
                sl.OperateUser = user;
                sl.IPAddress = ip;
                sl.OperateDate = DateTime.Now;
                sl.Remark = remark;
                // Owner is copied from the user whose UserId equals the operator; if no such user
                // exists, Owner is left unset, and the getSysLog queries, which filter by owner,
                // will not find the row.
                if (db.Sys_User.Where(u => u.UserId == user).FirstOrDefault() != null)
                    sl.Owner = db.Sys_User.Where(u => u.UserId == user).FirstOrDefault().Owner;

                db.Sys_OperateLog.Add(sl);
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                // Any failure, including a failed save, is logged and swallowed, so callers never
                // see an exception from logging.
                log.Error("查询出错，错误信息：", ex);
            }

        }
        /// <summary>
        /// 按操作人查询操作日志
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_OperateLog> getSysLogByDate(string name, string owner)
        {
            try
            {
                // Despite the method name, there is no date filter: a null name returns the
                // owner's whole log, and otherwise only that operator's rows.
                if (name == null)
                {
                    return from m in db.Sys_OperateLog
                           where m.Owner == owner
                           select m;
                }
                else
                {
                    return from m in db.Sys_OperateLog
                           where m.OperateUser == name
                           && m.Owner == owner
                           select m;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 按用户查询操作日志
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_OperateLog> getSysLogByUser(string name, string owner)
        {
            try
            {
                // Same as the named branch of getSysLogByDate; a null name matches no rows in SQL.
                return from m in db.Sys_OperateLog
                       where m.OperateUser == name && m.Owner == owner
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 角色、权限
        /// <summary>
        /// 按名称、所属机构查询角色
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Role> getRoleByName(string name, string owner)
        {
            try
            {
                // Null or empty name lists all of the owner's active roles; otherwise Contains
                // becomes a substring match in SQL.
                if (string.IsNullOrEmpty(name))
                {
                    return from m in db.Sys_Role
                           where m.Owner == owner &&
                           m.Status > 0
                           select m;
                }
                else
                {
                    return from m in db.Sys_Role
                           where m.Name.Contains(name) &&
                           m.Owner == owner &&
                           m.Status > 0
                           select m;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 角色权限创建
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public Sys_Role createRole(IList<object> list)
        {
            try
            {
                // list[0] holds the role as JSON and list[1] the privilege list as JSON; a list
                // with fewer than two items throws ArgumentOutOfRangeException.
                Sys_Role model = JsonUtils.DeserializeJsonToObject<Sys_Role>(list[0].ToString());
                // SingleOrDefault returns null for an unused RoleId but throws if two rows already
                // share it; an existing RoleId returns null and nothing is saved.
                if (db.Sys_Role.SingleOrDefault(m => m.RoleId == model.RoleId) != null)
                {
                    return null;
                }
                else
                {
                    IEnumerable<Sys_Privilege> privileges = JsonUtils.DeserializeJsonToList<Sys_Privilege>(list[1].ToString());
                    db.Sys_Role.Add(model);
                    db.Sys_Privilege.AddRange(privileges);
                    // Role and privileges go in one SaveChanges, so either both are inserted or
                    // the call throws; the count covers both tables.
                    int number = db.SaveChanges();
                    if (number > 0)
                    {
                        return model;
                    }
                    else
                    {
                        return null;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改角色和权限
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public Sys_Role updateRole(IList<object> list)
        {
            try
            {
                // Expects three JSON items: list[0] the role, list[1] privileges to insert,
                // list[2] privileges to remove by Id.
                Sys_Role model2 = JsonUtils.DeserializeJsonToObject<Sys_Role>(list[0].ToString());
                Sys_Role model = db.Sys_Role.SingleOrDefault(m => m.Id == model2.Id);
                // Only Name is copied onto the stored role; any other field sent in list[0] is
                // ignored.
                model.Name = model2.Name;
                IEnumerable<Sys_Privilege> privileges = JsonUtils.DeserializeJsonToList<Sys_Privilege>(list[1].ToString());
                IEnumerable<Sys_Privilege> updatePrivileges = JsonUtils.DeserializeJsonToList<Sys_Privilege>(list[2].ToString());
                foreach (Sys_Privilege item in updatePrivileges)
                {
                    // Each listed privilege is removed by Id, which deletes the row rather than
                    // soft-deleting it.
                    db.Sys_Privilege.Remove(db.Sys_Privilege.SingleOrDefault(m => m.Id == item.Id));
                }
                db.Sys_Privilege.AddRange(privileges);
                db.Sys_Role.Add(model);
                //增加级联修改的时候，报错，需要显式添加
                db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                // Removals, inserts and the role change are saved together in one SaveChanges
                // call.
                int number = db.SaveChanges();
                if (number > 0)
                {
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="id"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public Sys_Role deleteRole(string id, string owner)
        {
            try
            {
                // The key is compared as text, so id must match Id.ToString() exactly, with no
                // leading zeros or spaces.
                Sys_Role model = db.Sys_Role.SingleOrDefault(m => m.Id.ToString() == id && m.Owner == owner);
                if (model != null)
                {
                    model.Status = 0;
                    // Every role row sharing this RoleId and owner is soft-deleted; the matched
                    // row is among them, so it ends with Status 0 either way.
                    var roles = db.Sys_Role.Where(m => m.RoleId == model.RoleId && m.Owner == owner).ToList();
                    for (int i = 0; i < roles.Count(); i++)
                    {
                        roles[i].Status = 0;
                    }
                    // A role that was already at Status 0 may produce no changed rows, in which
                    // case null is returned just as for an unknown id.
                    int number = db.SaveChanges();
                    if (number > 0)
                    {
                        return model;
                    }
                }
                return null;

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 按照角色权限增加
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Privilege> createPriilegeList(IEnumerable<Sys_Privilege> list)
        {
            try
            {
                // The list is added as given and returned after save; if it is a lazy sequence,
                // enumerating it again afterwards may rebuild the objects.
                db.Sys_Privilege.AddRange(list);
                db.SaveChanges();
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteUser(string id)
        {
            try
            {
                // The key is matched as text; the user row is soft-deleted with Status 0.
                Sys_User user = db.Sys_User.SingleOrDefault(m => m.Id.ToString() == id);
                user.Status = 0;
                int number = db.SaveChanges();
                if (number > 0)
                {
                    // Returns the id when a row changed, otherwise an empty string, for example
                    // when the user already had Status 0.
                    return id;
                }
                return "";

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 保存公司和它的管理员用户: list[0] 为公司, list[1] 为用户
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string createCompanyAndUser(IList<object> list)
        {
            Sys_Company company = JsonUtils.DeserializeJsonToObject<Sys_Company>(list[0].ToString());
            Sys_User user = JsonUtils.DeserializeJsonToObject<Sys_User>(list[1].ToString());
            // The administrator user is bound to the new company through Owner = CompanyId before
            // both rows are saved in one SaveChanges.
            user.Owner = company.CompanyId;
            db.Sys_Company.Add(company);
            db.Sys_User.Add(user);
            return db.SaveChanges() > 0 ? "ok" : "fail";
        }
        /// <summary>
        /// 获取角色列表
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="roleName"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Role> getRoleList(string owner, string roleName)
        {
            try
            {
                // Mirrors getRoleByName with the arguments swapped: owner first, then an optional
                // substring filter on the role name.
                if (string.IsNullOrEmpty(roleName))
                {
                    return from m in db.Sys_Role
                           where
                           m.Owner == owner &&
                           m.Status > 0
                           select m;
                }
                else
                {
                    return from m in db.Sys_Role
                           where
                           m.Owner == owner &&
                           m.Status > 0 &&
                           m.Name.Contains(roleName)
                           select m;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        public IEnumerable<Sys_User> GetUserList(string owner, string username)
        {
            try
            {
                // Null or empty username lists every active user of the owner; otherwise it keeps
                // names containing the text.
                if (string.IsNullOrEmpty(username))
                {
                    return from m in db.Sys_User
                           where
                           m.Owner == owner &&
                           m.Status > 0
                           select m;
                }
                else
                {
                    return from m in db.Sys_User
                           where
                           m.Owner == owner &&
                           m.Status > 0 &&
                           m.UserName.Contains(username)
                           select m;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 获取权限列表
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Privilege> getPriByRoleID(string roleid)
        {
            try
            {
                // Only privileges with positive status are returned; updateRole removes rows
                // outright, so removed privileges also drop out of this list.
                return from m in db.Sys_Privilege
                       where m.RoleId == roleid
                       && m.Status > 0
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 广告图片
        /// <summary>
        /// 获取广告图片
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ADPicture> getAdPicture()
        {
            try
            {
                // Id >= 0 places no practical limit on the rows, so every picture is returned,
                // across all owners.
                return from m in db.ADPicture
                       where m.Id >= 0
                       select m;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 用户设置(主界面设置)
        /// <summary>
        /// 获取用户主界面设置
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="key">类型</param>
        /// <returns></returns>
        public User_Setting getUserSetting(string userid, string key)
        {
            try
            {
                // Returns null when the user has no setting for this key; throws if duplicates
                // exist for the pair.
                return db.User_Setting.SingleOrDefault(m => m.UserId == userid && m.Code == key);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 创建用户设置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public User_Setting createUserSetting(SetModel model)
        {
            try
            {
                // Acts as an upsert: an existing setting for the same key and user only has its
                // Value replaced.
                User_Setting userSetting = db.User_Setting.SingleOrDefault(m => m.Code == model.key && m.UserId == model.userId);
                if (userSetting != null)
                {
                    userSetting.Value = model.value;
                    db.SaveChanges();
                    return userSetting;
                }
                else
                {
                    User_Setting user = new User_Setting();
                    user.Code = model.key;
                    // New settings take the user id as Owner too, so they are scoped to the user
                    // rather than to a company.
                    user.Owner = model.userId;
                    user.UserId = model.userId;
                    user.Value = model.value;

                    db.User_Setting.Add(user);
                    db.SaveChanges();
                    return user;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 软件版本
        /// <summary>
        /// 获取系统版本号
        /// </summary>
        /// <returns></returns>
        public ApplicationVersion getApplicationVersion()
        {
            try
            {
                // The result is typed as IEnumerable, so Count and the OrderBy/Last below run in
                // memory on the client: each one loads every row, which means two round trips.
                IEnumerable<ApplicationVersion> list = from m in db.ApplicationVersion
                                                       where m.id >= 0
                                                       select m;
                if (list.Count() > 0)
                {
                    // The row with the highest id counts as the current version; for example, ids
                    // 1, 2 and 5 return row 5.
                    ApplicationVersion av = list.OrderBy(m => m.id).Last();
                    return av;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
