/*
 * Reads the valid attachments of one vehicle for one company straight from the entity context,
 * ordered by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 附件管理
    /// </summary>
    public class AttachmentManage
    {
        /// <summary>
        /// Each instance opens its own Entities context, and queries run against it.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// 读取车辆的有效附件列表
        /// </summary>
        /// <param name="vehicleId">车辆Id</param>
        /// <param name="owner">所属公司</param>
        /// <returns></returns>
        public IList<AttachmentList> GetAttachMentList(long vehicleId, string owner)
        {
            try
            {
                // All three conditions must hold, so another company's attachments for the same
                // vehicle id are never returned.
                return db.AttachmentList.Where(m => m.VehicleInFoID == vehicleId && m.Owner == owner && m.Status == (int)StatusEnum.IsValid)
                    .OrderBy(m => m.Id).ToList();
            }
            catch (Exception)
            {
                // Rethrows unchanged, so callers see the original exception and stack trace.
                throw;
            }
        }
    }
}
