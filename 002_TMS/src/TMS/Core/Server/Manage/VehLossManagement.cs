/*
 * Lists a company's non-invalid vehicles whose LossMark is set, optionally only those lost in a
 * given year, newest loss date first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMS.Core.DataService;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 车辆流失(挂失)管理
    /// </summary>
    public class VehLossManagement
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取流失车辆列表 (VehicleInfo/MarkVehLoss 标记的车辆)
        /// </summary>
        /// <param name="year">流失年份, 为空时取全部年份</param>
        /// <param name="owner">所属公司</param>
        /// <returns></returns>
        public IEnumerable<VehicleInfo> getLossList(string year, string owner)
        {
            try
            {
                IQueryable<VehicleInfo> list = db.VehicleInfo.Where(m => m.Owner == owner && m.Status > (int)StatusEnum.IsInvalid
                    && m.LossMark == true);
                if (!string.IsNullOrEmpty(year))
                {
                    // int.Parse throws on a year that is not a number; the catch logs the error
                    // and rethrows it. Vehicles with no LossDate drop out once a year is given.
                    int y = int.Parse(year);
                    list = list.Where(m => m.LossDate.HasValue && m.LossDate.Value.Year == y);
                }
                return list.OrderByDescending(m => m.LossDate).ToList();
            }
            catch (Exception ex)
            {
                log.Error("获取流失车辆列表出错，错误信息：", ex);
                throw;
            }
        }
    }
}
