/*
 * Serves the administration API for notices, data dictionaries, menus, roles, users, companies and
 * the operation log, with each action forwarding its input to a SystemManagement instance and
 * returning that manager's result. Most actions record an operation-log entry through
 * _sys.createSysLog, taking the caller's IP and user name from request headers via writeLog, and
 * record a second entry if the call fails. Most failures are caught, written to the log4net logger
 * and turned into a fallback such as null, an empty string or a code string. The two menu queries
 * rethrow after logging, and GetMenueId has no handler at all.
 */
using System;
using System.Collections.Generic;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
using System.Web.Http;
using System.Reflection;
using System.Linq;
using System.Net.Http;
namespace TMS.Server.Controllers
{
    /// <summary>
    /// 系统管理Api
    /// </summary>
    public class SystemManageController : ApiController
    {
        /// <summary>
        /// Manager behind the dictionary queries, updates and deletes, menu updates and deletes,
        /// roles, users, privileges, the log query and company creation.
        /// </summary>
        private SystemManagement _SystemManage = new SystemManagement();
        /// <summary>
        /// Used only by creatDictionary.
        /// </summary>
        private SystemManagement sdmodel = new SystemManagement();
        /// <summary>
        /// Handles notices plus menu creation, menu code generation and menu queries.
        /// </summary>
        private SystemManagement smodel = new SystemManagement();
        /// <summary>
        /// Used only to write operation-log entries through createSysLog.
        /// </summary>
        private SystemManagement _sys = new SystemManagement();//操作日志
        private SystemManagement rolemodel = new SystemManagement();
        /// <summary>
        /// Static, so one logger serves every controller instance; it is named after this
        /// controller type via reflection on the current method's declaring type.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 操作日志函数
        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Builds a two-item list: index 0 the client IP from the ipAdress header, index 1 the
            // user name from the username header. Callers read writeLog()[1] as the user and
            // writeLog()[0] as the IP, calling it twice per entry; both calls read the same
            // request, so they agree.
            IEnumerable<string> values;
            IEnumerable<string> nameValue;
            //操作结果
            IList<string> arysLog = new List<string>();
            // These messages are stored in the log in place of the IP or user when the matching
            // header is absent or empty.
            string ipValue = "未能获取到客户端ip";
            string empValule = "获取用户信息失败";
            // TryGetValues leaves the out variable null when the header is absent, which is why
            // the checks below test for null first.
            this.Request.Headers.TryGetValues("ipAdress", out values);
            this.Request.Headers.TryGetValues("username", out nameValue);
            if (values != null && values.Count() > 0)
            {
                // If the header was sent more than once, only its first value is kept.
                ipValue = values.First();
            }
            if (nameValue != null && nameValue.Count() > 0)
            {
                empValule = nameValue.First();
            }

            // IP first, user name second; every caller depends on this order.
            arysLog.Add(ipValue);
            arysLog.Add(empValule);
            return arysLog;
        }
        #endregion

