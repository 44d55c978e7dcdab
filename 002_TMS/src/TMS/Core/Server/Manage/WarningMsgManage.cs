/*
 * Builds expiry warnings for valid vehicles from five sources: operating licence, driving licence
 * annual inspection, compulsory and commercial insurance, and secondary maintenance. GetWarnings
 * loads the matching vehicles and each company's warning window, then calls AddDue once per source
 * to turn grouped due dates into WarningItem entries. FilterByDate keeps the items inside a
 * caller's date range, or, when no range is given, the items inside each company's window. The
 * public methods then shape the result as a DataTable, a paged JSON object or a per-vehicle table.
 * All day counts are measured from DateTime.Today when the query runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using TMS.Core.Model;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 预警提醒: 营运证、年审(行驶证检验有效期)、交强险、商业险的到期日期取各车辆表中每辆车最晚的一条有效记录,
    /// 二级维护取每辆车未办(IsDone 不为 2)的最早一次下次维护日期
    /// </summary>
    public class WarningMsgManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 公司没有设置预警天数(Sys_Company.WarningDays)时, 到期前多少天开始提醒
        /// </summary>
        public const int DefaultWarningDays = 30;

        /// <summary>
        /// 一条到期日期
        /// </summary>
        private class DueDate
        {
            /// <summary>
            /// Projection target for the due-date queries, so that every source can be grouped by
            /// the same shape; both properties are nullable because the source columns may be
            /// empty.
            /// </summary>
            public long? VehicleId { get; set; }
            public DateTime? EndDate { get; set; }
        }

        /// <summary>
        /// 一条预警
        /// </summary>
        private class WarningItem
        {
            /// <summary>
            /// Days is EndDate minus today and is negative once expired. WarningDays is the window
            /// of the owning company.
            /// </summary>
            public VehicleInfo Vehicle;
            public string WarningType;
            public string WarningName;
            public DateTime EndDate;
            public int Days;
            public int WarningDays;
        }

        #region 预警查询
        /// <summary>
        /// 获取维护预警信息
        /// </summary>
        /// <param name="waringConditions">按顺序依次为: 1.车牌号, 2.预警名称, 3.证照种类, 4-5.到期日期的起止; 没有起止日期时取已到预警期的</param>
        /// <returns></returns>
        public DataTable GetWarningMsgTable(Object[] waringConditions)
        {
            string[] c = new string[5];
            for (int i = 0; i < c.Length; i++)
            {
                // Missing or null conditions become empty strings, so any of the five may be left
                // out: for example, an array with only a vehicle number leaves the name, type and
                // date filters unused.
                c[i] = waringConditions != null && waringConditions.Length > i ? Convert.ToString(waringConditions[i]) : "";
            }
            // A null companyId searches every company, and the vehicle number is a substring match
            // here.
            IEnumerable<WarningItem> items = GetWarnings(null, c[0], false);
            if (!string.IsNullOrEmpty(c[1]))
                items = items.Where(m => m.WarningName.Contains(c[1]));
            if (!string.IsNullOrEmpty(c[2]))
                items = items.Where(m => m.WarningType.Contains(c[2]));
            // With c[3] and c[4] both empty this keeps only items already inside their warning
            // window.
            items = FilterByDate(items, c[3], c[4]);
            return ToTable(items);
        }

        /// <summary>
        /// 根据时间查询预警(车管家), 分页
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="dateStart">起始时间</param>
        /// <param name="dateEnd">结束时间</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        public apiListJObjectModel FindWaningByDate(string companyId, string dateStart, string dateEnd, string pageNum, string pageSize)
        {
            apiListJObjectModel alv = new apiListJObjectModel();
            try
            {
                // A missing page number or size defaults to 1 and 10; text that is not a number
                // throws, and the catch below turns that into code "-1".
                int num = string.IsNullOrEmpty(pageNum) ? 1 : Convert.ToInt32(pageNum);
                int size = string.IsNullOrEmpty(pageSize) ? 10 : Convert.ToInt32(pageSize);
                List<WarningItem> items = FilterByDate(GetWarnings(companyId, null, false), dateStart, dateEnd).ToList();

                JObject inJo = new JObject();
                inJo.Add("PageNum", num);
                inJo.Add("PageSize", size);
                inJo.Add("TotalCount", items.Count);
                // Rounds up: 23 items with a size of 10 give (23 + 9) / 10 = 3 pages. A size of 0
                // throws and ends in the error result.
                inJo.Add("TotalPage", (items.Count + size - 1) / size);
                JArray ja = new JArray();
                // Pages are 1-based: page 2 with size 10 skips 10 items.
                foreach (WarningItem item in items.Skip((num - 1) * size).Take(size))
                {
                    JObject jo = new JObject();
                    jo.Add("VehicleNumber", item.Vehicle.VehicleNumber);
                    jo.Add("CheZhuName", item.Vehicle.Name);
                    jo.Add("WarningType", item.WarningType);
                    jo.Add("WarningName", item.WarningName);
                    jo.Add("EndDate", item.EndDate.ToString("yyyy-MM-dd"));
                    jo.Add("Days", item.Days);
                    ja.Add(jo);
                }
                inJo.Add("PageData", ja);
                alv.code = "0";
                alv.message = "查询预警成功";
                alv.datas = inJo;
            }
            catch (Exception ex)
            {
                log.Error("查询预警信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }

        /// <summary>
        /// 查询一辆车已到预警期(含已过期)的预警
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="vehiclenumber">车牌号</param>
        /// <returns></returns>
        public apiListDataTableModel FindWaningByVnumber(string companyId, string vehiclenumber)
        {
            apiListDataTableModel alv = new apiListDataTableModel();
            try
            {
                // Exact vehicle number, no date range, so only warnings already within the company
                // window, including expired ones, are returned.
                alv.datas = ToTable(FilterByDate(GetWarnings(companyId, vehiclenumber, true), null, null));
                alv.code = "0";
                alv.message = "查询预警成功";
            }
            catch (Exception ex)
            {
                log.Error("查询车辆预警信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }
        #endregion

        #region 到期日期
        /// <summary>
        /// 有效车辆(可限定公司、车牌号)各项证照、保险、维护的最晚到期日期
        /// </summary>
        private List<WarningItem> GetWarnings(string companyId, string vehicleNumber, bool exactNumber)
        {
            // Only vehicles whose Status is exactly IsValid are considered. This query stays
            // unexecuted and is reused inside each AddDue query as a subquery.
            var vehicles = db.VehicleInfo.Where(v => v.Status == (int)StatusEnum.IsValid);
            if (companyId != null)
                vehicles = vehicles.Where(v => v.Owner == companyId);
            if (!string.IsNullOrEmpty(vehicleNumber))
                vehicles = exactNumber ? vehicles.Where(v => v.VehicleNumber == vehicleNumber) : vehicles.Where(v => v.VehicleNumber.Contains(vehicleNumber));

            // Materialised once so each grouped due date can be matched to its VehicleInfo in
            // memory.
            Dictionary<long, VehicleInfo> vehicleById = vehicles.ToList().ToDictionary(v => v.Id);
            Dictionary<string, int> warningDays = new Dictionary<string, int>();
            foreach (Sys_Company company in db.Sys_Company.Where(m => m.CompanyId != null).ToList())
            {
                // Indexer assignment means a repeated CompanyId overwrites the earlier one instead
                // of throwing; a company with no WarningDays gets the 30-day default.
                warningDays[company.CompanyId] = company.WarningDays ?? DefaultWarningDays;
            }

            List<WarningItem> items = new List<WarningItem>();
            AddDue(items, vehicles, vehicleById, warningDays, "营运证", "营运证到期", false,
                db.Veh_OperatLicense.Where(m => m.Status == (int)StatusEnum.IsValid).Select(m => new DueDate { VehicleId = m.VehicleId, EndDate = m.VaildDateEnd }));
            AddDue(items, vehicles, vehicleById, warningDays, "行驶证", "年审到期", false,
                db.Veh_DrivingLicense.Where(m => m.Status == (int)StatusEnum.IsValid).Select(m => new DueDate { VehicleId = m.VehicleId, EndDate = m.ValidityDate }));
            AddDue(items, vehicles, vehicleById, warningDays, "保险", "交强险到期", false,
                db.Veh_Insurance.Where(m => m.Status == (int)StatusEnum.IsValid).Select(m => new DueDate { VehicleId = m.VehicleId, EndDate = m.TFIEndDate }));
            AddDue(items, vehicles, vehicleById, warningDays, "保险", "商业险到期", false,
                db.Veh_Insurance.Where(m => m.Status == (int)StatusEnum.IsValid).Select(m => new DueDate { VehicleId = m.VehicleId, EndDate = m.BIEndDate }));
            AddDue(items, vehicles, vehicleById, warningDays, "二级维护", "二保到期", true,
                db.Veh_SecMaintain.Where(m => m.Status == (int)StatusEnum.IsValid && (m.IsDone == null || m.IsDone != 2)).Select(m => new DueDate { VehicleId = m.VehicleId, EndDate = m.NextMaintainDate }));
            // Soonest due date first, then by vehicle number within a day.
            return items.OrderBy(m => m.EndDate).ThenBy(m => m.Vehicle.VehicleNumber).ToList();
        }

        private static void AddDue(List<WarningItem> items, IQueryable<VehicleInfo> vehicles, Dictionary<long, VehicleInfo> vehicleById,
            Dictionary<string, int> warningDays, string type, string name, bool earliest, IQueryable<DueDate> dates)
        {
            // Grouping runs in the database and returns one row per vehicle with both its earliest
            // and its latest due date, so each vehicle gives at most one item per source. Rows
            // with no date and vehicles outside the filtered set are dropped before grouping.
            var latest = (from d in dates
                          where d.EndDate != null && vehicles.Any(v => v.Id == d.VehicleId)
                          group d by d.VehicleId into g
                          select new { VehicleId = g.Key, First = g.Min(x => x.EndDate), Last = g.Max(x => x.EndDate) }).ToList();
            foreach (var due in latest)
            {
                VehicleInfo vehicle;
                // Skips a group with no vehicle or with a vehicle not in the loaded set.
                if (due.VehicleId == null || !vehicleById.TryGetValue(due.VehicleId.Value, out vehicle))
                    continue;
                // The earliest date is used for maintenance, where any unfinished entry matters;
                // the latest is used for licences and insurance, where the newest renewal decides.
                // The time of day is dropped.
                DateTime endDate = (earliest ? due.First : due.Last).Value.Date;
                int days;
                // A vehicle with no owner, or an owner not in Sys_Company, falls back to
                // DefaultWarningDays.
                if (vehicle.Owner == null || !warningDays.TryGetValue(vehicle.Owner, out days))
                    days = DefaultWarningDays;
                // With a 30-day window, a due date 20 days away gives Days 20 and one 5 days past
                // gives -5; FilterByDate keeps both, but not an item 45 days away.
                items.Add(new WarningItem
                {
                    Vehicle = vehicle,
                    WarningType = type,
                    WarningName = name,
                    EndDate = endDate,
                    Days = (endDate - DateTime.Today).Days,
                    WarningDays = days
                });
            }
        }

        /// <summary>
        /// 到期日期在起止日期之间的; 起止日期都没有时, 取已到公司预警天数之内(含已过期)的
        /// </summary>
        private static IEnumerable<WarningItem> FilterByDate(IEnumerable<WarningItem> items, string dateStart, string dateEnd)
        {
            // Keeps items with Days at or below their own company's window, which includes every
            // expired item.
            if (string.IsNullOrEmpty(dateStart) && string.IsNullOrEmpty(dateEnd))
                return items.Where(m => m.Days <= m.WarningDays);
            if (!string.IsNullOrEmpty(dateStart))
            {
                // Either bound may be given alone; both are whole days and inclusive.
                // Convert.ToDateTime throws on text it cannot parse.
                DateTime start = Convert.ToDateTime(dateStart).Date;
                items = items.Where(m => m.EndDate >= start);
            }
            if (!string.IsNullOrEmpty(dateEnd))
            {
                DateTime end = Convert.ToDateTime(dateEnd).Date;
                items = items.Where(m => m.EndDate <= end);
            }
            return items;
        }

        private static DataTable ToTable(IEnumerable<WarningItem> items)
        {
            DataTable dt = new DataTable();
            // The column order must match the values passed to Rows.Add below; EndDate is stored
            // as yyyy-MM-dd text, not as a date.
            dt.Columns.Add("VehicleId", typeof(long));
            dt.Columns.Add("VehicleNumber", typeof(string));
            dt.Columns.Add("CheZhuName", typeof(string));
            dt.Columns.Add("Owner", typeof(string));
            dt.Columns.Add("WarningType", typeof(string));
            dt.Columns.Add("WarningName", typeof(string));
            dt.Columns.Add("EndDate", typeof(string));
            dt.Columns.Add("Days", typeof(int));
            foreach (WarningItem item in items)
            {
                dt.Rows.Add(item.Vehicle.Id, item.Vehicle.VehicleNumber, item.Vehicle.Name, item.Vehicle.Owner,
                    item.WarningType, item.WarningName, item.EndDate.ToString("yyyy-MM-dd"), item.Days);
            }
            return dt;
        }
        #endregion
    }
}
