/*
 * Queries GPS service records (GPSPrefessional) for an owner through one Entities context that is
 * created with the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.Common;
using TMS.Core.DataService;
namespace TMS.Core.Server.Manage
{
    public class GPSManagement
    {
        //获取所有gps信息
        public IEnumerable<GPSPrefessional> getGPS(string owner, string id)
        {
            try
            {
              // This returns a deferred query that runs only when enumerated, so the context must
              // still be alive at that point; both the owner and the vehicle id must match.
              return  db.GPSPrefessional.Where(m => m.Owner == owner & m.VehicleId.ToString() == id);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// 获取gps
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IEnumerable<GPSPrefessional> getGPSList(string companyId, int year)
        {
            try
            {
                 // Keeps records whose OdEndDate exists and falls in the given year or earlier;
                 // for example, a year of 2024 also includes 2023 end dates.
                 return db.GPSPrefessional.Where(m => m.Owner == companyId && m.OdEndDate.HasValue && m.OdEndDate.Value.Year<= year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据车牌号和所属企业获取该车在起止日期之间办理的gps记录
        /// </summary>
        public IEnumerable<GPSPrefessional> getGPSHistory(string num, string start, string end, string owner)
        {
            // Both bounds are parsed with the current culture and the range is inclusive, and a
            // date-only end becomes midnight. ToList runs the query before the method returns.
            DateTime startDate = Convert.ToDateTime(start);
            DateTime endDate = Convert.ToDateTime(end);
            return db.GPSPrefessional.Where(m => m.VehicleNumber == num && m.Owner == owner
                && m.WorkDate >= startDate && m.WorkDate <= endDate).ToList();
        }

        private Entities db = new Entities();

    }
}
