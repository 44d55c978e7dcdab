/*
 * Keeps the middle-layer copies of third-party business-owner (IData_XCI_YeHu) and vehicle
 * (IData_XCI_CheLiang) records in step with incoming lists, looks those vehicles up for a TMS
 * company, and turns new ones into TMS vehicle records. All methods share one Entities context
 * held by the instance. The two update methods replace a matching row by deleting it and adding
 * the incoming one inside a TransactionScope, then save once per list. The vehicle lookups first
 * translate a TMS company id into a third-party id through GetSys_CompanyMapping, because vehicle
 * rows are compared on XUKEZHENGHAO against that TPCompanyId. SetYGTCarListToTMS runs one T-SQL
 * batch that copies staged vehicles into VehicleInfo and its property, driving, operating and GPS
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;

using TMS.Core;
using TMS.Core.DataService;
namespace TMS.Core.Server.Manage
{
    public class XCIYGTManage
    {
        /// <summary>
        /// One context for the life of this object. Every method reads and writes through it, so
        /// entities loaded or added by one call stay tracked for later calls on the same instance.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// Named after the declaring type. Only UpdateYeHuInfo writes to it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 鏇存柊涓氭埛淇℃伅
        /// </summary>
        /// <param name="yList"></param>
        /// <returns></returns>
        public string UpdateYeHuInfo(List<IData_XCI_YeHu> yList)
        {
            // An exception from a lookup or from SaveChanges leaves the using block before
            // Complete, so the scope rolls back on dispose. The caller then gets the exception
            // text instead of 成功.
            try
            {

                // The scope spans every lookup and the single SaveChanges, so the deletes and
                // inserts for the whole list commit together or not at all.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
                {
                    foreach (var item in yList)
                    {

                        // The lookup reads the database, not the context's pending adds, so two
                        // items with the same bianhao in one list are both added. An empty list
                        // reaches SaveChanges with nothing to write and still returns 成功.
                        IData_XCI_YeHu cl = db.IData_XCI_YeHu.FirstOrDefault(c => c.bianhao == item.bianhao);
                        if (cl == null)
                        {
                            db.IData_XCI_YeHu.Add(item);
                        }
                        else
                        {
                            // The stored row is deleted and the incoming object added in its place
                            // instead of copying fields across. Every column therefore takes the
                            // incoming value, including ones the caller left null, and both
                            // changes go out in the one SaveChanges below.
                            db.IData_XCI_YeHu.Remove(cl);
                            db.IData_XCI_YeHu.Add(item);
                        }
                    }
                    int res = db.SaveChanges();
                    // Complete has to follow a successful SaveChanges. Without it, disposing the
                    // scope discards the writes.
                    scope.Complete();
                    return "成功";
                }

            }
            catch (Exception ex)
            {
                log.Error("更新业户信息产生异常", ex);
                // Callers can tell success only by comparing the result with 成功, since a failure
                // returns raw exception text rather than a fixed code.
                return ex.Message;
            }
        }

        /// <summary>
        /// 杩愮閫氫笂浼犵殑杞﹁締璧勬枡淇濆瓨鍒颁腑闂村眰琛?
        /// </summary>
        /// <param name="cList"></param>
        /// <param name="tpCompanyId"></param>
        /// <param name="companyId"></param>
        public void UpdateYGTCarInfo(List<IData_XCI_CheLiang> cList,string tpCompanyId,string companyId)
        {
            // Same delete-and-re-add update as UpdateYeHuInfo, keyed on BIANHAO, but with no
            // catch. A failure rolls the scope back and the exception reaches the caller.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                foreach (var item in cList)
                {
                    
                    // As in UpdateYeHuInfo, this reads the database, so a BIANHAO repeated within
                    // cList is added twice.
                    IData_XCI_CheLiang cl = db.IData_XCI_CheLiang.FirstOrDefault(c => c.BIANHAO == item.BIANHAO);
                    if (cl == null)
                    {
                        db.IData_XCI_CheLiang.Add(item);
                    }
                    else
                    {
                         db.IData_XCI_CheLiang.Remove(cl);
                         db.IData_XCI_CheLiang.Add(item);
                    }
                }
                int res = db.SaveChanges();
                scope.Complete();
            }
        }

        /// <summary>
        /// 鏍规嵁杞︾墝鑾峰彇杞﹁締
        /// </summary>
        /// <param name="VNum"></param>
        /// <returns></returns>
        public IData_XCI_CheLiang GetCheLiangforVehicleNumber(string VNum,string Owner)
        {
            // Owner may be a TMS company id. When it has an active mapping, the first mapping's
            // TPCompanyId replaces it; for example, Owner C1 mapped to P9 matches vehicles whose
            // XUKEZHENGHAO is P9. With no mapping, Owner is compared as given. A null or empty
            // Owner gets back every active mapping, so it becomes the TPCompanyId of whichever
            // mapping comes first.
            var cpy = GetSys_CompanyMapping(Owner);
            if (cpy != null && cpy.Count() > 0)
            {
                Owner = cpy[0].TPCompanyId;
            }
            
            // VNum may match either the BIANHAO or the plate CHEPAIHM. The first row found for the
            // owner is returned, or null when none match.
            return db.IData_XCI_CheLiang.FirstOrDefault(c =>
                (c.BIANHAO==VNum|| c.CHEPAIHM == VNum) && c.XUKEZHENGHAO==Owner);
        }

        /// <summary>
        /// 鑾峰彇涓氭埛淇℃伅
        /// </summary>
        /// <param name="XuKeZheng"></param>
        /// <param name="YeHuName"></param>
        /// <returns></returns>
        public IData_XCI_YeHu GetYeHuInfo(string XuKeZheng, string YeHuName)
        {
            // The licence number and the name must both match exactly. Returns null when no row
            // fits.
            return db.IData_XCI_YeHu.FirstOrDefault(y => y.XuKeZhengHao == XuKeZheng&&y.YeHuMC==YeHuName);
        }

        /// <summary>
        /// 鏍规嵁杞︾墝鑾峰彇杞﹁締鍒楄〃
        /// </summary>
        /// <param name="VNum"></param>
        /// <returns></returns>
        public IList<IData_XCI_CheLiang> GetCheLiangListforVehicleNumber(string VNum,string Owner)
        {
            // Same owner translation as in GetCheLiangforVehicleNumber, including the fallback to
            // the first active mapping when Owner is null or empty.
            var cpy = GetSys_CompanyMapping(Owner);
            if (cpy != null && cpy.Count() > 0)
            {
                Owner = cpy[0].TPCompanyId;
            }
            // A non-empty VNum is treated as part of a plate. Contains becomes a substring match
            // in the query, so A12 finds every plate containing A12 for that owner. A null or
            // empty VNum returns all of the owner's vehicles, and no match gives an empty list.
            if (!string.IsNullOrEmpty(VNum))
            {

                return (from c in db.IData_XCI_CheLiang
                        where (c.CHEPAIHM.Contains(VNum))
                        && c.XUKEZHENGHAO == Owner
                        select c).ToList<IData_XCI_CheLiang>();
            }
            else
            {
                return (from c in db.IData_XCI_CheLiang where c.XUKEZHENGHAO == Owner select c).ToList<IData_XCI_CheLiang>(); ;
            }
        }

        /// <param name="companyId"></param>
        /// <param name="userId"></param>
        public string SetYGTCarListToTMS(string companyId, string userId)
        {
                // The batch first stages into #ygtBase every IData_XCI_CheLiang row whose
                // XUKEZHENGHAO equals the TPCompanyId of a mapping for @companyId. It left-joins
                // these rows by plate to the company's existing VehicleInfo, so a null Id marks a
                // plate not yet present. Only those rows are inserted, with Status 911. The detail
                // inserts then join 911 rows back to #ygtBase by plate, which limits them to the
                // vehicles just added, before 911 becomes 1. For example, staged plates A
                // (present) and B (new) yield one VehicleInfo row and one row per detail table,
                // all for B.
                string sproc = @"
-- 第三方公司id
declare @companyId varchar(40)
set @companyId = @pCompanyId 
-- owner
--declare @owner varchar(40)
--set @owner = (select top 1 owner from sys_company where companyid = @companyId)--'6b69628d-44ed-4b1d-b28e-1a9c5568df12'
  -- user
  declare @user varchar(20)
  set @user = @pUser
  ---------------------------------------------------------------------- -
  --declare @outMsg nvarchar(100)
  ---------------------------------------------------------------------- -
  --开始事务
  begin tran
  begin try 

--从运管通生成我们系统的车辆信息
-- 1.获得运管通原始车辆信息 ，保存到临时表
select a.*,b.Id,sc.companyId    --这个保存的是tms的companyId
into #ygtBase   -- drop table #ygtBase
from IData_XCI_CheLiang a               --运管通原始数据
inner join Sys_CompanyMapping sc        --运管通业户与车辆编号关联关系
on a.XUKEZHENGHAO = sc.[TPCompanyId]    --许可证号和第三方公司id关联
left outer join
(
    --获得车辆信息和公司信息 
    select v.* , b.companyId 
    from VehicleInfo v          --车辆信息
    inner join sys_company b    --公司信息
    on v.owner = b.owner 
    where b.owner = @companyId 
    and b.companyId = @companyId
) b
on sc.companyId = b.companyId and a.CHEPAIHM = b.VehicleNumber     --公司id和车牌号一致
where sc.companyId = @companyId--没有业户同步时的车队id时，直接用选择的车队id同步数据
----------
-- 2 如果存在新数据，插入新数据
if exists(select * from #ygtBase where Id is null)
begin 
      --2.1 插入车辆基础信息
  
      INSERT INTO[dbo].[VehicleInfo]
             ([VehicleNumber]--车牌号
             ,[Name]--车主姓名
             ,[Phone]--车主手机
             ,[Tel]--备用手机
             ,[Address]--车主地址
             ,[VehicleType]--车辆类型 （营运，非营运）
           ,[Operator]--经办人
             ,[OperatorPhone]--经办人电话
             ,[TransferSign]--过户标记
             ,[Remark]--备注
             ,[Status]--状态
             ,[Owner]--所有者
             ,[CreatedBy]
             ,[CreatedDate]
             ,[UpdatedBy]
             ,[UpdatedDate]
             ,[DataFileNum]--未使用
             ,[DataFileNumEnd]--未使用
             ,[LossMark]--流失标记
             ,[LossDate]--流失日期
             ,[LossReason]--流失原因
             ,[DateNumber]--
             ,[TailNumber])--尾号
   select CHEPAIHM as 车牌号,XINGZHENGQHBH as 车主姓名,'' as 车主手机,'' as 备用手机,'' as 地址,CHELIANGLB as 车辆类型,null as 经办人,null as 经办人电话,0 as 过户标记,
			[BEIZHU] as 备注,911 as 状态,@companyId,@user,getdate(),@user,getdate(), -- 首先设置status = 911，然后用911的信息更新其它信息，最后更新911变成1
            null,null,0 as 流失标记,null as 流失日期,null as 流失原因,null as DateNumber,null as 尾号  
    from #ygtBase where Id is null

	--2.2 插入产权信息 select *from[Veh_PropertyLicense]  

    INSERT INTO[dbo].[Veh_PropertyLicense]
           ([PropertyNumber]		--产权证编码
           ,[VehicleOwner]			--机动车所有人
           ,[IdentityType]			--证件类型
           ,[IdentityNo]			--证件编码
           ,[RegisterOrg]			--登记机关
           ,[RegisterDate]			--登记日期
           ,[VehicleNumber]			--车牌号
           ,[VehicleType]			--车辆类型(大型，小型，。。。）
           , [VehicleBrand]          --车辆品牌
           , [VehicleModel]          --车辆型号
           , [VehicleColor]          --车辆颜色
           , [FrameNumber]           --车架号
           , [IsImported]            --是否进口
           , [EngineNumber]          --发动机编号
           , [EngineModel]           --发动机型号
           , [FuelType]              --燃料种类
           , [Displacement]          --排量
           , [Power]                 --功率
           , [Manufacturer]          --厂家
           , [AroundMethod]          --转向形式
           , [FWheelInterval]        --轮距（前）
           , [BWheelInterval]        --轮距（后）
           , [TyreCount]             --轮胎数
           , [TyreSpec]              --轮胎规格
           , [SpringCount]           --钢板弹簧片数（后轴n片）
           , [Wheelbase]             --轴距
           , [WheelCount]            --轴数
           , [OutlineLong]           --外廓尺寸（长）
           , [OutlineWidth]          --外廓尺寸（宽）
           , [OutlineHeight]         --外廓尺寸（高）
           , [ContainerLong]         --货箱内部尺寸（长）
           , [ContainerWidth]        --货箱内部尺寸（宽）
           , [ContainerHeight]       --货箱内部尺寸（高）
           , [TotalWeight]           --总质量
           , [LoadWeight]            --核定载质量
           , [LoadPepole]            --核定载客
           , [TowTotalWeight]        --准牵引总质量
           , [CabLoadPepole]         --驾驶室载客
           , [UseProperty]           --使用性质
           , [GetMethod]             --车辆获得方式
           , [ProductionDate]        --车辆出厂日期
           , [IssueOrg]              --发证机关
           , [IssueDate]             --发证日期
           , [Remark]                --
           , [Status]
           , [Owner]
           , [CreatedBy]
           , [CreatedDate]
           , [UpdatedBy]
           , [UpdatedDate]
           , [VehicleId])            -- 车Id
     select	null as 产权证编码,null as 机动车所有人,null as 证件类型,null as 证件编码,b.YUNGUANJGMC as 登记机关,b.FAZHENGRQ as 登记日期,
			b.CHEPAIHM as 车牌号,b.huochelb as 车辆类型,b.CHANGPAIXH as 车辆品牌,b.CHANGPAIXH as 车辆型号,b.CHELIANGYS as 车辆颜色,
			b.CHEJIAH as 车架号,null as 是否进口,b.FADONGJH as 发动机号,null as 发动机型号,b.RANLIAOLX as 燃料种类,null as 排量,
			null as 功率,null as 厂家,null as 转向形式,null as [轮距（前）],null as [轮距（后）],null as 轮胎数,null as 轮胎规格,null as [钢板弹簧片数（后轴n片）],
			null as 轴距,null as 轴数,b.CHECHANG as [外廓尺寸（长）],b.CHEKUAN as [外廓尺寸（宽）],b.CHEGAO as [外廓尺寸（高）],
			null as [货箱内部尺寸（长）],null as [货箱内部尺寸（宽）],null as [货箱内部尺寸（高）],
			case when isnull(b.ZONGZHONGL,'')='' then '0' else b.ZONGZHONGL end as 总质量,
			case when isnull(b.HEDINGDW,'')='' then '0' else b.HEDINGDW end as 核定载质量,b.zuoweis as 核定载客,null as 准牵引总质量,null as 驾驶室载客,null as 使用性质,null as 车辆获得方式 ,
			null as 车辆出厂日期,null as 发证机关,b.FAZHENGRQ as 发证日期,
			'自动导入' as remark,1 as status,@companyId as owner,@user as createdby,getdate() as createddate,@user as updatedby,getdate() as updateddate,
			a.id as vehicleId
    from[VehicleInfo] a
   inner join #ygtBase b
	on a.VehicleNumber = b.CHEPAIHM
    where Status=911 and Owner = @companyId

    --2.3 插入行驶证信息
    INSERT INTO[dbo].[Veh_DrivingLicense]
           ([VehicleNumber]		--车牌号
           ,[VehicleType]		--车辆类型
           ,[VehicleOwner]		--车辆所有人
           ,[Address]			--地址
           ,[UseProperty]		--使用性质
           ,[Brand]				--品牌
           ,[FrameNumber]		--车架号
           ,[EngineNumber]		--发动机号
           ,[RegisterDate]		--注册日期
           ,[IssueDate]			--发证日期
           ,[LoadPepole]		--载人数
           ,[TotalWeight]		--总质量
           ,[CurbWeight]		--整备质量
           ,[LoadWeight]		--核定载质量
           ,[OutlineLong]		--长
           ,[OutlineWidth]		--宽
           ,[OutlineHeight]		--高
           ,[ScrapDate]			--强制报废日期
           ,[ValidityDate]		--检验有效期至
           ,[CheckRecord]		--检验记录
           ,[Remark]
           ,[Status]
           ,[Owner]
           ,[ProcessNum]		--流程编号
           ,[CreatedBy]
           ,[CreatedDate]
           ,[UpdatedBy]
           ,[UpdatedDate]
           ,[CheckSign]			--审验标记
           ,[VehicleId])		--车Id
select b.CHEPAIHM as 车牌号码,b.huochelx as 车辆类型,b.CHEZHU as 车辆所有人,null as 地址,null as 使用性质,
			b.CHANGPAIXH as 车辆品牌,b.CHEJIAH as 车架号,b.FADONGJH as 发动机号,b.FAZHENGRQ as 注册日期,b.FAZHENGRQ as 发证日期,
			b.zuoweis as 载人数,
			case when isnull(b.ZONGZHONGL,'')='' then '0' else b.ZONGZHONGL end as 总质量,
			case when isnull(b.ZHENGBEIZL,'')='' then '0' else b.ZHENGBEIZL end as 整备质量,
			case when isnull(b.HEDINGDW,'')='' then '0' else b.HEDINGDW end as 核定载质量,
			b.CHECHANG as 车长,b.CHEKUAN as 车宽,b.CHEGAO as 车高,null as 强制报废日期,b.XINGNENGJCRQ as 检验有效期,null as 检验记录,
			'自动导入' as remark,1 as status,@companyId as owner,null as 流程编号,@user as createdby,getdate() as createddate,@user as updatedby,getdate() as updateddate,
			null as 审验标记,a.id as vehicleId
        from[VehicleInfo] a
       inner join #ygtBase b
		on a.VehicleNumber = b.CHEPAIHM
        where Status=911 and Owner = @companyId

    --2.4 插入营运证信息

INSERT INTO[dbo].[Veh_OperatLicense]
           ([OperatNumber]		--营运证编码
           ,[OwnerName]			--车主姓名
           ,[Address]			--地址
           ,[VehicleNumber]		--车牌号
           ,[VehicleColor]		--车牌颜色
           ,[TransNumber]		--道路运输证号
           ,[BusiLicenseNo]		--经营许可证号
           ,[EconomicType]		--经济类型
           ,[VehicleType]		--车辆类型
           ,[Tonnage]			--吨（座）位
           ,[VehicleLong]		--车长
           ,[VehicleWidth]		--车宽
           ,[VehicleHeight]		--车高
           ,[BusiScope]			--经营范围
           ,[IssueOrg]			--核发机构
           ,[IssueDate]			--发证日期
           ,[Remark]			
           ,[Status]
           ,[Owner]
           ,[ProcessNum]		--流程编号
           ,[CreatedBy]
           ,[CreatedDate]
           ,[UpdatedBy]
           ,[UpdatedDate]
           ,[VaildDateStart]	--营运证有效开始日期
           ,[VaildDateEnd]		--营运证有效截止日期
           ,[PLRegisterDate]	--产权证注册日期
           ,[OnLineDate]		--上线日期
           ,[VehicleId])		--车Id
select b.CHELIANGDLYSZH as 营运证编码,b.XINGZHENGQHBH as 车主姓名,null as 地址,b.CHEPAIHM as 车牌号码,b.CHEPAIYS as 车牌颜色,
			   b.CHELIANGDLYSZH as 道路运输证号,null as 经营许可证号,b.JINGYINGLX as 经济类型,b.HUOCHELX as 车辆类型,
			   case when isnull(b.HEDINGDW,'')='' then '0' else b.HEDINGDW end as 吨位,b.CHECHANG as 车长,b.CHEKUAN as 车宽,b.CHEGAO as 车高,b.JINGYINGFW as 经营范围,
			   b.YUNGUANJGMC as 核发机构,b.FAZHENGRQ as 发证日期,
				'自动导入' as remark,1 as status,@companyId as owner,null as 流程编号,@user as createdby,getdate() as createddate,@user as updatedby,getdate() as updateddate,
			   b.YOUXIAOQSRQ as 营运证有效开始日期, b.YOUXIAOJZRQ as 营运证有效截止日期,b.FAZHENGRQ as 产权证注册日期,
			   null as 上线日期,a.id as vehicleId
        from[VehicleInfo] a
       inner join #ygtBase b
		on a.VehicleNumber = b.CHEPAIHM
        where Status=911 and Owner = @companyId

	-- 2.5 插入gps信息		
	INSERT INTO [dbo].[Veh_GPSInFo]
           ([ServiceProvider]
           ,[Money]
           ,[EndDate]
           ,[Remark]
           ,[Status]
           ,[Owner]
           ,[CreatedBy]
           ,[CreatedDate]
           ,[UpdatedBy]
           ,[UpdatedDate]
           ,[VehicleNumber]
           ,[VehicleId])
		select b.GPSYUNYINGGS,0,b.GPSJZRQ,
	  '自动导入' as remark,1 as status,@companyId as owner,@user as createdby,getdate() as createddate,@user as updatedby,getdate() as updateddate,
			 a.VehicleNumber,a.Id
		from [VehicleInfo] a 
		inner join #ygtBase b
		on a.VehicleNumber = b.CHEPAIHM
		where Status=911 and Owner=@companyId


        -- at last update vehicleifo.status to 1 from 911
		-- 最后，把车辆信息的状态更新为1
        update vehicleInfo
        set status= 1 
        where status = 911 and owner = @companyId
end

end try
begin catch --回滚事务
	if @@trancount>0 
    begin 
        set @outMsg = ERROR_MESSAGE() 
        rollback tran 
    end
end catch
-- 提交事务
if @@trancount>0
begin
    set @outMsg='成功'
	commit tran
end";
                // A null argument is sent as DBNull so the parameter is still supplied to the
                // batch. @pCompanyId and @pUser feed the variables set at the top of the script.
                System.Data.SqlClient.SqlParameter pCompanyId = new System.Data.SqlClient.SqlParameter("pCompanyId", (object)companyId ?? DBNull.Value);
                System.Data.SqlClient.SqlParameter pUser = new System.Data.SqlClient.SqlParameter("pUser", (object)userId ?? DBNull.Value);
                // The batch never declares @outMsg itself, so its SET statements write straight
                // into this output parameter. The size of 100 caps how much error text it can
                // carry.
                System.Data.SqlClient.SqlParameter pOutMsg = new System.Data.SqlClient.SqlParameter();
                pOutMsg.ParameterName = "outMsg"; // Careful... use the same name as in the query
                pOutMsg.SqlDbType = System.Data.SqlDbType.NVarChar;
                pOutMsg.Size = 100; // I suggest always specify the size when you pass string parameters
                pOutMsg.Direction = System.Data.ParameterDirection.Output;
                // When nothing is new, the batch inserts no rows but still commits and sets 成功. A
                // failure inside the try block is caught in SQL, rolled back and reported only
                // through outMsg. Errors outside the batch's try, such as a failed connection,
                // surface here as exceptions.
                db.Database.ExecuteSqlCommand(sproc, pOutMsg, pCompanyId, pUser);
                // Only the exact 成功 set just before the commit counts as success. The error text
                // from the catch block, or a value that was never set, maps to 失败, so the SQL
                // message is not passed on to the caller.
                if (Convert.ToString(pOutMsg.Value) == "成功")
                    return "成功";
                else
                    return "失败";
        }

        /// <param name="companyId"></param>
        public IList<Sys_CompanyMapping> GetSys_CompanyMapping(string companyId)
        {
            // A null or empty id returns every active (Status 1) mapping rather than none. The
            // vehicle lookups take the first entry of that list, so their owner falls back to that
            // mapping's TPCompanyId.
            if (string.IsNullOrEmpty(companyId))
                return db.Sys_CompanyMapping.Where(sc => sc.Status == 1).ToList();
            // Otherwise returns only the active mappings for that TMS company. An unknown id gives
            // an empty list, never null.
            return (from sc in db.Sys_CompanyMapping
                    where sc.CompanyId == companyId && sc.Status == 1
                    select sc).ToList();
        }
    }
}
