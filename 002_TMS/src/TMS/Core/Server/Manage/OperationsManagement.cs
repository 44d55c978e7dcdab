/*
 * Records vehicle transfers, operating-licence renewals and GPS service records through one Entity
 * Framework context, and answers owner-scoped queries for monthly renewal statistics and history.
 * Write methods take a list of JSON strings in a fixed order, deserialize each item with
 * JsonUtils, copy selected fields onto tracked entities, add new records, and commit with a single
 * SaveChanges. Read methods filter the entity sets by owner, or run one raw SQL query that yields
 * one row per qualifying vehicle, which the statistics and detail methods then group or filter in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using log4net;
using TMS.Core.DataService;
using TMS.Core.Common;
using TMS.Core.Utility;
using Newtonsoft.Json;

namespace TMS.Core.Server.Manage
{
    public class OperationsManagement
    {
        /// <summary>
        /// One context per instance, shared by every method, so changes tracked by one call stay
        /// pending until some call runs SaveChanges.
        /// </summary>
        DataService.Entities db = new DataService.Entities();

        public string InsertTransfer(IList<Object> list)
        {
            try
            {
                // A null list returns "0" without touching the database; a list with fewer than
                // three entries throws when indexed.
                if(list==null)
                {
                    return "0";
                }
                var list1 = list;
                // The list order is fixed: vehicle info, then property licence, then the new
                // transfer record.
                var EVmodel = JsonUtils.DeserializeJsonToObject<VehicleInfo>(list1[0].ToString());
                var PLmodel = JsonUtils.DeserializeJsonToObject<Veh_PropertyLicense>(list1[1].ToString());
                var transferModel = JsonUtils.DeserializeJsonToObject<Veh_Transfer>(list1[2].ToString());
                // SingleOrDefault throws if more than one row shares the Id, and returns null if
                // none does.
                var vehInfo= db.VehicleInfo.SingleOrDefault(m => m.Id == EVmodel.Id);
                var propModel = db.Veh_PropertyLicense.SingleOrDefault(m => m.Id == PLmodel.Id);
                if (vehInfo==null||propModel==null)
                {
                    // Returns this message and saves nothing when either the vehicle or its
                    // property licence is not found.
                    return "车辆信息或者产权证信息为空";
                }
                vehInfo.VehicleNumber = EVmodel.VehicleNumber;
                vehInfo.Name = EVmodel.Name;
                vehInfo.Phone = EVmodel.Phone;
                vehInfo.Tel = EVmodel.Tel;
                vehInfo.Address = EVmodel.Address;
                // TransferSign is always set to 1 here, whatever the incoming model holds.
                vehInfo.TransferSign = 1;
                vehInfo.UpdatedBy = EVmodel.UpdatedBy;
                vehInfo.UpdatedDate = EVmodel.UpdatedDate;
                propModel.PropertyNumber = PLmodel.PropertyNumber;
                propModel.VehicleNumber=PLmodel.VehicleNumber;
                propModel.IdentityNo = PLmodel.IdentityNo;
                db.Veh_Transfer.Add(transferModel);
                // One SaveChanges commits the vehicle update, the licence update and the new
                // transfer row together.
                db.SaveChanges();
                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<Veh_Transfer> getTransferList(string vehID, string Owner)
        {
            try
            {
                if (!string.IsNullOrEmpty(vehID))
                {
                    // The query runs when the caller enumerates the result, against this
                    // instance's context; only rows with Status above zero are returned.
                    return db.Veh_Transfer.Where(m => m.Status > 0 && m.Owner == Owner && m.VehID == vehID);
                }
                else
                {
                    return db.Veh_Transfer.Where(m => m.Status > 0 && m.Owner == Owner);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<Veh_Transfer> getTransferList(string Owner, string year, string month)
        {
            try
            {
                var iyear = DateTime.Now.Year;
                var imonth = DateTime.Now.Month;
                // int.TryParse overwrites its out value, so an unparsable year or month becomes 0,
                // and 0 matches no UpdatedDate.
                int.TryParse(year, out iyear);
                int.TryParse(month, out imonth);
                // Rows whose UpdatedDate is null cannot be read through .Value here.
                return db.Veh_Transfer.Where(m => m.Status > 0 && m.Owner == Owner && m.UpdatedDate.Value.Year == iyear && m.UpdatedDate.Value.Month== imonth);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string createOperation(IList<Object> list)
        {
            try
            {
                // Expected order: operation record, operating licence, GPS info, GPS service
                // record.
                var operationModel = JsonUtils.DeserializeJsonToObject<Veh_OperationProfessional>(list[0].ToString());
                var olModel = JsonUtils.DeserializeJsonToObject<Veh_OperatLicense>(list[1].ToString());
                var olInfo = db.Veh_OperatLicense.SingleOrDefault(m => m.Id == olModel.Id);//查询营运证信息
                var gModel = JsonUtils.DeserializeJsonToObject<Veh_GPSInFo>(list[2].ToString());
                var gInfo = db.Veh_GPSInFo.SingleOrDefault(m => m.Id == gModel.Id);//查询gps信息
                var gpsModel = JsonUtils.DeserializeJsonToObject<GPSPrefessional>(list[3].ToString());
                //更新营运证信息
                if (olInfo != null&&olModel!=null)
                {

                    olInfo.Remark = olModel.Remark;
                    olInfo.ProcessNum = olModel.ProcessNum;
                    olInfo.OperatNumber = olModel.OperatNumber;
                    olInfo.BusiLicenseNo = olModel.BusiLicenseNo;
                    olInfo.IssueOrg = olModel.IssueOrg;
                    olInfo.OnLineDate = olModel.OnLineDate;
                    olInfo.VaildDateStart = olModel.VaildDateStart;
                    olInfo.VaildDateEnd = olModel.VaildDateEnd;
                    olInfo.UpdatedDate = System.DateTime.Now;
                    olInfo.UpdatedBy = olModel.UpdatedBy;
                }
                //更新GPS信息
                if (gInfo != null && gModel != null)
                {
                    gInfo.VehicleNumber = gModel.VehicleNumber;
                    gInfo.Owner = gModel.Owner;
                    gInfo.CreatedBy = gModel.CreatedBy;
                    // Status is forced to 1 and UpdatedDate to the server time, whatever the
                    // incoming model holds.
                    gInfo.Status = 1;
                    gInfo.CreatedDate = gModel.CreatedDate;
                    gInfo.UpdatedBy = gModel.UpdatedBy;
                    gInfo.UpdatedDate = System.DateTime.Now;
                    gInfo.Remark = gModel.Remark;
                    gInfo.ServiceProvider = gModel.ServiceProvider;
                    // The money value is parsed from the text of gpsModel.Money when
                    // CommonHelp.checkDouble accepts it, otherwise 0 is stored.
                    gInfo.Money = CommonHelp.checkDouble(gpsModel.Money.ToString()) ? Double.Parse(gpsModel.Money.ToString()) : 0;
                    gInfo.EndDate = gModel.EndDate;
                }
                db.GPSPrefessional.Add(gpsModel);//插入专业版记录
                db.Veh_OperationProfessional.Add(operationModel);//插入营运证办理记录
                // Both new records and any licence or GPS updates are committed in one
                // SaveChanges.
                db.SaveChanges();

                return "010";
            }
            catch (Exception)
            {
                throw;
            }
        }

        private IList<OperationResultModel> GetOperationAllData(string owner, int years, int months)
        {
            // Yields one row per active operating vehicle of the owner that has a driving licence
            // record and an operating licence end date after 1900. Each joined table keeps only
            // its newest row per vehicle through ROW_NUMBER. VehStatus is non-null only when a
            // renewal record ending next calendar year exists, so it separates renewed vehicles
            // from those not yet renewed.
            string strSql = @"
select Id=0,
VehNum = a.VehicleNumber ,  --车牌号
VehName = a.Name,           --车主姓名
VehPhone = a.Phone,         --联系电话
VehAddress = a.Address,     --车主地址
VehType = vp.VehicleBrand,     --品牌型号 
VehQuality = cast(isnull(vp.TotalWeight,0) as varchar(20)),--
VehOperationNumber = vo.TransNumber,--. 
VehRunLicence = vo.BusiLicenseNo,-- 
VehCheckDate = vo.VaildDateEnd,-- 有效截至日期 ，这个应该和办理记录中最近一条的截至日期一致
VehStatus = vop.Owner,--办理记录的owner作为办理整体，如果有值，说明办理了，null，未办理
UserName = vop.CreatedBy
from VehicleInfo a	--车辆信息
inner join 
(
	select ROW_NUMBER() over(partition by vehicleId order by UpdatedDate desc) as bh,VehicleId 
	from Veh_DrivingLicense
	where owner=@owner
	and status=1
) vd	--行驶证 (这个表没有取数据，只是关联了一下，显示了下存在 
on a.id = vd.VehicleId and vd.bh=1
left outer join
(
    -- 按有效截至日期排序，取最近一条
	select ROW_NUMBER() over(partition by vehicleId order by VaildDateEnd desc) as bh,
            VehicleId,Owner,CreatedBy
	from Veh_OperationProfessional
	where owner=@owner
    and year(VaildDateEnd)=year(getdate())+1  --办理记录必须是 截至日期是明年的，说明是已经办理了得。今年的，是去年办理的
	and status=1
) vop	--营运证办理记录
on a.id = vop.VehicleId and vop.bh=1
left outer join
(
	select ROW_NUMBER() over(partition by vehicleId order by updatedDate desc) as bh,
           VehicleId,VehicleBrand, TotalWeight 
	from Veh_PropertyLicense
	where owner=@owner 
	and status=1
) vp	--产权证
on a.id = vp.VehicleId and vp.bh=1
left outer join
(
	select ROW_NUMBER() over(partition by vehicleId order by UpdatedDate desc) as bh,
           VehicleId, TransNumber,BusiLicenseNo,VaildDateEnd
	from Veh_OperatLicense
	where owner=@owner 
	and status=1
) vo	--营运证
on a.id = vo.VehicleId and vo.bh=1
where a.Owner = @owner 
and a.Status = 1
and a.VehicleType<>'非营运'
--and year(vo.VaildDateEnd) <= {1} 
and vo.VaildDateEnd is not null and year(vo.VaildDateEnd)>1900
and (month(vo.VaildDateEnd)={2} or {2} = 0)  
 ";
            // Only {2} affects the executed SQL: months = 3 gives "month(vo.VaildDateEnd)=3 or 3 =
            // 0", keeping March rows, while 0 makes the second test true and keeps every month.
            // The owner itself goes in as the @owner parameter, with null sent as an empty string.
            strSql = string.Format(strSql, owner, years, months);
            var vehdata = db.Database.SqlQuery<OperationResultModel>(strSql, new Object[] { new SqlParameter("@owner", owner ?? string.Empty) });
            var result = vehdata.ToList();
            return result;
        }

        public IList<CheckVeh> getFullOperation(string year, string owner)
        {
            try
            {
                // Convert.ToInt32 throws on non-numeric text; a null year becomes 0.
                int iyear = Convert.ToInt32(year);//转换年
                IList<CheckVeh> checkCar=new List<CheckVeh>();
                // Month 0 loads every qualifying vehicle once, then the loop groups them by
                // licence end month.
                var result = GetOperationAllData(owner, iyear, 0);
                // Produces exactly twelve entries, for months 1 through 12, even when a month has
                // no vehicles.
                for(int i=1;i<13;i++)
                {
                    // The all count always equals renewed plus not renewed: if March has 5 rows
                    // and 2 have VehStatus, the counts are 5, 2 and 3.
                    IList<OperationResultModel> result1 = result.Where(v => v.VehCheckDate.Value.Month == i).ToList();
                    IList<OperationResultModel> result2 = result.Where(v => v.VehStatus != null && v.VehCheckDate.Value.Month == i).ToList();
                    IList<OperationResultModel> result3 = result.Where(v => v.VehStatus == null && v.VehCheckDate.Value.Month == i).ToList();
                    var checkC = new CheckVeh();
                    IList<CheckVeh.operation> oList = new List<CheckVeh.operation>();
                    var ope1 = new CheckVeh.operation();
                    var ope2 = new CheckVeh.operation();
                    var ope3 = new CheckVeh.operation();
                    checkC.monthCon = i;
                    // The three entries are always added in this order: all, renewed, not renewed.
                    ope1.typeName = "全部业务";
                    ope1.vehCount = result1.Count;
                    oList.Add(ope1);
                    ope2.typeName = "已办业务";
                    ope2.vehCount = result2.Count;
                    oList.Add(ope2);
                    ope3.typeName = "未办业务";
                    ope3.vehCount = result3.Count;
                    oList.Add(ope3);
                    checkC.contentC = oList;
                    checkCar.Add(checkC);
                }
                return checkCar;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<OperationResultModel> getOperationVeheDetail(string year, string month, string typename,string owner)
        {
            try
            {
                IList<OperationResultModel> result=new List<OperationResultModel>();
                int iyear = Convert.ToInt32(year);//转换年
                int imonth = Convert.ToInt32(month);//转换月
                // The month is formatted into the SQL, so month 0 returns every month.
                var chResult = GetOperationAllData(owner, iyear, imonth);

                var approvReult = chResult.Where(v => v.VehStatus != null).ToList();
                var unapproResult = chResult.Where(v => v.VehStatus == null).ToList();
                //过滤条件

                switch (typename)
                {
                    case "1":
                        result = chResult;
                        break;
                    case "2":
                        result = approvReult;
                        break;
                    case "3":
                        result = unapproResult;
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<Veh_OperationProfessional> getOperationHistory(string owner,string id)
        {
            try
            {
                // The id is compared with VehicleId converted to text, so it must match that text
                // form exactly; an empty list results otherwise.
                return db.Veh_OperationProfessional.Where(m => m.Owner == owner && m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<GPSPrefessional> getGPSHistory(string owner, string id)
        {
            try
            {
                // Same owner and text-form vehicle id filter as the operation history, applied to
                // GPS service records.
                return db.GPSPrefessional.Where(m => m.Owner == owner && m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<Veh_IPrefessional> getInsuranceHistory(string owner, string id)
        {
            try
            {
                // Same owner and text-form vehicle id filter, applied to insurance records.
                return db.Veh_IPrefessional.Where(m => m.Owner == owner && m.VehicleId.ToString() == id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<OperationResultModel> getOperationVeheDetail(string year, string month, string typename, string owner, string vehNum)
        {
            try
            {
                IList<OperationResultModel> result = new List<OperationResultModel>();
                int iyear = Convert.ToInt32(year);//转换年
                int imonth = Convert.ToInt32(month);//转换月
                var chResult = GetOperationAllData(owner, iyear, imonth);

                var approvReult = chResult.Where(v => v.VehStatus != null).ToList();
                var unapproResult = chResult.Where(v => v.VehStatus == null).ToList();
                // A non-empty vehNum narrows all three lists by substring match on the plate, so
                // "A12" keeps both "A123" and "BA12"; a row with a null plate throws here.
                if (!string.IsNullOrEmpty(vehNum))
                {
                    chResult = chResult.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    approvReult = approvReult.Where(v => v.VehNum.Contains(vehNum)).ToList();
                    unapproResult = unapproResult.Where(v => v.VehNum.Contains(vehNum)).ToList();
                }
                //过滤条件
                switch (typename)
                {
                    case "1":
                        result = chResult;
                        break;
                    case "2":
                        result = approvReult;
                        break;
                    case "3":
                        result = unapproResult;
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
