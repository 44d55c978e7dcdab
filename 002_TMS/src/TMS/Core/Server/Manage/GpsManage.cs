/*
 * Stores organisations, vehicles, positioning terminals and latest vehicle positions pushed by the
 * GPS platform, and reads them back by id. Each save method adds rows it cannot find and copies
 * incoming values onto rows it finds, keeping their creator and creation date, then calls
 * SaveChanges once so the whole call commits together. Vehicle pushes arrive as a list of up to
 * three JSON items that are deserialized into the entity types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using TMS.Core.Utility;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// GPS平台推送的组织、车辆、终端和车辆实时位置（GpsApiData接口）
    /// </summary>
    public class GpsManage
    {
        private Entities db = new Entities();
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 保存推送的组织：已有的组织（按OrgId）更新，没有的新增。成功返回"1"
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string createGPSorg(IList<IData_XCI_OrgInfo> list)
        {
            // Null input returns "0" and saves nothing; an empty list saves nothing and returns
            // "1".
            if (list == null)
            {
                return "0";
            }
            foreach (var item in list)
            {
                // Find also sees entities added earlier in this loop, so a repeated OrgId in one
                // push updates the row added for the first copy instead of adding a second.
                IData_XCI_OrgInfo org = db.IData_XCI_OrgInfo.Find(item.OrgId);
                if (org == null)
                {
                    item.CreatedDate = DateTime.Now;
                    db.IData_XCI_OrgInfo.Add(item);
                }
                else
                {
                    // SetValues copies every scalar from item onto the tracked row, so creator and
                    // creation date are set back to the stored values first to survive the copy.
                    item.CreatedBy = org.CreatedBy;
                    item.CreatedDate = org.CreatedDate;
                    item.UpdatedDate = DateTime.Now;
                    db.Entry(org).CurrentValues.SetValues(item);
                }
            }
            db.SaveChanges();//一次SaveChanges即一个事务，全部保存或全部不保存
            // The logged count is the number of items pushed, counting both new and updated ones.
            log.Info(string.Format("GPS平台推送组织{0}个", list.Count));
            return "1";
        }

        /// <summary>
        /// 保存推送的一辆车：list[0]车辆信息，list[1]定位终端（可无），list[2]车辆实时位置（可无）。
        /// 已有的车辆（按CarID）、终端（按EquipCode）、实时位置（按CarID）更新，没有的新增。成功返回"1"
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string createGPSCar(IList<object> list)
        {
            // Without vehicle data there is nothing to attach a terminal or position to, so the
            // call stops with "0".
            if (list == null || list.Count == 0 || list[0] == null)
            {
                return "0";
            }
            // Each item is turned into text with ToString and deserialized by JsonUtils, so it
            // must render as the JSON of the entity.
            IData_XCI_CarInfo car = JsonUtils.DeserializeJsonToObject<IData_XCI_CarInfo>(list[0].ToString());//车辆信息
            IData_XCI_CarInfo oldCar = db.IData_XCI_CarInfo.Find(car.CarID);
            // UpdatedDate is stamped before the branch, so both new and existing vehicles get it.
            car.UpdatedDate = DateTime.Now;
            if (oldCar == null)
            {
                car.CreatedDate = DateTime.Now;
                db.IData_XCI_CarInfo.Add(car);
            }
            else
            {
                car.CreatedBy = oldCar.CreatedBy;
                car.CreatedDate = oldCar.CreatedDate;
                db.Entry(oldCar).CurrentValues.SetValues(car);
            }

            // The terminal is optional; a missing or null second item skips it.
            if (list.Count > 1 && list[1] != null)
            {
                // Terminals are keyed by EquipCode, not by the vehicle, so the same code pushed
                // with another vehicle updates the one terminal row.
                IData_XCI_TerminalInfo terminal = JsonUtils.DeserializeJsonToObject<IData_XCI_TerminalInfo>(list[1].ToString());//定位终端
                IData_XCI_TerminalInfo oldTerminal = db.IData_XCI_TerminalInfo.Find(terminal.EquipCode);
                terminal.UpdatedDate = DateTime.Now;
                if (oldTerminal == null)
                {
                    terminal.CreatedDate = DateTime.Now;
                    db.IData_XCI_TerminalInfo.Add(terminal);
                }
                else
                {
                    terminal.CreatedBy = oldTerminal.CreatedBy;
                    terminal.CreatedDate = oldTerminal.CreatedDate;
                    db.Entry(oldTerminal).CurrentValues.SetValues(terminal);
                }
            }

            if (list.Count > 2 && list[2] != null)
            {
                IData_XCI_CarLastGps gps = JsonUtils.DeserializeJsonToObject<IData_XCI_CarLastGps>(list[2].ToString());//车辆实时位置
                // The position always takes the vehicle's CarID, whatever the position JSON
                // carried.
                gps.CarID = car.CarID;
                // Positions have their own Id key, so the existing one is looked up by CarID.
                IData_XCI_CarLastGps oldGps = db.IData_XCI_CarLastGps.FirstOrDefault(g => g.CarID == car.CarID);
                gps.UpdateDate = DateTime.Now;
                if (oldGps == null)
                {
                    gps.CreateDate = DateTime.Now;
                    db.IData_XCI_CarLastGps.Add(gps);
                }
                else
                {
                    // Copying the stored Id first keeps SetValues from trying to change the key,
                    // which Entity Framework rejects.
                    gps.Id = oldGps.Id;
                    gps.CreateBy = oldGps.CreateBy;
                    gps.CreateDate = oldGps.CreateDate;
                    db.Entry(oldGps).CurrentValues.SetValues(gps);
                }
            }
            // Vehicle, terminal and position are written together; a failure in any one saves none
            // of them.
            db.SaveChanges();//一次SaveChanges即一个事务
            return "1";
        }

        /// <summary>
        /// 通过组织ID查询下属车辆
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public IList<IData_XCI_CarInfo> GetCarList(int orgId)
        {
            // Returns the vehicles of one organisation ordered by CarID; an unknown organisation
            // gives an empty list.
            return db.IData_XCI_CarInfo.Where(c => c.OrgID == orgId).OrderBy(c => c.CarID).ToList();
        }

        /// <summary>
        /// 通过车辆ID查询车辆信息
        /// </summary>
        /// <param name="carId"></param>
        /// <returns></returns>
        public IData_XCI_CarInfo GetCarInfo(int carId)
        {
            // Find returns null when no vehicle has that id.
            return db.IData_XCI_CarInfo.Find(carId);
        }

        /// <summary>
        /// 通过终端ID查询终端信息
        /// </summary>
        /// <param name="TerminalID"></param>
        /// <returns></returns>
        public IData_XCI_TerminalInfo GetTerminalInfo(string TerminalID)
        {
            // Find returns null when no terminal has that id.
            return db.IData_XCI_TerminalInfo.Find(TerminalID);
        }

        /// <summary>
        /// 通过组织ID查询组织信息
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public IData_XCI_OrgInfo GetOrgInfo(int orgId)
        {
            // Find returns null when no organisation has that id.
            return db.IData_XCI_OrgInfo.Find(orgId);
        }
    }
}
