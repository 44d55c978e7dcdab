/*
 * Records vehicle fee income and builds income, spending and business reports, all through the
 * Entities context held in db. SaveVehicleIncomeFee writes a batch of income rows inside one
 * TransactionScope, then adds receipt, prestore, arrears and per-item business records and updates
 * the newest matching license, insurance or vehicle row. CancelVehicleIncomeReocrd writes a status
 * to one income row and to its linked arrears and prestore rows. Reports run raw SQL through
 * ExecuteSql or inline adapters, with text parameters from TextParameter, and AddToTalToBusiness
 * or AddToTalToFinance appends a total row. Most public methods catch exceptions, log them and
 * return null, zero or a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Utility;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// Each instance owns its own context and helper managers, so entities loaded by one call stay
    /// tracked for later calls on the same instance.
    /// </summary>
    public class VehicleIncomeManage
    {
        /// <summary>
        /// One logger per declaring type; the query methods use Error level both for failures and,
        /// in the save path, for tracing the values written.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by every method here: SaveChanges, LINQ queries and the connection string used by
        /// the raw ADO.NET queries all come from this one context.
        /// </summary>
        Entities db = new Entities();

        /// <summary>
        /// The three management helpers are only read by GetBusinessMonth, which takes one yearly
        /// list from each of them.
        /// </summary>
        private CheckVehManagement _CheckVehManagement = new CheckVehManagement();
        private OperationsManagement _OperationsManagement = new OperationsManagement();
        private InsuranceMagement _InsuranceMagement = new InsuranceMagement();

        #region 执行修改的方法

        /// <summary>
        /// jsonList is a JSON array of Veh_IncomeFee rows from one payment; preList is a JSON array
        /// of Veh_LeftFee or an empty string. Returns a fixed success string, a fixed no-parameter
        /// string, or the exception message; callers must compare the text, because failures are
        /// not thrown.
        /// </summary>
        public String SaveVehicleIncomeFee(String jsonList, String preList)
        {
            try
            {
                // A null result ends the call with the no-parameter message. An empty array passes
                // this check, leaves model null, and the ReceiptNumber read below throws; the
                // general catch turns that into the returned message.
                var vehIncomeList = JsonUtils.DeserializeJsonToList<Veh_IncomeFee>(jsonList);
                if (vehIncomeList == null)
                {
                    return "无参数";
                }

                // The first row stands for the whole batch: its Owner, CreatedBy, VehicleId,
                // VehicleNumber and Id feed the prestore row, the income log and the receipt
                // record.
                var model = vehIncomeList.FirstOrDefault();

                // Every SaveChanges below runs inside this ambient transaction, so any exception
                // before scope.Complete leaves the scope undisposed-uncommitted and rolls back all
                // inserts and updates made through db.
                using (var scope = new System.Transactions.TransactionScope())
                {
                    // ReceiptNumber must be all digits within long range; a blank or non-numeric
                    // value throws FormatException here and the batch is not saved.
                    var currentNumber = long.Parse(model.ReceiptNumber); //本次票号
                    var rManage = new ReceiptNumberManage();
                    // The largest receipt number already recorded for this owner with BillType 1,
                    // which is the same bill type the receipt record at the end of this method
                    // uses.
                    var maxNumber =
                        rManage.GetMaxNumberByType(new ReceiptNumber() { Owner = model.Owner, BillType = 1 }); //最大票号
                    // When the stored maximum is larger, every row gets it padded to eight digits;
                    // for example a submitted "00000120" against a maximum of 125 becomes
                    // "00000125" on all rows. An equal or smaller maximum leaves each row's
                    // submitted number untouched.
                    if (maxNumber > currentNumber)
                    {
                        var rNumber = maxNumber.ToString().PadLeft(8, '0');
                        foreach (var inModel in vehIncomeList)
                        {
                            inModel.ReceiptNumber = rNumber;
                        }
                    }

                    // The income rows are saved first because the later records copy vif.Id or
                    // model.Id into their link columns, so those values must be known before the
                    // linked rows are built.
                    db.Veh_IncomeFee.AddRange(vehIncomeList); //批量插入

                    db.SaveChanges();


                    // Only an exactly empty string skips the prestore step. The new row takes
                    // PreStoreAmounts, LeftAmounts and Remark from the first preList element and
                    // RealAmounts as the sum over all income rows; rows paying 100 and 50 give
                    // 150. An empty preList array makes First throw and the whole batch roll back.
                    if (preList != "")
                    {
                        var vehPreList = JsonUtils.DeserializeJsonToList<Veh_LeftFee>(preList);
                        var lef = new Veh_LeftFee()
                        {
                            CreatedBy = model.CreatedBy,
                            CreatedDate = DateTime.Now,
                            Id = 0,
                            PreStoreAmounts = vehPreList.First().PreStoreAmounts,
                            RealAmounts = vehIncomeList.Sum(r => r.RealAmounts),
                            LeftAmounts = vehPreList.First().LeftAmounts,
                            PaymentDate = DateTime.Now,
                            Owner = model.Owner,
                            Remark = vehPreList.First().Remark,
                            Status = 1,
                            UpdatedBy = model.UpdatedBy,
                            UpdatedDate = model.UpdatedDate,
                            VehicleId = model.VehicleId,
                            VehicleIncomeId = model.Id
                        };
                        // The prestore row links to the first income row only, which is why
                        // cancelling that row also finds it while cancelling another row of the
                        // batch does not.
                        db.Veh_LeftFee.Add(lef);//新增预存上限
                        db.SaveChanges();
                    }


                    //添加欠费信息
                    foreach (var vif in vehIncomeList)
                    {
                        // An arrears record is made only for rows with a positive ArrearsAmounts;
                        // it reuses the row's receipt number, after any override above, as its
                        // ArrearsNumber and starts with PaymentArrears 0.
                        if (vif.ArrearsAmounts > 0)
                        {
                            var vArrears = new Veh_Arrears
                            {
                                ArrearsAmounts = vif.ArrearsAmounts,
                                ArrearsNumber = vif.ReceiptNumber,
                                BUUser = vif.BUUser,
                                CreatedBy = vif.CreatedBy,
                                CreatedDate = DateTime.Now,
                                EndDate = vif.EndDate,
                                Id = 0,
                                IncomeState = vif.IncomeState,
                                ItemCode = vif.ItemCode,
                                ItemName = vif.ItemName,
                                Owner = vif.Owner,
                                PaymentArrears = 0,
                                PaymentDate = vif.PaymentDate,
                                RealAmounts = vif.RealAmounts,
                                ReceiptNumber = vif.ReceiptNumber,
                                Remark = vif.Remark,
                                ShouldAmounts = vif.ShouldAmounts,
                                StartDate = vif.StartDate,
                                Status = 1,
                                UpdatedBy = vif.UpdatedBy,
                                UpdatedDate = vif.UpdatedDate,
                                VehicleId = vif.VehicleId,
                                VehicleIncomeId = vif.Id,
                                VehicleNumber = vif.VehicleNumber,
                                VehicleOwnerAddress = vif.VehicleOwnerAddress,
                                VehicleOwnerMobile1 = vif.VehicleOwnerMobile1,
                                VehicleOwnerMobile2 = vif.VehicleOwnerMobile2,
                                VehicleOwnerName = vif.VehicleOwnerName
                            };
                            db.Veh_Arrears.Add(vArrears);
                        }
                    }
                    // One save covers all arrears rows added by the loop; when none were added
                    // this call writes nothing.
                    db.SaveChanges(); //保存记录

                    // The income log's Status is not set here; only the TFI, BI and VST branches
                    // below set it to 1, and the log is inserted after the loop only in that case.
                    // Several insurance rows in one batch fill different columns of this one log,
                    // and IncomeId ends up as the last such row's Id.
                    var incomeLog = new Veh_IPrefessional()
                    {

                        Owner = model.Owner,
                        Remark = "收入更新业务",
                        CreatedBy = model.CreatedBy,
                        CreatedDate = DateTime.Now,
                        UpdatedBy = model.UpdatedBy,
                        UpdatedDate = DateTime.Now,
                        Veh_IWorkDate = DateTime.Now,
                        VehicleId = model.VehicleId,
                        Veh_VehicleNumber = model.VehicleNumber

                    };
                    // Each row goes to the first branch whose ItemCode or ItemName matches; a row
                    // matching neither still keeps its income and arrears records but gets no
                    // business record or sync.
                    foreach (var vif in vehIncomeList)
                    {
                        if (vif.ItemCode == "03" || vif.ItemName == "审验费")
                        {
                            #region 保存业务记录

                            // The check record stores the row's StartDate as the old date and
                            // EndDate as the new date, with Veh_DLid left at 0.
                            var checkLog = new Veh_CheckPrefessional()
                            {
                                CreatedBy = vif.CreatedBy,
                                CreatedDate = DateTime.Now,
                                IncomeId = vif.Id,
                                Owner = vif.Owner,
                                Remark = "收入更新业务",
                                Status = 1,
                                UpdatedBy = vif.UpdatedBy,
                                UpdatedDate = vif.UpdatedDate,
                                VehicleId = vif.VehicleId,
                                Veh_DLid = 0,
                                Veh_DLNewDate = vif.EndDate,
                                Veh_DLOldDate = vif.StartDate,
                                Veh_DLWorkDate = DateTime.Now,
                                Veh_VehicleName = vif.VehicleOwnerName,
                                Veh_VehicleNumber = vif.VehicleNumber
                            };

                            // Saved at once, before the driving license is looked up, so the check
                            // record is written even when the vehicle has no license row.
                            db.Veh_CheckPrefessional.Add(checkLog);
                            db.SaveChanges();

                            //update dirving
                            #region async driving license
                            var driving = db.Veh_DrivingLicense.Where(d => d.VehicleId == vif.VehicleId && d.Status == 1)
                                .OrderByDescending(d => d.UpdatedDate).FirstOrDefault();
                            // The license's validity is replaced by the row's EndDate, and a
                            // sentence with payment date, end date and business user is set as the
                            // remark or appended to the existing one.
                            if (driving != null)
                            {
                                driving.ValidityDate = vif.EndDate;
                                driving.UpdatedBy = vif.UpdatedBy;
                                driving.UpdatedDate = vif.UpdatedDate;
                                if (string.IsNullOrEmpty(driving.Remark))
                                {
                                    driving.Remark = string.Format("{0}办理了审车业务，办理有效期至{1}，业务员：{2}。", vif.PaymentDate, vif.EndDate,vif.BUUser);
                                }
                                else
                                {
                                    driving.Remark += string.Format("{0}办理了审车业务，办理有效期至{1}，业务员：{2}。", vif.PaymentDate, vif.EndDate,vif.BUUser);
                                }
                                // The license is already tracked from the query above; marking it
                                // Modified makes SaveChanges write every column of the row, not
                                // only the ones changed here.
                                db.Veh_DrivingLicense.Attach(driving);
                                db.Entry(driving).State = System.Data.Entity.EntityState.Modified;
                                db.SaveChanges(); //保存行驶证
                            }
                            #endregion
                            #endregion
                        }
                        else if (vif.ItemCode == "05" || vif.ItemName == "营运证")
                        {
                            #region 保存业务记录

                            // The newest active operating license for the vehicle, if any; its
                            // number, issuing organisation, online date and operation number are
                            // copied into the new business record, with empty strings when there
                            // is none.
                            var operat = db.Veh_OperatLicense.Where(o => o.VehicleId == vif.VehicleId && o.Status == 1)
                                .OrderByDescending(o => o.UpdatedDate).FirstOrDefault();
                            var vopModel = new Veh_OperationProfessional()
                            {
                                BusiLicenseNo = operat == null ? "" : operat.BusiLicenseNo,

                                CreatedBy = vif.CreatedBy,
                                CreatedDate = DateTime.Now,
                                id = 0,
                                IncomeId = vif.Id,
                                IssueOrg = operat == null ? "" : operat.IssueOrg,
                                OnlineDate =  operat == null ? (DateTime?)null:
                                    (operat.OnLineDate == null ? (DateTime?)null : 
                                    (operat.OnLineDate.Value.Year <= 1840 ? (DateTime?)null : operat.OnLineDate.Value)),
                                OperationNumber =  operat == null ? "" : operat.OperatNumber,
                                Owner = vif.Owner,
                                ProcessNum = "",
                                Remark = "输入更新营运",
                                Status = 1,
                                UpdatedBy = vif.UpdatedBy,
                                UpdatedDate = vif.UpdatedDate,
                                VaildDateEnd = vif.EndDate,
                                VaildDateStart = vif.StartDate,
                                VehicleId = vif.VehicleId,
                                Veh_OLWorkDate = DateTime.Now,
                                Veh_VehicleNumber = vif.VehicleNumber
                            };
                            // Each field of the record is written to the log at Error level before
                            // the insert.
                            log.Error(string.Format("vopModel.BusiLicenseNo :{0}", vopModel.BusiLicenseNo));
                            log.Error(string.Format("vopModel.CreatedBy :{0}", vopModel.CreatedBy));
                            log.Error(string.Format("vopModel.CreatedDate :{0}", vopModel.CreatedDate));
                            log.Error(string.Format("vopModel.id :{0}", vopModel.id));
                            log.Error(string.Format("vopModel.IncomeId :{0}", vopModel.IncomeId));
                            log.Error(string.Format("vopModel.IssueOrg :{0}", vopModel.IssueOrg));
                            log.Error(string.Format("vopModel.OnlineDate :{0}", vopModel.OnlineDate));
                            log.Error(string.Format("vopModel.OperationNumber :{0}", vopModel.OperationNumber));
                            log.Error(string.Format("vopModel.Owner :{0}", vopModel.Owner));
                            log.Error(string.Format("vopModel.ProcessNum :{0}", vopModel.ProcessNum));
                            log.Error(string.Format("vopModel.Remark :{0}", vopModel.Remark));
                            log.Error(string.Format("vopModel.Status :{0}", vopModel.Status));
                            log.Error(string.Format("vopModel.UpdatedBy :{0}", vopModel.UpdatedBy));
                            log.Error(string.Format("vopModel.UpdatedDate :{0}", vopModel.UpdatedDate));
                            log.Error(string.Format("vopModel.VaildDateEnd :{0}", vopModel.VaildDateEnd));
                            log.Error(string.Format("vopModel.VaildDateStart :{0}", vopModel.VaildDateStart));
                            log.Error(string.Format("vopModel.VehicleId :{0}", vopModel.VehicleId));
                            log.Error(string.Format("vopModel.Veh_OLWorkDate :{0}", vopModel.Veh_OLWorkDate));
                            log.Error(string.Format("vopModel.Veh_VehicleNumber :{0}", vopModel.Veh_VehicleNumber));

                            // The business record is saved before the license update, so it exists
                            // even when no license row was found.
                            db.Veh_OperationProfessional.Add(vopModel);
                            db.SaveChanges();

                            // The license gets the row's start and end dates as its new validity
                            // range and the same kind of appended remark as the driving license
                            // branch.
                            if (operat != null)
                            {
                                operat.VaildDateStart = vif.StartDate;
                                operat.VaildDateEnd = vif.EndDate;
                                operat.UpdatedBy = vif.UpdatedBy;
                                operat.UpdatedDate = vif.UpdatedDate;
                                if (string.IsNullOrEmpty(operat.Remark))
                                {
                                    operat.Remark = string.Format("{0}办理了营运证业务，办理有效期至{1}，业务员：{2}。", vif.PaymentDate, vif.EndDate,vif.BUUser);
                                }
                                else
                                {
                                    operat.Remark += string.Format("{0}办理了营运证业务，办理有效期至{1}，业务员：{2}。", vif.PaymentDate, vif.EndDate,vif.BUUser);
                                }
                                // Marked Modified like the driving license above, then its new
                                // values are logged as one pipe-separated line before the save.
                                db.Veh_OperatLicense.Attach(operat);
                                db.Entry(operat).State = System.Data.Entity.EntityState.Modified;
                                var logString = string.Format("{0}|{1}|{2}|{3}|{4}", operat.VaildDateStart, operat.VaildDateEnd, operat.UpdatedBy, operat.UpdatedDate, operat.Remark);
                                log.Error(logString);
                                db.SaveChanges(); //保存营运证
                            }
                            #endregion
                        }
                        else if (vif.ItemCode == "06" || vif.ItemName == "交强险")
                        {
                            #region 保存记录
                            // TFI dates, price and IncomeId go to the shared income log; setting
                            // Status to 1 is what makes the log get inserted after the loop.
                            incomeLog.TFIEndDate = vif.EndDate;

                            incomeLog.TFIPrice = vif.RealAmounts;
                            incomeLog.TFIStartDate = vif.StartDate;
                            incomeLog.Status = 1;
                            incomeLog.IncomeId = vif.Id;
                            #endregion

                            //update insurance of jq
                            #region async insurance
                            var ins = db.Veh_Insurance.Where(jq => jq.VehicleId == vif.VehicleId && jq.Status == 1)
                                .OrderByDescending(jq => jq.UpdatedDate).FirstOrDefault();
                            // No Attach is needed here: the row came from this context's query, so
                            // SaveChanges detects the changed properties by itself.
                            if (ins != null)
                            {
                                ins.TFIEndDate = vif.EndDate;
                                ins.TFIStartDate = vif.StartDate;
                                ins.TFIPrice = vif.RealAmounts;
                                ins.UpdatedDate = DateTime.Now;
                                ins.UpdatedBy = vif.UpdatedBy;
                                db.SaveChanges(); //保存交强险
                            }
                            #endregion
                        }
                        else if (vif.ItemCode == "01" || vif.ItemName == "服务费")
                        {
                            #region

                            // VehicleInfo.Id is cast to long? so it compares with the row's
                            // VehicleId; the newest matching vehicle gets the row's EndDate as
                            // ServiceDate and RealAmounts as ServiceFee.
                            var vim = db.VehicleInfo.Where(v=>(long?)v.Id == vif.VehicleId).OrderByDescending(v => v.UpdatedDate).FirstOrDefault();
                            if (vim != null)
                            {
                                vim.ServiceDate = vif.EndDate; 
                                vim.ServiceFee = vif.RealAmounts;
                                db.SaveChanges(); //保存服务费
                            }

                            //实现gps服务费记录修改
                            var gpsServices = new veh_ServiceFeeProfessional()
                            {
                                createdBy = vif.CreatedBy,
                                createdDate = vif.CreatedDate,
                                incomeId = vif.Id,
                                owner = vif.Owner,
                                paymentDate = vif.PaymentDate,
                                remark = vif.Remark,
                                serviceDate = vif.EndDate,
                                serviceFee = vif.RealAmounts,
                                status = 1,
                                updatedBy = vif.UpdatedBy,
                                updatedDate = vif.UpdatedDate,
                                vehicelId = vif.VehicleId
                            };
                            db.veh_ServiceFeeProfessional.Add(gpsServices);
                            db.SaveChanges(); //保存服务费修改记录

                            #endregion
                        }
                        else if (vif.ItemCode == "02" || vif.ItemName == "商业险")
                        {
                            #region log
                            // BI fields go to the shared income log, which also marks it for
                            // insertion.
                            incomeLog.BIEndDate = vif.EndDate;
                            incomeLog.BIPrice = vif.RealAmounts;
                            incomeLog.BIStartDate = vif.StartDate;
                            incomeLog.Status = 1;
                            incomeLog.IncomeId = vif.Id;
                            #endregion

                            //update insurance of sy
                            #region async insurance
                            var bus = db.Veh_Insurance.Where(sy => sy.VehicleId == vif.VehicleId && sy.Status == 1)
                                .OrderByDescending(sy => sy.UpdatedDate).FirstOrDefault();
                            if (bus != null)
                            {
                                bus.BIStartDate = vif.StartDate;
                                bus.BIEndDate = vif.EndDate;
                                bus.BIPrice = vif.RealAmounts;
                                bus.UpdatedBy = vif.UpdatedBy;
                                bus.UpdatedDate = DateTime.Now;
                                db.SaveChanges(); //保存商业险
                            }
                            #endregion
                        }
                        else if (vif.ItemCode == "04" || vif.ItemName == "车船")
                        {
                            #region log

                            // VST fields go to the shared income log, which also marks it for
                            // insertion.
                            incomeLog.VSTTaxPrice = vif.RealAmounts;
                            incomeLog.VSTStartDate = vif.StartDate;
                            incomeLog.VSTEndDate = vif.EndDate;
                            incomeLog.Status = 1;
                            incomeLog.IncomeId = vif.Id;
                            #endregion
                            //update insurance of cc
                            #region async insurance
                            var cc = db.Veh_Insurance.Where(c => c.VehicleId == vif.VehicleId&&c.Status==1)
                                .OrderByDescending(c => c.UpdatedDate).FirstOrDefault();
                            if (cc != null)
                            {
                                cc.VSTStartDate = vif.StartDate;
                                cc.VSTEndDate = vif.EndDate;
                                cc.VSTaxPrice = vif.RealAmounts;
                                cc.UpdatedBy =  vif.UpdatedBy;
                                cc.UpdatedDate = DateTime.Now;
                                db.SaveChanges(); //保存车船税
                            }
                            #endregion
                        }
                    }

                    // Inserted once, after all rows, so it holds the combined TFI, BI and VST
                    // values of the batch.
                    if (incomeLog.Status == 1)
                    {
                        db.Veh_IPrefessional.Add(incomeLog);
                        db.SaveChanges();
                    }


                    //执行票号
                    var receipt = new ReceiptNumber()
                    {
                        BillType = 1, //收据票号
                        CreatedBy = model.CreatedBy,
                        CreatedDate = DateTime.Now,
                        Id = 0,
                        Number = maxNumber > currentNumber ? maxNumber : currentNumber,
                        Owner = model.Owner,
                        Remark = "编号",
                        Status = 1,
                        UpdatedBy = model.UpdatedBy,
                        UpdatedDate = model.UpdatedDate,
                    };
                    db.ReceiptNumber.Add(receipt);
                    db.SaveChanges(); //执行票号

                    // The only commit point; any return or exception before it discards everything
                    // written since the scope opened.
                    scope.Complete();
                }

                return "成功";
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
            {
                //捕获数据错误
                var validationResults = dbEx.EntityValidationErrors;
                if (validationResults != null)
                {
                    var firstResult = validationResults.FirstOrDefault();
                    var firstError = firstResult.ValidationErrors.FirstOrDefault();
                    log.Error(firstError.ErrorMessage);
                }
                log.Error("保存车辆收入信息出错，错误信息：", dbEx);
                return dbEx.Message;
            }
            catch (Exception ex)
            {
                // Only the inner exception is passed to the log, while the caller receives the
                // outer exception's message.
                log.Error("保存车辆收入信息出错，错误信息：", ex.InnerException);
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes isCancel as the Status of one income row and of every arrears and prestore row
        /// whose VehicleIncomeId equals Id, stamping buuser and the current time. Each of the three
        /// groups is saved by its own SaveChanges, with no shared transaction.
        /// </summary>
        public string CancelVehicleIncomeReocrd(int isCancel, long Id, string buuser)
        {
            // The local copy is what the query lambdas below capture.
            var Id_ = Id;
            try
            {
                //处理明细
                var model = db.Veh_IncomeFee.Find(Id_);
                // An unknown Id returns the not-found message without touching any other table.
                if (model != null)
                {
                    model.Status = isCancel;
                    model.UpdatedBy = buuser;
                    model.UpdatedDate = DateTime.Now;
                    db.Veh_IncomeFee.Attach(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();

                    //处理欠费
                    var arrears = db.Veh_Arrears.Where(va => va.VehicleIncomeId == Id_);
                    // Count runs one query and the foreach runs another; the loaded rows are
                    // tracked by db, and the Modified state makes the single save after the loop
                    // update them all.
                    if (arrears != null && arrears.Count() > 0)
                    {
                        foreach (var veh in arrears)
                        {
                            veh.Status = isCancel;
                            veh.UpdatedBy = buuser;
                            veh.UpdatedDate = DateTime.Now;
                            db.Veh_Arrears.Attach(veh);
                            db.Entry(veh).State = System.Data.Entity.EntityState.Modified;
                        }
                        db.SaveChanges();
                    }

                    //处理预存款
                    var left = db.Veh_LeftFee.Where(vl => vl.VehicleIncomeId == Id_);
                    if (left != null && left.Count() > 0)
                    {
                        foreach (var veh in left)
                        {
                            veh.Status = isCancel;
                            veh.UpdatedBy = buuser;
                            veh.UpdatedDate = DateTime.Now;
                            db.Veh_LeftFee.Attach(veh);
                            db.Entry(veh).State = System.Data.Entity.EntityState.Modified;
                        }
                        db.SaveChanges();
                    }
                }
                else
                {
                    return "记录不存在";
                }

                return "成功";
            }
            catch (Exception ex)
            {
                log.Error("作废车辆收入信息出错，错误信息：", ex);
                return ex.Message;
            }
        }

        #endregion

        #region 查询方法

        /// <summary>
        /// Runs a parameterised SQL filter over income rows of one owner and adds the business
        /// user's name as buuserShow. Fields of model are reused as filters: StartDate and EndDate
        /// bound the fee period, PaymentDate and UpdatedDate bound the payment date, each as an
        /// inclusive start and exclusive end. Returns null for a null model or any error.
        /// </summary>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeList(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                // An empty vehicle number matches all. Otherwise a row matches by its own number
                // text when its vehicleId is 0, or when its vehicle's current number or any old or
                // new number in an active transfer contains the text. ItemCode '0', BUUser '0', an
                // empty owner name and an empty receipt number each disable their filter.
                string sql = @"
select *,
(select UserName from Sys_User where UserId=Veh_IncomeFee.BUUser) as buuserShow 
from Veh_IncomeFee
where [Owner]=@owner   -- 车队条件
and (''=@vehicleNumber or 
vehicleNumber like '%'+@vehicleNumber+'%' and vehicleId=0 or 
VehicleId in (select Id from vehicleInfo where vehicleNumber like '%'+@vehicleNumber+'%' and [Owner]=@owner and [Status]=1) or
vehicleId in (select vehId from Veh_Transfer where (vehiclenumber like '%'+@vehicleNumber+'%' or NewVehicleNumber like '%'+@vehicleNumber+'%') and [Owner]=@owner and [Status]=1)
) --车牌号 
and (@ownerName='' or @ownerName=vehicleOwnerName or VehicleId in (select Id from VehicleInfo where Name like '%'+@ownerName+'%' and [Owner]=@owner and [Status]=1))        --车主姓名
and (@itemCode='0' or ItemCode=@itemCode)  --收入列表
and (@buUser='0' or charindex(','+BUUser+',' , (','+@buUser+','),0)>0)  --业务员
and (@receiptNumber='' or ReceiptNumber=@receiptNumber)  --收据票号
and (startDate>=@startDate and EndDate<@endDate)--业务开始结束时间
and PaymentDate>=@paymentDateStart and PaymentDate<@paymentDateEnd    --办理开始结束时间
and (@status='0' or [Status]=@status-899)   --作废标记
";
                // Every value, including dates, is passed as text from TextParameter, so SQL
                // Server converts the date strings back when comparing them.
                var VehicleIncomeFee = db.Database.SqlQuery<Veh_IncomeFee>(sql,
                    TextParameter("@owner", model.Owner),
                    TextParameter("@vehicleNumber", model.VehicleNumber),
                    TextParameter("@ownerName", model.VehicleOwnerName),
                    TextParameter("@itemCode", model.ItemCode),
                    TextParameter("@buUser", model.BUUser),
                    TextParameter("@receiptNumber", model.ReceiptNumber),
                    TextParameter("@startDate", model.StartDate),
                    TextParameter("@endDate", model.EndDate),
                    TextParameter("@paymentDateStart", model.PaymentDate),
                    TextParameter("@paymentDateEnd", model.UpdatedDate),
                    TextParameter("@status", model.Status));
                // ToList runs the query inside the try, so database errors here are caught and
                // logged.
                return VehicleIncomeFee.ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入明细信息出错，错误信息：", ex);
                return null;
            }
        }


        /// <summary>
        /// Rows of one owner with Status 1 whose vehicle number contains the given text. The query
        /// is returned unexecuted, so it runs only when the caller enumerates it, outside this try.
        /// </summary>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeByVehicleNumber(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                var VehicleIncomeFee = db.Veh_IncomeFee.Where(
                    m =>
                        m.VehicleNumber.Contains(model.VehicleNumber) && m.Owner == model.Owner && m.Status == 1);
                return VehicleIncomeFee;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns, for each ItemCode, a copy of the row with the highest Id among active rows with
        /// exactly this vehicle number and owner; for item rows with Ids 5 and 9, the copy of 9 is
        /// returned. A null StartDate throws and yields null, and an empty match also yields null
        /// rather than an empty list.
        /// </summary>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeLastYearByVehicleNumber(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                IEnumerable<Veh_IncomeFee> vifList;
                if (model.StartDate.Value.Year == 1900)
                {
                    vifList = db.Veh_IncomeFee.Where(
                            m => m.VehicleNumber == model.VehicleNumber && m.Owner == model.Owner && m.Status == 1)
                        .ToList();
                }
                else
                {
                    vifList = db.Veh_IncomeFee.Where(
                            m => m.VehicleNumber == model.VehicleNumber && m.Owner == model.Owner && m.Status == 1)
                        .ToList();
                }
                if (vifList == null || vifList.Count() == 0)
                {
                    return null;
                }

                // Ordering by Id descending before grouping makes g.First the newest row of each
                // group; all fields are copied into a new object, so the returned rows are not
                // tracked by db.
                var veh = from vif in vifList.OrderByDescending(v => v.Id)
                          group vif by vif.ItemCode
                              into g
                              select new Veh_IncomeFee()
                              {
                                  Id = g.First().Id,
                                  VehicleId = g.First().VehicleId,
                                  VehicleNumber = g.First().VehicleNumber,
                                  VehicleOwnerName = g.First().VehicleOwnerName,
                                  VehicleOwnerMobile1 = g.First().VehicleOwnerMobile1,
                                  VehicleOwnerMobile2 = g.First().VehicleOwnerMobile2,
                                  VehicleOwnerAddress = g.First().VehicleOwnerAddress,
                                  ItemCode = g.First().ItemCode,
                                  ItemName = g.First().ItemName,
                                  StartDate = g.First().StartDate,
                                  EndDate = g.First().EndDate,
                                  PaymentDate = g.First().PaymentDate,
                                  ShouldAmounts = g.First().ShouldAmounts,
                                  RealAmounts = g.First().RealAmounts,
                                  ArrearsAmounts = g.First().ArrearsAmounts,
                                  IncomeState = g.First().IncomeState,
                                  BUUser = g.First().BUUser,
                                  ReceiptNumber = g.First().ReceiptNumber,
                                  Remark = g.First().Remark,
                                  Status = g.First().Status,
                                  Owner = g.First().Owner,
                                  CreatedBy = g.First().CreatedBy,
                                  CreatedDate = g.First().CreatedDate,
                                  UpdatedBy = g.First().UpdatedBy,
                                  UpdatedDate = g.First().UpdatedDate
                              };

                return veh.ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Active income rows of one vehicle, newest payment first, returned as an unexecuted query
        /// that runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeHisDataByVehicleId(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                IEnumerable<Veh_IncomeFee> vif = db.Veh_IncomeFee.Where(m => m.VehicleId == model.VehicleId && m.Status == 1).OrderByDescending(m => m.PaymentDate);

                return vif;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }


        /// <summary>
        /// Returns the newest active prestore row for the vehicle and owner, copied with
        /// PreStoreAmounts and RealAmounts zeroed so only LeftAmounts carries the balance. Null is
        /// returned for a null model, no match or an error.
        /// </summary>
        public Veh_LeftFee GetVehicleLeftFeeByVehicleNumber(Veh_LeftFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                var vim = db.Veh_LeftFee.Where(m => m.VehicleId == model.VehicleId && m.Owner == model.Owner && m.Status == 1).ToList();
                if (vim == null || vim.Count() == 0)
                {
                    return null;
                }

                // The filter fixes one VehicleId, so grouping yields one group and the result is
                // the row with the highest Id.
                var veh = from v in vim.OrderByDescending(v => v.Id)
                          group v by v.VehicleId
                              into g
                              select new Veh_LeftFee()
                              {
                                  Id = g.First().Id,
                                  VehicleId = g.First().VehicleId,
                                  PreStoreAmounts = 0m,
                                  RealAmounts =  0m,
                                  LeftAmounts = g.First().LeftAmounts,
                                  PaymentDate = g.First().PaymentDate,
                                  Remark = g.First().Remark,
                                  Status = g.First().Status,
                                  Owner = g.First().Owner,
                                  CreatedBy = g.First().CreatedBy,
                                  CreatedDate = g.First().CreatedDate,
                                  UpdatedBy = g.First().UpdatedBy,
                                  UpdatedDate = g.First().UpdatedDate
                              };

                return veh.FirstOrDefault();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Builds per-vehicle income and spending totals for one owner over PaymentDate from
        /// StartDate inclusive to EndDate exclusive. Both dates must be set; a null one throws
        /// inside the try and the method returns null.
        /// </summary>
        public DataTable GetVehicleBalanceSheet(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                // The first half covers rows with vehicleId 0, matched by number text and reported
                // with vehicleId 0; the second covers registered vehicles, taking number, name and
                // phone from VehicleInfo. Full joins keep vehicles with only income or only
                // spending, filling the other side with 0. The spending total comes back under the
                // column name ArrearsAmounts.
                string sql = @"

select -- row_number() over(order by isnull(a.vehicleId,b.vehicleId)) as Id,
0 as vehicleId,
isnull(a.vehicleNumber,b.vehicleNumber) as vehicleNumber,
isnull(a.vehicleOwnerName,b.[VehicleOwnerName]) as [VehicleOwnerName],
isnull(a.[VehicleOwnerMobile1],b.[VehicleOwnerMobile1]) as [VehicleOwnerMobile1],
isnull(a.RealAmounts,0) as RealAmounts,
isnull(b.[SpendingAmounts],0) as [ArrearsAmounts]
from 
(
	select 0 as vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1]	,sum(RealAmounts) as RealAmounts
	from [dbo].[Veh_IncomeFee]
	where [owner]=@owner and [status]=1 and vehicleId=0
	and paymentDate>=@startDate and paymentDate<@endDate
	group by vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1]
) a
full join 
(
	select 0 as vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
	from [dbo].[Veh_SpendingFee]
	where [owner]=@owner and [status]=1 and vehicleId=0
	and paymentDate>=@startDate and paymentDate<@endDate
	group by vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1]
) b
on a.vehiclenumber=b.vehiclenumber
union
select  --row_number() over(order by isnull(a.vehicleId,b.vehicleId)) as Id,
isnull(a.vehicleId,b.vehicleId) as vehicleId,
isnull(a.vehicleNumber,b.vehicleNumber) as vehicleNumber,
isnull(a.vehicleOwnerName,b.[VehicleOwnerName]) as [VehicleOwnerName],
isnull(a.[VehicleOwnerMobile1],b.[VehicleOwnerMobile1]) as [VehicleOwnerMobile1],
isnull(a.RealAmounts,0) as RealAmounts,
isnull(b.[SpendingAmounts],0) as [ArrearsAmounts]
from 
(
	select vehicleId,vi.vehicleNumber,vi.Name as [VehicleOwnerName],vi.Phone as [VehicleOwnerMobile1]	,sum(RealAmounts) as RealAmounts
	from [dbo].[Veh_IncomeFee] a
	inner join VehicleInfo vi 
	on a.vehicleId = vi.Id
	where a.[owner]=@owner and a.[status]=1 /*and vi.status=1*/
	and a.vehicleId>0 
	and paymentDate>=@startDate and paymentDate<@endDate
	group by vehicleId,vi.vehicleNumber,vi.name,vi.phone--[VehicleOwnerName],[VehicleOwnerMobile1]
) a
full join 
(
	select vehicleId,vi.vehicleNumber,vi.Name as [VehicleOwnerName],vi.Phone as [VehicleOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
	from [dbo].[Veh_SpendingFee] a
	inner join VehicleInfo vi
	on a.VehicleId = vi.Id
	where a.[owner]=@owner and a.[status]=1 /*and vi.status=1*/
	and a.vehicleId>0 
	and paymentDate>=@startDate and paymentDate<@endDate
	group by vehicleId,vi.vehicleNumber,vi.name,vi.phone
) b
on (a.vehicleId = b.vehicleId )

";
                // The dates are sent as typed SqlParameters rather than text, while the owner
                // still goes through TextParameter.
                var startDate = model.StartDate.Value;
                var endDate = model.EndDate.Value;

                SqlConnection myConn = new SqlConnection();
                myConn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConn;
                myCmd.CommandText = sql;
                myCmd.Parameters.Add(TextParameter("@owner", model.Owner));
                myCmd.Parameters.Add(new SqlParameter("@startDate", startDate));
                myCmd.Parameters.Add(new SqlParameter("@endDate", endDate));

                SqlDataAdapter da = new SqlDataAdapter(myCmd);

                DataTable dt = new DataTable();
                // Fill opens the closed connection for the query and closes it again afterwards.
                da.Fill(dt);

                return dt;

            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Balance of a vehicle: LeftAmounts of its newest active prestore row by Id. Vehicle id 0,
        /// no row, a null LeftAmounts and any error each return 0.
        /// </summary>
        public decimal GetLeftFeeByVehicleId(long vehicleId)
        {
            try
            {
                if (vehicleId == 0)
                {
                    return 0m;
                }

                var vl = db.Veh_LeftFee.Where(v => v.VehicleId == vehicleId && v.Status == 1).OrderByDescending(v => v.Id).FirstOrDefault();
                if (vl == null)
                {
                    return 0m;
                }

                if (vl.LeftAmounts != null)
                {
                    return vl.LeftAmounts.Value;
                }
                else
                {
                    return 0m;
                }

            }
            catch (Exception ex)
            {
                log.Error("查询车辆余额信息出错，错误信息：", ex);
                return 0m;
            }
        }



        #endregion

        #region app接口方法

        /// <summary>
        /// One year of PaymentDate, taken from StartDate, as three rows (income, arrears, spending)
        /// with twelve month columns each, plus a total row.
        /// </summary>
        public DataTable GetIncomeSpendArrearsByYearAndMonth(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                // UNION takes its column names from the first select, so all three rows use
                // RealAmounts1 to RealAmounts12. A year with no rows still yields three rows, with
                // null sums.
                string sql = @"
select '收入' as ctype,
sum(case when month(PaymentDate)=1 then realAmounts else 0 end) as RealAmounts1,
sum(case when month(PaymentDate)=2 then realAmounts else 0 end) as RealAmounts2,
sum(case when month(PaymentDate)=3 then realAmounts else 0 end) as RealAmounts3,
sum(case when month(PaymentDate)=4 then realAmounts else 0 end) as RealAmounts4,
sum(case when month(PaymentDate)=5 then realAmounts else 0 end) as RealAmounts5,
sum(case when month(PaymentDate)=6 then realAmounts else 0 end) as RealAmounts6,
sum(case when month(PaymentDate)=7 then realAmounts else 0 end) as RealAmounts7,
sum(case when month(PaymentDate)=8 then realAmounts else 0 end) as RealAmounts8,
sum(case when month(PaymentDate)=9 then realAmounts else 0 end) as RealAmounts9,
sum(case when month(PaymentDate)=10 then realAmounts else 0 end) as RealAmounts10,
sum(case when month(PaymentDate)=11 then realAmounts else 0 end) as RealAmounts11,
sum(case when month(PaymentDate)=12 then realAmounts else 0 end) as RealAmounts12
from Veh_IncomeFee a
where year(PaymentDate)=@year
and [Status]=1
and [Owner]=@owner
union
select '欠款' as ctype,
sum(case when month(PaymentDate)=1 then ArrearsAmounts else 0 end) as ArrearsAmounts1,
sum(case when month(PaymentDate)=2 then ArrearsAmounts else 0 end) as ArrearsAmounts2,
sum(case when month(PaymentDate)=3 then ArrearsAmounts else 0 end) as ArrearsAmounts3,
sum(case when month(PaymentDate)=4 then ArrearsAmounts else 0 end) as ArrearsAmounts4,
sum(case when month(PaymentDate)=5 then ArrearsAmounts else 0 end) as ArrearsAmounts5,
sum(case when month(PaymentDate)=6 then ArrearsAmounts else 0 end) as ArrearsAmounts6,
sum(case when month(PaymentDate)=7 then ArrearsAmounts else 0 end) as ArrearsAmounts7,
sum(case when month(PaymentDate)=8 then ArrearsAmounts else 0 end) as ArrearsAmounts8,
sum(case when month(PaymentDate)=9 then ArrearsAmounts else 0 end) as ArrearsAmounts9,
sum(case when month(PaymentDate)=10 then ArrearsAmounts else 0 end) as ArrearsAmounts10,
sum(case when month(PaymentDate)=11 then ArrearsAmounts else 0 end) as ArrearsAmounts11,
sum(case when month(PaymentDate)=12 then ArrearsAmounts else 0 end) as ArrearsAmounts12
from Veh_IncomeFee a
where year(PaymentDate)=@year
and [Status]=1
and [Owner]=@owner
union
select '支出' as ctype,
sum(case when month(PaymentDate)=1 then SpendingAmounts else 0 end) as SpendingAmounts1,
sum(case when month(PaymentDate)=2 then SpendingAmounts else 0 end) as SpendingAmounts2,
sum(case when month(PaymentDate)=3 then SpendingAmounts else 0 end) as SpendingAmounts3,
sum(case when month(PaymentDate)=4 then SpendingAmounts else 0 end) as SpendingAmounts4,
sum(case when month(PaymentDate)=5 then SpendingAmounts else 0 end) as SpendingAmounts5,
sum(case when month(PaymentDate)=6 then SpendingAmounts else 0 end) as SpendingAmounts6,
sum(case when month(PaymentDate)=7 then SpendingAmounts else 0 end) as SpendingAmounts7,
sum(case when month(PaymentDate)=8 then SpendingAmounts else 0 end) as SpendingAmounts8,
sum(case when month(PaymentDate)=9 then SpendingAmounts else 0 end) as SpendingAmounts9,
sum(case when month(PaymentDate)=10 then SpendingAmounts else 0 end) as SpendingAmounts10,
sum(case when month(PaymentDate)=11 then SpendingAmounts else 0 end) as SpendingAmounts11,
sum(case when month(PaymentDate)=12 then SpendingAmounts else 0 end) as SpendingAmounts12
from Veh_SpendingFee a
where year(PaymentDate)=@year
and [Status]=1
and [Owner]=@owner 
";

                // The appended total row sums each month column over all three rows, income,
                // arrears and spending alike.
                return AddToTalToBusiness(ExecuteSql(sql, new SqlParameter("@year", model.StartDate.Value.Year), TextParameter("@owner", model.Owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入统计信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Total RealAmounts per payment year for every year up to and including the year of
        /// StartDate, one row per year found; no total row is added.
        /// </summary>
        public DataTable GetIncomeSpendArrearsByYear(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }


                string sql =
                    @"select year(paymentdate) as year,sum(realAmounts) as Total 
                from Veh_IncomeFee a where year(PaymentDate)<=@year 
                and [Status]=1 and [Owner]=@owner group by year(paymentdate)";

                return ExecuteSql(sql, new SqlParameter("@year", model.StartDate.Value.Year), TextParameter("@owner", model.Owner));

            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入统计信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Each income item's share of one year's income, in percent, listed from the dictionary
        /// items of this owner or of no owner.
        /// </summary>
        public DataTable GetItemIncomeRateByYear(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }

                // @all is declared without precision and scale, so SQL Server keeps it as
                // decimal(18,0) and the year total is rounded to a whole number. A null or zero
                // total gives every item a rate of 0.
                string sql = @"
declare @all decimal
set @all = (select sum(RealAmounts) from Veh_IncomeFee
where year(paymentDate)=@year
and [Owner]=@owner
and [Status]=1
)
select a.*,isnull(b.IncomeRate,0) as IncomeRate
from
(
	select @year as [Year],ItemCode,ItemName
	from Sys_Dictionary
	where DictCode='VehicleIncomeType'
	and ([Owner]=@owner or [Owner] is null)
	and [Status]=1 and DictType='1'
) a
left outer join
(
	select ItemCode,ItemName,
		case when isnull(@all,0)=0 then 0 else 
	sum(RealAmounts)*100/@all end as IncomeRate
	from Veh_IncomeFee
	where year(paymentDate)=@year
	and [Owner]=@owner
	and [Status]=1
	group by ItemCode,ItemName
) b
on a.ItemName = b.ItemName
where IncomeRate>0.1
";
                return ExecuteSql(sql, new SqlParameter("@year", model.StartDate.Value.Year), TextParameter("@owner", model.Owner));

            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入占比信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Lists one month's income rows (Ftype "0") or spending rows (Ftype "1") for one item name
        /// and owner, with Chinese column aliases, plus a total row. Any other Ftype leaves the
        /// command text empty, which makes Fill throw and the method return null.
        /// </summary>
        public DataTable GetFinacneListByMonth(string Owner,string fList, string Ftype, string month, string year)
        {
            try
            {
                string sql = "";
                if (Ftype == "0")
                {//收入
                    sql = @"select VehicleNumber as '车牌号',VehicleOwnerName as '车辆所属者',
VehicleOwnerMobile1 as '车主手机',VehicleOwnerAddress '车辆所属者地址',ItemName as '费用项目',
ShouldAmounts as '应收金额',RealAmounts as '实收金额',ArrearsAmounts as '欠款金额',
StartDate as '费用开始',EndDate as '费用结束',PaymentDate as '交费日期' from Veh_IncomeFee 
where ItemName=@itemName and Owner=@owner and Status=1 and month(PaymentDate)=@month and year(PaymentDate)=@year";
                }
                else if (Ftype == "1")
                {
                    sql = @"select VehicleNumber as '车牌号',VehicleOwnerName as '车辆所属者',
VehicleOwnerMobile1 as '车主手机',VehicleOwnerAddress '车辆所属者地址',ItemName as '费用项目',
SpendingAmounts as '支出金额',StartDate as '费用开始',EndDate as '费用结束',
PaymentDate as '交费日期' from Veh_SpendingFee where ItemName=@itemName and Owner=@owner 
and Status=1 and month(PaymentDate)=@month and year(PaymentDate)=@year";
                }

                // Month and year are sent as text and compared with MONTH and YEAR of PaymentDate
                // by SQL Server's conversion.
                return AddToTalToFinance(ExecuteSql(sql, TextParameter("@itemName", fList), TextParameter("@owner", Owner),
                    TextParameter("@month", month), TextParameter("@year", year)));

            }
            catch (Exception ex)
            {
                log.Error("查询本月业务财务费用明细信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// One month's income, spending and arrears per business type, with BusType, Income, Pay
        /// and Debts columns and a total row.
        /// </summary>
        public DataTable GetBusinessIncomeByMonth(string year, string month, string owner)
        {
            try
            {
                // Nine item names are kept as they are and every other name is grouped as '其它'.
                // The dictionary list keeps those nine names plus a dictionary item literally
                // named '其它'. Totals that are null, zero or negative are reported as 0.
                string sql = @"
select a.ItemName as 'BusType',
isnull((case when b.收入<=0 then 0 else b.收入 end),0) as 'Income',
isnull((case when b.支出<=0 then 0 else b.支出 end),0) as 'Pay',
isnull((case when b.欠款<=0 then 0 else b.欠款 end),0) as 'Debts'
from
(
	select ItemName 
	from Sys_Dictionary
	where (DictCode='VehicleIncomeType' or DictCode='VehicleOutlayType')	
    and itemName in (case when ItemName in ('北斗服务费','车船','二保','服务费','交强险',
    '商业险','审验费','违章','营运证') then ItemName else '其它' end)
	and [Status]=1 and DictType='1'
	group by ItemName
) a
left outer join
(
	select isnull(I.ItemName,s.ItemName) as ItemName,
	    I.RealAmounts  '收入',
	    s.SpendingAmounts  '支出',
	    I.ArrearsAmounts  '欠款'		
	from 
    (
        select  case when ItemName in ('北斗服务费','车船','二保','服务费','交强险','商业险','审验费','违章','营运证') then ItemName else '其它' end as ItemName,
                sum(RealAmounts) as RealAmounts,sum(ArrearsAmounts) as ArrearsAmounts
        from Veh_IncomeFee
        where Owner=@owner and Status=1 and Month(PaymentDate)=@month
        and YEAR(PaymentDate)=@year
        group by case when ItemName in ('北斗服务费','车船','二保','服务费','交强险','商业险','审验费','违章','营运证') then ItemName else '其它' end
    ) I
	Full join --查询支出
	(
        select case when ItemName in ('北斗服务费','车船','二保','服务费','交强险','商业险','审验费','违章','营运证') then ItemName else '其它' end as ItemName,
        sum(SpendingAmounts) as SpendingAmounts 
        from Veh_SpendingFee
	    where Owner=@owner and Status=1 and Month(PaymentDate)=@month
        and YEAR(PaymentDate)=@year 
        group by case when ItemName in ('北斗服务费','车船','二保','服务费','交强险','商业险','审验费','违章','营运证') then ItemName else '其它' end 
    ) s 
    on I.ItemName = s.ItemName		  
) b
on a.ItemName = b.ItemName ";

                // Any SQL error is caught here and null is returned, so the wrappers below still
                // report success with null data.
                return AddToTalToBusiness(ExecuteSql(sql, TextParameter("@year", year), TextParameter("@month", month), TextParameter("@owner", owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询业务月度统计信息出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Year and month come from StartDate; there is no try here, so a null StartDate throws to
        /// the caller.
        /// </summary>
        public DataTable GetBusinessByMonth(Veh_IncomeFee model)
        {
            if (model == null)
            {
                return null;
            }
            return GetBusinessIncomeByMonth(Convert.ToString(model.StartDate.Value.Year), Convert.ToString(model.StartDate.Value.Month), model.Owner);
        }

        /// <summary>
        /// Wraps the monthly business table for the app: code "0" with the table, or "-1" with the
        /// exception message.
        /// </summary>
        public apiListDataTableModel GetBusinessByMonthforAndroid(string year, string month, string owner)
        {
            apiListDataTableModel alv = new apiListDataTableModel();
            try
            {

                var temp = GetBusinessIncomeByMonth(year,month,owner);
                alv.code = "0";
                alv.message = "查询本月业务收入汇总信息成功";
                alv.datas = temp;


            }
            catch (Exception ex)
            {
                log.Error("查询本月业务收入汇总信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }

        /// <summary>
        /// Adds one row from the entry for Month, 1 to 12, reading vehicle counts from contentC
        /// entries 0, 1 and 2 as All, Yes and No. A null or empty list adds nothing; a month
        /// outside the list throws to the caller.
        /// </summary>
        private void SetBusinessDataTable(DataTable dt, IList<CheckVeh> list, string buName, int Month)
        {
            if (list != null && list.Count > 0)
            {
                DataRow dr = dt.NewRow();
                dr["BusType"] = buName;
                dr["All"] = list[Month - 1].contentC[0].vehCount;
                dr["Yes"] = list[Month - 1].contentC[1].vehCount;
                dr["No"] = list[Month - 1].contentC[2].vehCount;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Builds rows for the three business kinds for one month of a year, then a total row.
        /// </summary>
        private DataTable GetBusinessMonth(string year,string month, string owner)
        {
            try
            {
                DataTable list = new DataTable();
                list.Columns.Add("BusType");
                list.Columns.Add("All");
                list.Columns.Add("Yes");
                list.Columns.Add("No");

                //审验info
                IList<CheckVeh> checkVehList = _CheckVehManagement.getFullCheckVeh(year, owner);
                SetBusinessDataTable(list, checkVehList, "审车", Convert.ToInt32(month));

                //营运info
                IList<CheckVeh> opList = _OperationsManagement.getFullOperation(year, owner);
                SetBusinessDataTable(list, opList, "营运证", Convert.ToInt32(month));

                //保险info
                IList<CheckVeh> inList = _InsuranceMagement.getFullInsurance(year, owner);
                SetBusinessDataTable(list, inList, "保险", Convert.ToInt32(month));

                // A total row is added only when at least one kind produced a row; it sums the
                // All, Yes and No columns of every row above it.
                if (list != null && list.Rows.Count > 0)
                {
                    DataRow dr = list.NewRow();
                    dr[0] = "合计";
                    double allTotal = 0;
                    double yesTotal = 0;
                    double noTotal = 0;
                    for (int i = 0; i < list.Rows.Count; i++)
                    {
                        allTotal += Convert.ToDouble(list.Rows[i][1]);
                        yesTotal += Convert.ToDouble(list.Rows[i][2]);
                        noTotal += Convert.ToDouble(list.Rows[i][3]);
                    }
                    dr[1] = allTotal;
                    dr[2] = yesTotal;
                    dr[3] = noTotal;
                    list.Rows.Add(dr);
                }

                return list;


            }
            catch (Exception ex)
            {
                log.Error("查询基础业务月度汇总出错，错误信息：", ex);
                return null;
            }
        }

        //根据sql执行DataTable并返回得到的DataTable
        private DataTable ExecuteSql(string sql, params SqlParameter[] parameters)
        {
            SqlConnection myConn = new SqlConnection();
            myConn.ConnectionString = db.Database.Connection.ConnectionString;
            SqlCommand myCmd = new SqlCommand();
            myCmd.Connection = myConn;
            myCmd.CommandText = sql;
            myCmd.Parameters.AddRange(parameters);

            SqlDataAdapter da = new SqlDataAdapter(myCmd);

            DataTable dt = new DataTable();
            da.Fill(dt);

            return dt;
        }

        //以文本形式传入参数，空值按空字符串处理
        private static SqlParameter TextParameter(string name, object value)
        {
            return new SqlParameter(name, Convert.ToString(value) ?? "");
        }

        //计算表格汇总
        private DataTable AddToTalToBusiness(DataTable table)
        {
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    Object[] obj = new Object[table.Columns.Count];
                    obj[0] = "合计";
                    for (int i = 1; i < table.Columns.Count; i++)
                    {
                        obj[i] = table.Compute("sum([" + table.Columns[i].ColumnName + "])", "");
                    }
                    table.Rows.Add(obj);
                }
            }
            return table;
        }

        /// <summary>
        /// Only columns whose name contains 金额 are summed; the other cells of the total row stay
        /// empty. The first column of both finance queries is the plate number, so the label stays
        /// in place.
        /// </summary>
        private DataTable AddToTalToFinance(DataTable table)
        {
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    Object[] obj = new Object[table.Columns.Count];
                    obj[0] = "合计";
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        if (table.Columns[i].ColumnName.Contains("金额"))
                        {
                            obj[i] = table.Compute("sum([" + table.Columns[i].ColumnName + "])", "");
                        }
                    }
                    table.Rows.Add(obj);
                }
            }
            return table;
        }

        /// <summary>
        /// Public entry for the same table GetBusinessMonth builds.
        /// </summary>
        public DataTable GetBusinessAggregatedMonth(string year, string month, string owner)
        {
            return GetBusinessMonth(year, month, owner);
        }

        /// <summary>
        /// GetBusinessMonth already catches its own errors and returns null, so this wrapper mostly
        /// reports code "0", with null data on failure.
        /// </summary>
        public apiListDataTableModel GetBusinessAggregatedMonthforAndroid(string year, string month, string owner)
        {
            apiListDataTableModel alv = new apiListDataTableModel();
            try
            {

                var temp = GetBusinessMonth(year, month, owner);
                alv.code = "0";
                alv.message = "查询月业务成功";
                alv.datas = temp;
            }
            catch (Exception ex)
            {
                log.Error("查询基础业务月度汇总出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }


       

        #region 分页数据
        /// <summary>
        /// Pages are 1-based, and PageIndex 0 returns the same table instance. With 25 rows and a
        /// page size of 10, page 3 copies rows 20 to 24, and page 4 returns an empty table with the
        /// same columns.
        /// </summary>
        public static DataTable SplitDataTable(DataTable dt, int PageIndex, int PageSize)
        {
            if (PageIndex == 0)
                return dt;//0页代表每页几条数据,现在为数据全部输出

            DataTable newdt = dt.Clone();

            int rowbegin = (PageIndex - 1) * PageSize;
            int rowend = PageIndex * PageSize;

            if (rowbegin >= dt.Rows.Count)
                return newdt;//源数据记录数小于等于要显示的记录，直接返回DataTable

            if (rowend > dt.Rows.Count)
                rowend = dt.Rows.Count;
            for (int i = rowbegin; i <= rowend - 1; i++)
            {
                DataRow newdr = newdt.NewRow();
                DataRow dr = dt.Rows[i];
                foreach (DataColumn column in dt.Columns)
                {
                    newdr[column.ColumnName] = dr[column.ColumnName];
                }
                newdt.Rows.Add(newdr);
            }
            return newdt;


        }
        #endregion
        #endregion

        //首页查询

        //新车过户统计
        public DataTable GetNewVehAndTransfer(string year,string month,string owner)
        {
            try
            {
                string sql = @"select '新车挂牌' as BusType,ISNULL(nv.num,0) as '已办' from
(select COUNT(*) num from Veh_NewVeh where Owner = @owner 
and YEAR(UpdatedDate)=@year and MONTH(UpdatedDate)=@month) nv
union
select '过户记录' as BusType,ISNULL(ts.num,0) as '已办' from 
(select COUNT(*) num from Veh_Transfer where Owner = @owner
and YEAR(UpdatedDate)=@year and MONTH(UpdatedDate)=@month) ts";

                return AddToTalToBusiness(ExecuteSql(sql, TextParameter("@year", year), TextParameter("@month", month), TextParameter("@owner", owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询新车挂牌过户出错，错误信息：", ex);
                return null;
            }
        }

        /// <summary>
        /// Current month's income, spending and arrears per item for one owner, using the server's
        /// clock for year and month, with a total row when data exists.
        /// </summary>
        public apiListDataTableModel GetIntegratedServiceMoney(string companyId)
        {
            // The format uses only {1} and {2}, so year and month are written into the SQL as
            // numbers, while companyId goes in as the @companyId parameter.
            object[] obj = new object[] { companyId, DateTime.Now.Year, DateTime.Now.Month };
            
                apiListDataTableModel alv = new apiListDataTableModel();

            try
            {
                // Each side names its items with a dictionary lookup, which must return at most
                // one row per ItemCode or SQL Server raises an error. Rows with no dictionary name
                // are left out of the listing but still count in the total, which gets sortorder
                // 99999999 so it sorts last.
                string sql = string.Format(@"
select case when a.fname is null then b.fname else a.fname end as FListName,
	isnull(ssje,0) as incomefee,isnull(payfee,0) as payfee,isnull(qkje,0) as billfee,
    case when a.fList is null then b.fList else a.fList end as sortorder 
into #base
from
(
    select (select ItemName from Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleIncomeType') as fName,
		    sum(ShouldAmounts) as syje,sum(RealAmounts) as ssje,sum(ArrearsAmounts) as qkje,
			row_number() over(order by ItemCode) as fList
    from Veh_IncomeFee a -- select * from Veh_IncomeFee
    where a.[Status]=1
    and (a.[Owner]=@companyId)  
    and year(a.PaymentDate)={1} and month(a.PaymentDate)={2}
    group by ItemCode
) a
full join
(
    select (select ItemName from Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleOutlayType') as fName,sum(SpendingAmounts) as payfee,
			row_number() over(order by ItemCode) as fList
    from [dbo].[Veh_SpendingFee] a
    where  a.[Status]=1
    and (a.[Owner]=@companyId)
    and year(a.PaymentDate)={1} and month(a.PaymentDate)={2}
    group by ItemCode
) b
on a.fname = b.fname
order by sortorder

if exists(select * from #base)
begin
    select * from #base where FListName is not null
    union
    select '合计' as fname, 
    sum(incomefee) as incomefee, 
    sum(payfee) as payfee, 
    sum(billfee) as billfee,99999999 as sortorder
    from #base 
    order by sortorder
end
else
begin
    select * from #base
end
", obj);


                SqlConnection myConn = new SqlConnection();
                myConn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConn;
                myCmd.CommandText = sql;
                myCmd.Parameters.Add(TextParameter("@companyId", companyId));

                SqlDataAdapter da = new SqlDataAdapter(myCmd);

                DataTable dt = new DataTable();
                da.Fill(dt);
                alv.code = "0";
                alv.message = "查询月收入成功";
                alv.datas = dt;
    }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
   }

        //查询现在当日收入
        public apiListJObjectModel GetCurDayIncom(string companyId, int pageNum, int pageSize)
        {
            apiListJObjectModel alv = new apiListJObjectModel();

            try
            {
                // The date test compares yyyy-mm-dd text of PaymentDate with the database server's
                // current date; the owner's name comes from VehicleInfo matched on number and
                // owner.
                string sql = @"
select VehicleNumber,CheZhuName,Price,CONVERT(varchar(10), GETDATE(), 120) as IncomDate 
from
( 
    select a.VehicleNumber as VehicleNumber,b.Name as CheZhuName,CONVERT(FLOAT,SUM(RealAmounts)) as Price 
	from Veh_IncomeFee a 
    left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber  and a.[Owner]=b.[Owner]
    where a.[Owner] = @companyId and  a.[status]=1 and isnull(a.VehicleNumber,'')<>''
    and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23)
    group by a.VehicleNumber,b.Name 
) t 
order by VehicleNumber 
";

                SqlConnection myConn = new SqlConnection();
                myConn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConn;
                myCmd.CommandText = sql;
                myCmd.Parameters.Add(TextParameter("@companyId", companyId));

                SqlDataAdapter da = new SqlDataAdapter(myCmd);

                DataTable dt = new DataTable();
                da.Fill(dt);
                alv.code = "0";
                alv.message = "查询当日收入成功";
                if (dt != null)
                {
                    int counter = dt.Rows.Count;

                    DataTable outTable = dt.Clone();
                    // When every row fits on one page the whole table is returned whatever pageNum
                    // is; a page past the end yields no rows.
                    if (counter <= pageSize)
                    {
                        outTable = dt;
                    }
                    else
                    {
                        int rowbegin = (pageNum - 1) * pageSize;
                        int rowend = pageSize * pageNum;

                        if (rowend > counter)
                           rowend = counter;

                        for (int i = rowbegin; i <= rowend - 1; i++)
                        {
                            outTable.ImportRow(dt.Rows[i]);
                        }
                    }
                    
                    JObject inJo = new JObject();
                     inJo.Add("PageNum", pageNum);
                     inJo.Add("PageSize", pageSize);
                     inJo.Add("TotalCount", counter);
                     // Integer division plus one: 25 rows with page size 10 give 3.
                     inJo.Add("TotalPage", counter/pageSize+1);
                    JArray ja = new JArray();
                     foreach (DataRow dr in outTable.Rows)
                     {
                         JObject jo = new JObject();
                         jo.Add("VehicleNumber", Convert.ToString(dr["VehicleNumber"]));
                         jo.Add("CheZhuName", Convert.ToString(dr["CheZhuName"]));
                         jo.Add("Price", Convert.ToString(dr["Price"]));
                         jo.Add("IncomDate", Convert.ToString(dr["IncomDate"]));
                         ja.Add(jo);
                     }
                    inJo.Add("PageData", ja);
                    alv.datas = inJo;
                }
                else
                {
                    alv.datas = null;
                }

            }
            catch (Exception ex)
            {
                log.Error("查询当日收入信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }

        //查询现在当日收入明细
        public apiListDataTableModel GetCurDayIncomDetails(string companyId, string vehicleNumber)
        {
            apiListDataTableModel alv = new apiListDataTableModel();
            try
            {
                // Rows are numbered by ItemCode into bh, and the total gets bh 9999999 so the
                // final order puts it last; ISNULL makes a day with no rows return a single total
                // row of zeros.
                string sql = @"
select (select ItemName from [dbo].Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleIncomeType') as Name,
ShouldAmounts YSJE,
RealAmounts SSJE,
ArrearsAmounts QKJE,
row_number() over(order by a.ItemCode) as bh
into #ls
from Veh_IncomeFee a 
left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber and a.[Owner]=b.[Owner]
where a.[Owner] =@companyId and a.[Status]=1 and isnull(a.VehicleNumber,'')<>''
and a.VehicleNumber=@vehicleNumber
and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23)
order by Name

select Name,YSJE,SSJE,QKJE
from (
select * from #ls union 
select '合计' as name,isnull(sum(ysje),0),isnull(sum(ssje),0),isnull(sum(qkje),0),9999999 from #ls
) b
order by bh

";


                SqlConnection myConn = new SqlConnection();
                myConn.ConnectionString = db.Database.Connection.ConnectionString;
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConn;
                myCmd.CommandText = sql;
                myCmd.Parameters.Add(TextParameter("@companyId", companyId));
                myCmd.Parameters.Add(TextParameter("@vehicleNumber", vehicleNumber));

                SqlDataAdapter da = new SqlDataAdapter(myCmd);

                DataTable dt = new DataTable();
                da.Fill(dt);

                alv.code = "0";
                alv.message = "查询当日收入明细成功";
                alv.datas = dt;
            }
            catch (Exception ex)
            {
                log.Error("查询当日收入明细信息出错，错误信息：", ex);
                alv.code = "-1";
                alv.message = ex.Message;
                alv.datas = null;
            }
            return alv;
        }
    }
}
