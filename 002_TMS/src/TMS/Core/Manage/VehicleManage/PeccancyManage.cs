/*
 * Adds a batch of Peccancy records to one Entities context, saves them together and returns a
 * status string.
 */
using System;
using System.Collections.Generic;
using TMS.Core.DataService;

namespace TMS.Core.Manage.VehicleManage
{
    public class PeccancyManage
    {
        private Entities db = new Entities();
        public string savePeccancyHistory(IList<Peccancy> list)
        {
            try
            {
                foreach (Peccancy o in list)
                {
                    db.Peccancy.Add(o);
                }
                // One SaveChanges writes the whole batch, so an empty list writes nothing, returns
                // 0 and yields "015".
                if (db.SaveChanges() > 0)
                {
                    return "010";
                }
                else
                {
                    return "015";
                }
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }
    }
}
