/*
 * Queries GPS service records from a context held by the instance: one method by owner and vehicle
 * id, one for a company's records whose OdEndDate year is at or before a given year. Both return
 * queries that run only when the caller enumerates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TMS.Core.ViewModel;
using TMS.Core.DataService;

namespace TMS.Core.Manage
{
    public class GPSManagement
    {
        Entities db = new Entities();
         /// <summary>
        /// 查询GPSPrefessional
        /// </summary>
        /// <param name="owner"></param>
        public IEnumerable<GPSPrefessional> getGPS(string owner,string id)
        {
            try
            {
                // The vehicle key is compared as a string, so id must match the key's exact text
                // form.
                return db.GPSPrefessional.Where( m => m.Owner == owner && m.VehicleId.ToString() == id );
               }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 查询验证期在当前年的GPSPrefessional
        /// </summary>
        /// <param name="companyId"></param>
        public IEnumerable<GPSPrefessional> getGPSList(string companyId, int year)
        {
            try
            {

                // Rows with no OdEndDate are left out; for year N, end dates in N and in any
                // earlier year are included.
                return db.GPSPrefessional.Where(m => m.Owner == companyId && (m.OdEndDate != null && m.OdEndDate.Value.Year <= year));

            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
