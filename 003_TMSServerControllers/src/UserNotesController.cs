/*
 * Serves HTTP endpoints that add, update, query and delete note records. Each endpoint hands the
 * data work to a User_NotesManage instance and wraps its result in an OK response. Before each
 * manager call, an entry goes to the system log through SystemManagement, carrying the caller's
 * user name and address as read by writeLog. If the manager throws, the catch block writes a
 * second entry with the failure text and returns 500 with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server;
using TMS.Core.Server.Manage;
using TMS.Core.Model;
using TMS.Core.Common;

namespace TMS.Server.Controllers
{
    public class UserNotesController :ApiController
    {
    private User_NotesManage Manage = new User_NotesManage();
    private SystemManagement _sys = new SystemManagement();
    /// <summary>
    /// Returns two items: index 0 is the client address from the "ipAdress" header and index 1 is
    /// the user name from "username". A missing or empty header leaves fixed fallback text in its
    /// slot. Callers read [1] and [0] separately, so each log call runs this method twice.
    /// </summary>
    public IList<string> writeLog()
    {
        IEnumerable<string> headerValues;
        IEnumerable<string> headerUserValues;
        IList<string> result = new List<string>();
        string ipAdress = "未能获取到客户端ip";
        string userName = "获取用户信息失败";
        this.Request.Headers.TryGetValues("ipAdress", out headerValues);
        this.Request.Headers.TryGetValues("username", out headerUserValues);
        if (headerValues != null && headerValues.Count() > 0)
        {
            // Only the first value counts, so a header sent twice as a and b yields a.
            ipAdress = headerValues.First();
        }
        if (headerUserValues != null && headerUserValues.Count() > 0)
        {
            userName = headerUserValues.First();
        }
        result.Add(ipAdress);
        result.Add(userName);
        return result;
    }
    [HttpPost]
    public IHttpActionResult AddNotes([FromBody]User_Notes model)
    {
        try
        {
            // The log entry is written before Insert runs; if Insert throws, the catch block adds
            // a second entry with the failure text.
            _sys.createSysLog("增加便签","便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加成功");
            return Ok(Manage.Insert(model));
        }
        catch (Exception ex)
        {
            _sys.createSysLog("增加便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加失败");
            return Content(HttpStatusCode.InternalServerError, ex.Message);
        }
    }
    [HttpPost]
    public IHttpActionResult UpdateNotes([FromBody]User_Notes model)
    {
        try
        {
            _sys.createSysLog("增加便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新成功");
            return Ok(Manage.Update(model));
        }
        catch (Exception ex)
        {
            _sys.createSysLog("增加便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新失败");
            return Content(HttpStatusCode.InternalServerError, ex.Message);
        }
    }
    /// <summary>
    /// 查询便签信息
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    [HttpPost]
    public IHttpActionResult FindNotes([FromBody]User_Notes model)
    {
        try
        {
            _sys.createSysLog("增加便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询成功");
            return Ok(Manage.FindByList(model));
        }
        catch (Exception ex)
        {
            _sys.createSysLog("增加便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询失败");
            return Content(HttpStatusCode.InternalServerError, ex.Message);
        }
    }
    /// <summary>
    /// 根据Id删除便签
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    [HttpGet]
    public IHttpActionResult DeleteNotes(string Id)
    {
        try
        {
            _sys.createSysLog("删除便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除便签成功");
            // Convert.ToInt64 turns "42" into 42 and a null Id into 0. Non-numeric text such as
            // "abc" throws FormatException, which the catch maps to a 500 response.
            return Ok(Manage.Delete(Convert.ToInt64(Id)));
        }
        catch (Exception ex)
        {
            _sys.createSysLog("删除便签", "便签表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除便签失败");
            return Content(HttpStatusCode.InternalServerError, ex.Message);
        }
    }
    }

}
