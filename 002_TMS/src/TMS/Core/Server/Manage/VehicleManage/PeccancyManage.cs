/*
 * Adds every record in the list to a single Entities context kept for this instance's lifetime,
 * then saves them in one call and reports the outcome as a status code string.
 */
using System;
using System.Collections.Generic;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage.VehicleManage
{
    public class PeccancyManage
    {
        #region  变量
        Entities db = new Entities();
        #endregion

        /// <summary>
        /// 违章记录信息入库
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string savePeccancyHistory(IList<Peccancy> list)
        {
           try
            {
               foreach(Peccancy p in list)
               {
                   db.Peccancy.Add(p);
               }
               // SaveChanges returns the number of rows written. An empty list adds nothing, so
               // the count is 0 and the method returns "015".
               if (db.SaveChanges() > 0)
                     return "010";
               else
                   return "015";
            }
           catch (Exception)
           {
           
               throw;
           }
        }
    }
}