        #region 系统公告
        /// <summary>
        /// 新建系统公告(写入服务器)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult creatSystem(Sys_Notice model)
        {
            try
            {
                // A missing body gives 404 before anything is logged or stored.
                if (model == null)
                {
                    return NotFound();
                }
                // The success entry is written before the manager call, so if creatSystem throws,
                // both this entry and the failure entry end up in the log; the same holds for
                // every action below that logs first.
                _sys.createSysLog("新增系统", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增系统成功");
                return Ok(smodel.creatSystem(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("新增系统", "用户信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增系统失败，系统错误");
                log.Error("办理过户记录出错，错误信息：", ex);
                // Failures still answer 200, carrying the string "011" in place of the manager's
                // result, so clients must check the body rather than the status.
                return Ok("011");
            }
        }

        /// <summary>
        /// 修改系统公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult updateSystemNotice(Sys_Notice model)
        {
            try
            {
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("修改", "修改表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改系统公告成功");
                return Ok(smodel.updateSystemNotice(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("修改系统公告", "修改公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改系统失败，系统错误");
                log.Error("修改兄台那个公告出错，错误信息：", ex);
                // Same 200-with-"011" answer as creatSystem.
                return Ok("011");
            }
        }

        /// <summary>
        /// 查询系统公告
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Notice> getSystem(string start, string end, string owner)
        {
            try
            {
                // Both bounds are required; if either is null the action returns null without
                // logging or querying.
                if (start != null)
                {
                    if (end != null)
                    {
                        _sys.createSysLog("获取系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统公告成功");
                        // Convert.ToDateTime parses with the server's current culture; a string it
                        // cannot parse throws FormatException, which the catch turns into a
                        // failure entry and a null result.
                        return smodel.getSystem(Convert.ToDateTime(start), Convert.ToDateTime(end), owner);
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                _sys.createSysLog("获取系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败,系统错误");
                log.Error("查询出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 查询系统公告
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Notice> getSystem(string owner)
        {
            try
            {
                {
                    // Web API chooses between the two getSystem overloads by the query parameters
                    // present: owner alone selects this one, while start, end and owner together
                    // select the three-parameter version.
                    _sys.createSysLog("获取系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统公告成功");
                    return smodel.getSystem(owner);
                }

            }
            catch (Exception ex)
            {
                _sys.createSysLog("获取系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败,系统错误");
                log.Error("查询出错，错误信息：", ex);
                return null;
            }
        }


        /// <summary>
        /// 删除系统公告
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult deleteSystemNotice(string owner, string id)
        {
            try
            {
                // The notice is deleted through a GET, with owner and id bound from the query
                // string.
                _sys.createSysLog("删除系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统公告成功");
                return Ok(smodel.deleteSystemNotice(owner, id));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除系统公告", "公告信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统公告失败,系统错误");
                log.Error("查询出错，错误信息：", ex);
                // Unlike the notice writes, a failed delete returns a null result instead of the
                // "011" answer.
                return null;
            }
        }
        #endregion

        #region 数据字典
        /// <summary>
        /// 获取子集数据字典列表
        /// </summary>
        /// <param name="DicCode"></param>
        /// <param name="DictType"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpPost]
        public IEnumerable<Sys_Dictionary> GetDictionaryData(string DicCode, string Owner, string DictType)
        {
            try
            {
                // Although marked HttpPost, the three simple-type parameters are bound from the
                // query string, not the body, under Web API's default binding.
                _sys.createSysLog("获取子集数据字典列表", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取数据字典列表成功");
                return _SystemManage.GetDictionaryData(DicCode, Owner, DictType);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("获取子集数据字典列表", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取数据字典列表失败，系统错误");
                log.Error("查询出错，错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 获取数据字典列表
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Dictionary> getSysDictionaryList(string owner)
        {
            try
            {
                _sys.createSysLog("获取数据字典列表", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取数据字典列表成功");
                return _SystemManage.getDictionary(owner);
            }
            catch (Exception ex)
            {

                _sys.createSysLog("获取数据字典列表", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取数据字典列表失败，系统错误");
                log.Error("查询出错，错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 判断当前数据字典子项是否存在
        /// </summary>
        /// <param name="DictCode"></param>
        /// <param name="Owner"></param>
        /// <param name="ItemCode"></param>
        /// <returns></returns>
        [HttpGet]
        public string IsTrueDictCode(string DictCode, string Owner, string ItemCode, bool IsInsertOrEdit)
        {
            try
            {
                _sys.createSysLog("判断当前数据字典子项是否存在", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "返回查询结果");
                // IsInsertOrEdit is passed through unchanged and the manager's string is returned
                // as is; a null reply can also come from the catch below.
                return _SystemManage.IsTrueDictCode(DictCode, Owner, ItemCode, IsInsertOrEdit);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("判断当前数据字典子项是否存在", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "返回查询结果，系统错误");
                log.Error("查询出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 新建数据字典
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult creatDictionary(Sys_Dictionary model)
        {
            try
            {
                // A missing model gives 404 with no log entry.
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("新建数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新建数据字典成功");
                // Creation goes through sdmodel, a separate manager instance from the
                // _SystemManage used by the other dictionary actions.
                return Ok(sdmodel.creatDictionary(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("新建数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新建数据字典失败，系统错误");
                log.Error("保存失败，错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 修改数据字典
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateDictionary(Sys_Dictionary model)
        {
            try
            {
                // Same outcome as creatDictionary's check written the other way round: no model
                // gives 404 and no log entry.
                if (model != null)
                {
                    _sys.createSysLog("修改数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改数据字典成功");
                    return Ok(_SystemManage.updateDictionary(model));
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception ex)
            {
                _sys.createSysLog("修改数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改数据字典失败，系统错误");
                log.Error("保存失败，错误信息", ex);
                return null;
            }

        }

        /// <summary>
        /// 修改数据字典
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateDictionarys(Sys_Dictionary model)
        {
            try
            {
                if (model != null)
                {
                    _sys.createSysLog("修改数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改数据字典成功");
                    // Differs from UpdateDictionary only in calling updateDictionarys; logging and
                    // null handling are the same.
                    return Ok(_SystemManage.updateDictionarys(model));
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception ex)
            {
                _sys.createSysLog("修改数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改数据字典失败，系统错误");
                log.Error("保存失败，错误信息", ex);
                return null;
            }

        }

        /// <summary>
        /// 删除数据字典
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult DeleteDictionary([FromBody]Sys_Dictionary model)
        {
            try
            {
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("删除数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除数据字典成功");
                // Calls deleteDictionary, while DelDictionary below calls delDictionary; their
                // logging and null handling match.
                return Ok(_SystemManage.deleteDictionary(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除数据字典失败，系统错误");
                log.Error("删除失败", ex);
                return null;
            }
        }

        /// <summary>
        /// 删除数据字典
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult DelDictionary([FromBody]Sys_Dictionary model)
        {
            try
            {
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("删除数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除数据字典成功");
                return Ok(_SystemManage.delDictionary(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除数据字典", "数据字典信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除数据字典失败，系统错误");
                log.Error("删除失败", ex);
                return null;
            }

        }
        #endregion

        #region 字典菜单
        /// <summary>
        /// 新增系统菜单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult creatSystemMenu(Sys_Menu model)
        {
            try
            {
                if (model == null)
                {
                    return NotFound();
                }
                _sys.createSysLog("新增系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增系统菜单成功");
                return Ok(smodel.creatMenu(model));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("新增系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增系统菜单失败，系统错误");
                log.Error("新增菜单出错出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取自动的菜单code
        /// </summary>
        /// <param name="PMenueId"></param>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpGet]
        public string GetMenueId(string PMenueId, string Owner)
        {
            // This action has no try/catch, so an exception from createSysLog or GetMunueId goes
            // to Web API's default error handling.
            _sys.createSysLog("获取系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统菜单成功");
            return smodel.GetMunueId(PMenueId, Owner);
        }

        /// <summary>
        /// 获取系统菜单
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Menu> getSystemMunu(string name, string owner)
        {
            try
            {
                _sys.createSysLog("查询系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统菜单成功");
                return smodel.getSystemMenu(name, owner);
            }
            catch (Exception)
            {
                // Menu queries write the failure entry and then rethrow instead of returning null,
                // and they write nothing to the log4net logger.
                _sys.createSysLog("查询系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统菜单失败，系统错误");
                throw;
            }
        }

        /// <summary>
        /// 获取系统菜单
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Menu> getPSystemMunu(string name, string owner,string menueLever)
        {
            try
            {
                _sys.createSysLog("查询系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统菜单成功");
                // menueLever is passed through as a string; its interpretation is left to
                // getPSystemMenu.
                return smodel.getPSystemMenu(name, owner,menueLever);
            }
            catch (Exception)
            {
                _sys.createSysLog("查询系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统菜单失败，系统错误");
                throw;
            }
        }
        /// <summary>
        /// 修改系统菜单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public Sys_Menu UpdateSystemMenu(Sys_Menu model)
        {
            try
            {
                // A missing model returns null rather than 404, so a null reply means either no
                // input or a failed update.
                if (model != null)
                {
                    _sys.createSysLog("修改系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改系统菜单成功");
                    return _SystemManage.UpdateSystemMenu(model);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _sys.createSysLog("修改系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "修改系统菜单失败，系统错误");
                log.Error("错误信息", ex);
                return null;
            }

        }

        /// <summary>
        /// 删除系统菜单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public Sys_Menu deleteSystemMenu(Sys_Menu model)
        {
            try
            {
                // As in UpdateSystemMenu, null covers both a missing model and a failure.
                if (model != null)
                {
                    _sys.createSysLog("删除系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统菜单成功");
                    return _SystemManage.DeleteSystemMenu(model);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除系统菜单", "系统菜单信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统菜单失败，系统错误");
                log.Error("错误信息", ex);
                return null;
            }
        }
        #endregion

        #region 角色表
        /// <summary>
        /// 查询角色表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IEnumerable<Sys_Role> getRoleByName(string name, string owner)
        {
            // With no verb attribute, Web API's naming conventions decide which HTTP methods reach
            // this action.
            try
            {
                _sys.createSysLog("获取角色失败", "系统角色信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "成功");
                return _SystemManage.getRoleByName(name, owner);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("获取角色", "系统角色信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "系统错误");
                log.Error("错误信息", ex);
                return null;
            }

        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="id"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public Sys_Role deleteRole(string id, string owner)
        {
            try
            {
                _sys.createSysLog("删除角色", "系统角色信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "成功");
                // Roles are deleted over GET, with id and owner bound from the query string.
                return _SystemManage.deleteRole(id, owner);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除角色失败", "系统角色信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "系统错误");
                log.Error("错误信息", ex);
                return null;
            }
        }

        /// <summary>
        /// 修改角色和权限
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [HttpPost]
        public Sys_Role updateRole(IList<object> list)
        {

            try
            {
                // Role updates write no operation-log entry on success or failure; only the
                // log4net error is recorded.
                return _SystemManage.updateRole(list);
            }
            catch (Exception ex)
            {

                log.Error("错误信息", ex);
                return null;
            }

        }
        #endregion

        #region 用户
        /// <summary>
        /// 新建角色和权限
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult createRoleAndPri([FromBody]IList<object> list)
        {
            try
            {
                _sys.createSysLog("新增用户角色", "用户角色表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增用户角色成功");
                // The untyped list is handed to createRole as received; how its items map to a
                // role and its privileges is up to the manager.
                return Ok(_SystemManage.createRole(list));
            }
            catch (Exception ex)
            {
                _sys.createSysLog("新增用户角色", "用户角色表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增用户角色失败，系统错误");
                log.Error("错误信息：", ex);
                return null;
            }

        }
        /// <summary>
        /// 删除用戶
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public string deleteUsers(string id)
        {
            try
            {
                _sys.createSysLog("删除用户", "用户信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除用户成功");
                // The manager's string reply is returned directly.
                return _SystemManage.deleteUser(id);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除用户", "用户信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除用户失败，系统错误");
                log.Error("错误信息：", ex);
                // Failure answers an empty string rather than null.
                return "";
            }

        }

        /// <summary>
        /// 获取用户角色列表
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="roleName"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Role> getRoleList(string owner, string roleName)
        {
            try
            {
                _sys.createSysLog("获取用户角色列表", "用户角色表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取用户角色成功");
                // owner and roleName are passed in the same order they arrive.
                return _SystemManage.getRoleList(owner, roleName);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("获取用户角色列表", "用户角色表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取用户角色失败，系统错误");
                log.Error("错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 根据用户名查询用户列表
        /// </summary>
        /// <param name="username"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_User> getUserByUserName(string username, string owner)
        {
            try
            {
                _sys.createSysLog("根据用户名查询用户列表", "用户信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据用户名查询用户列表成功");
                // Arguments go to GetUserList as owner first, then username, the reverse of this
                // action's parameter order.
                return _SystemManage.GetUserList(owner, username);
            }
            catch (Exception ex)
            {

                _sys.createSysLog("根据用户名查询用户列表", "用户信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据用户名查询用户列表失败，系统错误");
                log.Error("错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 根据当前角色获取权限
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_Privilege> getPriByRoleID(string roleid)
        {
            try
            {
                // Privilege lookups write no operation-log entry, only the log4net error on
                // failure.
                return _SystemManage.getPriByRoleID(roleid);
            }
            catch (Exception ex)
            {
                log.Error("错误信息：", ex);
                return null;
            }

        }

        /// <summary>
        /// 根据操作业务员来查询系统日志
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IEnumerable<Sys_OperateLog> getSysLogByUser(string name, string owner)
        {
            try
            {
                // Results come from getSysLogByDate with the given name and owner; only a failure
                // writes an operation-log entry.
                return _SystemManage.getSysLogByDate(name, owner);

            }
            catch (Exception ex)
            {
                _sys.createSysLog("根据操作业务员来查询系统日志", "操作日志信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据操作业务员来查询系统日志失败，系统错误");
                log.Error("错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// 保存公司和用户
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [HttpPost]
        public string createCompanyAndUser([FromBody]IList<object> list)
        {
            try
            {
                _sys.createSysLog("新增公司和用户", "公司表用户表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增公司和用户成功");
                // The manager's string reply is returned as the action result.
                return _SystemManage.createCompanyAndUser(list);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("新增公司和用户", "公司表用户表", writeLog()[1].ToString(), writeLog()[0].ToString(), "新增公司和用户失败，系统错误");
                log.Error("错误信息：", ex);
                // On failure the exception message itself becomes the string result, so callers
                // receive it in place of the manager's reply.
                return ex.Message;
            }
        }

        #endregion
    }
}
