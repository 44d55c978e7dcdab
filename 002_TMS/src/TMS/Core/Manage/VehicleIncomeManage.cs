/*
 * Records vehicle income for a fleet owner, cancels it again, and builds reports over income,
 * spending, arrears and prepaid balances. SaveVehicleIncomeFee turns a JSON list into income rows.
 * Inside one TransactionScope it adds the prepaid, arrears, per-item service and license updates,
 * a transaction record and a receipt-number row, all keyed to the new income Ids.
 * CancelVehicleIncomeReocrd later finds those linked rows by the same Ids and overwrites their
 * status. Read methods either query the shared Entities context with LINQ or run raw SQL through
 * ExecuteSql, with positional @p0… string parameters from ToParameters. Several of them append a
 * totals row through AddToTalToBusiness or AddToTalToFinance, and most turn failures into a logged
 * null, zero or message result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using System.Data;
using System.Data.SqlClient;
using TMS.Core.Model;
using System.Transactions;
using System.Web;
using Newtonsoft.Json.Linq;
using TMS.Core.Utility;

namespace TMS.Core.Manage
{
    /// <summary>
    /// 车辆收入管理类
    /// </summary>
    public class VehicleIncomeManage
    {
        #region 私有变量
        /// <summary>
        /// One context per manager instance, shared by every method. Entities loaded or added in
        /// one call stay tracked by it for later calls on the same instance, and
        /// SaveVehicleIncomeFee makes many SaveChanges calls through it inside one transaction
        /// scope.
        /// </summary>
        private Entities db = new Entities();
        /// <summary>
        /// A single static logger named after the declaring type, shared by all instances; every
        /// catch block below writes to it before turning the error into a return value.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 车辆收入信息保存

        /// <summary>
        /// 保存车辆收入信息
        /// </summary>
        /// <param name="jsonList"></param>
        /// <returns></returns>
        public string SaveVehicleIncomeFee(string jsonList,string preList)
        {
            // The string result is the outcome: "成功" on success, "无参数" when the list cannot be
            // read, otherwise the message of whatever exception was thrown. That includes an
            // exception from parsing the receipt number or from any of the database saves.
            try
            {
                // jsonList is an array of Veh_IncomeFee rows that are saved together under one
                // receipt. The first row alone supplies the owner, receipt number, vehicle and
                // user fields for the prepaid row, the transaction record and the receipt-number
                // row written later.
                var model = JsonUtils.DeserializeJsonToList<Veh_IncomeFee>(jsonList);
                // Only a null result from deserialization is rejected here. An empty array passes,
                // leaves firstModel null and makes the receipt parse below throw, which the catch
                // turns into the exception message.
                if (model == null)
                {
                    return "无参数";
                }
                // Every SaveChanges below runs inside this scope. They become permanent only if
                // scope.Complete() is reached; an exception before that disposes the scope
                // uncompleted and rolls all of them back.
                using (var scope = new TransactionScope())
                {
                    var firstModel = model.FirstOrDefault();

                    // The receipt number must be all digits. A value such as "00000120" parses to
                    // 120, while a non-numeric value throws FormatException and the whole save is
                    // abandoned.
                    long curreceiptnumber = long.Parse(firstModel.ReceiptNumber);
                    //从收入中取最大的数
                    ReceiptNumberManage rnm = new ReceiptNumberManage();
                    // Asks ReceiptNumberManage for the largest number recorded for this owner
                    // under bill type 1. That is the same owner and bill type this method writes
                    // in its last step, so each save feeds the next save's comparison.
                    var maxRn = rnm.GetMaxNumberByType(new ReceiptNumber() { Owner = firstModel.Owner, BillType = 1 });
                    // When another save has already used a higher number, every submitted row
                    // takes that number instead of its own. Example: submitted 120 and stored
                    // maximum 125 gives "00000125" on all rows. If the stored maximum is 120 or
                    // less, the submitted number is kept.
                    if (maxRn > curreceiptnumber)
                    {
                        // Left-pads to eight digits, so 125 becomes "00000125"; a number already
                        // eight or more digits long is left as it is.
                        string receiptvalue = maxRn.ToString().PadLeft(8,'0');
                        foreach (var item in model)
                        {
                            item.ReceiptNumber = receiptvalue;
                        }
                    }
                    // The income rows are saved first because every dependent row built below
                    // copies Id from them, and those Ids come from the database on this save.
                    db.Veh_IncomeFee.AddRange(model);
                    db.SaveChanges();
                    //处理上期预存
                    if(preList != "")
                    {
                        // preList is a JSON list of Veh_LeftFee. Only its first element is read,
                        // for the prepaid amount, the remaining amount and the remark. A single
                        // new prepaid row is written no matter how many income rows were
                        // submitted.
                        var leftlist = JsonUtils.DeserializeJsonToList<Veh_LeftFee>(preList);
                        Veh_LeftFee leftfee = new Veh_LeftFee();
                        leftfee.CreatedBy = firstModel.CreatedBy;
                        leftfee.CreatedDate = DateTime.Now;
                        leftfee.Id = 0;
                        leftfee.PreStoreAmounts = leftlist.First().PreStoreAmounts;
                        // The amount paid is the total over all submitted rows, not the first
                        // row's amount. Example: rows paying 100 and 50 give 150.
                        leftfee.RealAmounts = model.Sum(r=>r.RealAmounts);
                        leftfee.LeftAmounts = leftlist.First().LeftAmounts;
                        leftfee.PaymentDate = DateTime.Now;
                        leftfee.Owner = firstModel.Owner;
                        leftfee.Remark = leftlist.First().Remark;
                        leftfee.Status = 1;
                        leftfee.UpdatedBy = firstModel.UpdatedBy;
                        leftfee.UpdatedDate = firstModel.UpdatedDate;
                        leftfee.VehicleId = firstModel.VehicleId;
                        // The prepaid row is tied to the first income row's Id only. Cancelling
                        // looks prepaid rows up by VehicleIncomeId, so it reaches this row only
                        // when that first income row is the one cancelled.
                        leftfee.VehicleIncomeId = firstModel.Id;
                        db.Veh_LeftFee.Add(leftfee);
                        db.SaveChanges();
                    }
                    //保存欠款数据
                    foreach (var s in model)
                    {
                        // Only rows with a positive arrears amount get a Veh_Arrears copy. A null
                        // amount makes the comparison false, so such a row is skipped as well.
                        if (s.ArrearsAmounts > 0 && s.ArrearsAmounts != null)
                        {
                            Veh_Arrears va = new Veh_Arrears();
                            va.ArrearsAmounts = s.ArrearsAmounts;
                            // The arrears number is the receipt number after any replacement at
                            // the padding step, so arrears and income stay under the same receipt.
                            va.ArrearsNumber = s.ReceiptNumber;
                            va.BUUser = s.BUUser;
                            va.CreatedBy = s.CreatedBy;
                            va.CreatedDate = DateTime.Now;
                            va.EndDate = s.EndDate;
                            va.Id = 0;
                            va.IncomeState = s.IncomeState;
                            va.ItemCode = s.ItemCode;
                            va.ItemName = s.ItemName;
                            va.Owner = s.Owner;
                            // Nothing has been paid off yet on a new arrears row, so the paid-off
                            // amount starts at zero.
                            va.PaymentArrears = 0;
                            va.PaymentDate = s.PaymentDate;
                            va.RealAmounts = s.RealAmounts;
                            va.ReceiptNumber = s.ReceiptNumber;
                            va.Remark = s.Remark;
                            va.ShouldAmounts = s.ShouldAmounts;
                            va.StartDate = s.StartDate;
                            va.Status = 1;
                            va.UpdatedBy = s.UpdatedBy;
                            va.UpdatedDate = s.UpdatedDate;
                            va.VehicleId = s.VehicleId;
                            // Each arrears row points at its own income row's Id, which is the
                            // link the cancel method uses to change its status.
                            va.VehicleIncomeId = s.Id;
                            va.VehicleNumber = s.VehicleNumber;
                            va.VehicleOwnerAddress = s.VehicleOwnerAddress;
                            va.VehicleOwnerMobile1 = s.VehicleOwnerMobile1;
                            va.VehicleOwnerMobile2 = s.VehicleOwnerMobile2;
                            va.VehicleOwnerName = s.VehicleOwnerName;
                            db.Veh_Arrears.Add(va);
                        }
                    }
                    // One save writes all arrears rows collected in the loop; when no row had
                    // arrears it saves nothing.
                    db.SaveChanges();
                    // The item code chooses the follow-up work for each row. "3" writes a check
                    // record and moves the driving license validity; "5" writes an operation
                    // record and moves the operating license dates. "6", "2" and "4" fill the
                    // shared Veh_IPrefessional object i. Any other code adds nothing further.
                    foreach (var v in model)
                    {
                        //处理专办记录专插入，更新专插入
                        // 车保、车船税与保险共用的专办记录字段
                        Veh_IPrefessional i = new Veh_IPrefessional()
                        {
                            Owner = v.Owner,
                            Remark = "收入更新业务",
                            CreatedBy = v.CreatedBy,
                            CreatedDate = DateTime.Now,
                            UpdatedBy = v.UpdatedBy,
                            UpdatedDate = DateTime.Now,
                            IncomeId = v.Id,
                            Veh_IWorkDate = DateTime.Now,
                            VehicleId = v.VehicleId,
                            Veh_VehicleNumber = v.VehicleNumber
                        };
                        //审车
                        if (v.ItemCode == "3")
                        {
                            // The check record keeps the old validity in Veh_DLOldDate (from
                            // StartDate) and the new one in Veh_DLNewDate (from EndDate), and
                            // stores the income Id that cancellation searches by.
                            Veh_CheckPrefessional c = new Veh_CheckPrefessional();
                            c.CreatedBy = v.CreatedBy;
                            c.CreatedDate = DateTime.Now;
                            c.IncomeId = v.Id;
                            c.Owner = v.Owner;
                            c.Remark = "收入更新业务";
                            c.Status = 1;
                            c.UpdatedBy = v.UpdatedBy;
                            c.UpdatedDate = v.UpdatedDate;
                            c.VehicleId = v.VehicleId;
                            c.Veh_DLid = 0;
                            c.Veh_DLNewDate = v.EndDate;
                            c.Veh_DLOldDate = v.StartDate;
                            c.Veh_DLWorkDate = DateTime.Now;
                            c.Veh_VehicleName = v.VehicleOwnerName;
                            c.Veh_VehicleNumber = v.VehicleNumber;
                            db.Veh_CheckPrefessional.Add(c);
                            // Saved on its own before the license update, so the record exists
                            // even when the vehicle has no active driving license row.
                            db.SaveChanges();

                            // Takes an active (Status 1) driving license row for the vehicle. No
                            // ordering is given, so if several are active, which one is updated is
                            // left to the database.
                            var dl = db.Veh_DrivingLicense.Where(d => d.VehicleId == v.VehicleId && d.Status == 1).FirstOrDefault();
                            if(dl != null)
                            {
                                // The license validity becomes the income row's end date. Example:
                                // an income row ending on a given day makes that day the new
                                // ValidityDate.
                                dl.ValidityDate = v.EndDate;
                                dl.UpdatedBy = v.UpdatedBy;
                                dl.UpdatedDate = v.UpdatedDate;
                                // The remark line holds the payment date, new validity date and
                                // handling user. It replaces an empty remark and is appended to an
                                // existing one, so repeated renewals build up a running history in
                                // one field.
                                if (string.IsNullOrEmpty(dl.Remark))
                                {
                                    dl.Remark = string.Format("{0}办理了审车业务，办理有效期至{1}，业务员：{2}。", v.PaymentDate, v.EndDate, v.BUUser);
                                }
                                else
                                {
                                    dl.Remark += string.Format("{0}办理了审车业务，办理有效期至{1}，业务员：{2}。", v.PaymentDate, v.EndDate, v.BUUser);
                                }
                                // Marking the entity Modified makes the save update all of its
                                // columns rather than only the changed ones.
                                db.Veh_DrivingLicense.Attach(dl);
                                db.Entry<Veh_DrivingLicense>(dl).State = System.Data.Entity.EntityState.Modified;
                                db.SaveChanges();
                            } 
                        }
                        //营运证
                        else if (v.ItemCode == "5")
                        {
                            // Reads the vehicle's active operating license before the record is
                            // built, because the record copies the license number, issuing body,
                            // operation number and online date from it. Without a license those
                            // become empty strings or null.
                            var ol = db.Veh_OperatLicense.Where(o => o.VehicleId == v.VehicleId && o.Status == 1).FirstOrDefault();
                            Veh_OperationProfessional op = new Veh_OperationProfessional();
                            op.BusiLicenseNo = ol == null ? "" : ol.BusiLicenseNo;
                            op.CreatedBy = v.CreatedBy;
                            op.CreatedDate = DateTime.Now;
                            op.id = 0;
                            op.IncomeId = v.Id;
                            op.IssueOrg = ol == null ? "" : ol.IssueOrg;
                            // The online date is stored as null either when there is no license or
                            // when the license date's text form equals the literal "0001-01-01
                            // 00:00:00". Any other value is copied across.
                            op.OnlineDate = ol == null ? null : ol.OnLineDate.ToString() == "0001-01-01 00:00:00" ? null : ol.OnLineDate;
                            op.OperationNumber = ol == null ? "" : ol.OperatNumber;
                            op.Owner = v.Owner;
                            op.ProcessNum = "";
                            op.Remark = "输入更新营运";
                            op.Status = 1;
                            op.UpdatedBy = v.UpdatedBy;
                            op.UpdatedDate = v.UpdatedDate;
                            op.VaildDateEnd = v.EndDate;
                            op.VaildDateStart = v.StartDate;
                            op.VehicleId = v.VehicleId;
                            op.Veh_OLWorkDate = DateTime.Now;
                            op.Veh_VehicleNumber = v.VehicleNumber;
                            db.Veh_OperationProfessional.Add(op);
                            db.SaveChanges();
                            // The operation record is written whether or not a license exists. The
                            // license itself, when present, takes the income row's start and end
                            // dates and gets the same kind of appended remark as the driving
                            // license.
                            if (ol != null)
                            {
                                ol.VaildDateStart = v.StartDate;
                                ol.VaildDateEnd = v.EndDate;
                                ol.UpdatedBy = v.UpdatedBy;
                                ol.UpdatedDate = v.UpdatedDate;
                                if (string.IsNullOrEmpty(ol.Remark))
                                {
                                    ol.Remark = string.Format("{0}办理了营运证业务，办理有效期至{1}，业务员：{2}。", v.PaymentDate, v.EndDate, v.BUUser);
                                }
                                else
                                {
                                    ol.Remark += string.Format("{0}办理了营运证业务，办理有效期至{1}，业务员：{2}。", v.PaymentDate, v.EndDate, v.BUUser);
                                }
                                db.Veh_OperatLicense.Attach(ol);
                                db.Entry<Veh_OperatLicense>(ol).State = System.Data.Entity.EntityState.Modified;
                                db.SaveChanges();
                            }
                            
                        }
                        else if (v.ItemCode == "6")//保险
                        {
                            // For insurance, the price is the amount due (ShouldAmounts), not the
                            // amount paid, and the start and end dates come from the income row.
                            // Status 1 marks the object to be saved after the branch.
                            i.Owner = v.Owner;
                            i.Remark = "收入更新业务";
                            i.Status = 1;
                            i.CreatedBy = v.CreatedBy;
                            i.CreatedDate = DateTime.Now;
                            i.UpdatedBy = v.UpdatedBy;
                            i.UpdatedDate = DateTime.Now;
                            i.TFIEndDate = v.EndDate;
                            i.TFIPrice = v.ShouldAmounts;
                            i.TFIStartDate = v.StartDate;
                            i.IncomeId = v.Id;
                            i.Veh_IWorkDate = DateTime.Now;
                            i.VehicleId = v.VehicleId;
                            i.Veh_VehicleNumber = v.VehicleNumber;
                        }
                        else if (v.ItemCode == "1" || v.ItemCode == "3" || v.ItemCode == "5") //客运，审车，营运
                        {

                        }
                        else
                        {
                            // Only "2" (vehicle insurance fields) and "4" (vehicle tax fields) set
                            // Status here. Any other code leaves Status unset, so the check after
                            // the branch adds nothing for it.
                            if (v.ItemCode == "2")//车保
                            {
                                i.BIEndDate = v.EndDate;
                                i.BIPrice = v.ShouldAmounts;
                                i.BIStartDate = v.StartDate;
                                i.Status = 1;
                            }
                            else if (v.ItemCode == "4")//车船税
                            {
                                i.VSTTaxPrice = v.ShouldAmounts;
                                i.VSTStartDate = v.StartDate;
                                i.VSTEndDate = v.EndDate;
                                i.Status = 1;
                            }
                        }

                        // The insurance ("6"), vehicle insurance ("2") and vehicle tax ("4")
                        // branches set Status to 1, so a Veh_IPrefessional row is added for those
                        // items only.
                        if (i.Status == 1)
                        {
                            // Saved per row, so one submission with both a "2" and a "4" row
                            // produces two separate Veh_IPrefessional rows, each tied to its own
                            // income Id.
                            db.Veh_IPrefessional.Add(i);
                            db.SaveChanges();
                        }

                    }


                    // One transaction record is written per save, built from the first row alone.
                    // Its amounts are that row's amounts, not totals: rows paying 100 and 50
                    // record 100.
                    Tran_TransactionRecord tran_record = new Tran_TransactionRecord();
                    tran_record.IncomeFeeId = firstModel.Id;
                    tran_record.IncomeFeeNumber = firstModel.ReceiptNumber;
                    tran_record.VehicleId = firstModel.VehicleId;
                    tran_record.VehicleNumber = firstModel.VehicleNumber;
                    tran_record.VehicleOwnerName = firstModel.VehicleOwnerName;
                    tran_record.VehicleOwnerMobile1 = firstModel.VehicleOwnerMobile1;
                    tran_record.VehicleOwnerMobile2 = firstModel.VehicleOwnerMobile2;
                    tran_record.VehicleOwnerAddress = firstModel.VehicleOwnerAddress;
                    tran_record.BussinessType = firstModel.ItemName;
                    tran_record.StartDate = firstModel.StartDate;
                    tran_record.EndDate = firstModel.EndDate;
                    tran_record.RealAmounts = firstModel.RealAmounts;
                    tran_record.ArrearsAmounts = firstModel.ArrearsAmounts;
                    tran_record.PaymentDate = firstModel.PaymentDate;
                    tran_record.Owner = firstModel.Owner;
                    tran_record.BUUser = firstModel.BUUser;
                    tran_record.Inout1 = 1; //金额走向1收入
                    tran_record.InOutType = 1;//收入
                    // An empty or null remark on the first row is replaced by the fixed default
                    // text so the transaction record never has a blank remark.
                    if(string.IsNullOrEmpty(firstModel.Remark))
                    {
                        tran_record.Remark = "收入办理";
                    }
                    else
                    {
                        tran_record.Remark = firstModel.Remark;
                    }
                    
                    tran_record.Status = 1;
                    tran_record.VSNumber = firstModel.ReceiptNumber;
                    tran_record.CreatedBy = firstModel.CreatedBy;
                    tran_record.CreatedDate = DateTime.Now;
                    tran_record.UpdatedBy = firstModel.UpdatedBy;
                    tran_record.UpdatedDate = firstModel.UpdatedDate;
                    db.Tran_TransactionRecord.Add(tran_record);
                    db.SaveChanges();

                    // Records the number used for this save under the owner and bill type 1, so
                    // the next save's maximum lookup sees it. Example: submitted 120 with maximum
                    // 125 stores 125; submitted 130 with maximum 125 stores 130.
                    ReceiptNumber rn = new ReceiptNumber();
                    rn.BillType = 1;
                    rn.CreatedBy = firstModel.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    rn.Id = 0;
                    rn.Number = (maxRn > curreceiptnumber ? maxRn : curreceiptnumber);
                    rn.Owner = firstModel.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = firstModel.UpdatedBy;
                    rn.UpdatedDate = firstModel.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();

                    // Reached only after every save above has succeeded; this is the single point
                    // that makes the whole set of inserts and license updates permanent.
                    scope.Complete();
                }
                return "成功";
            }
            catch (Exception ex)
            {
                // The log entry gets the inner exception, while the caller gets the outer
                // exception's message as the return value.
                log.Error("保存车辆收入信息出错，错误信息：", ex.InnerException);
                return ex.Message;
            }
        }
        #endregion

        #region 作废车辆收入记录
        /// <summary>
        /// 作废收入记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string CancelVehicleIncomeReocrd(int isCancel,long Id,string buuser)
        {
            // isCancel is written as the new Status on the income row and on every linked row, so
            // the caller decides the value. There is no TransactionScope here: each SaveChanges
            // commits on its own, and an exception part way through leaves the earlier status
            // changes saved.
            try
            {
                // Looks the row up by primary key. A missing Id returns "记录不存在" without touching
                // any other table.
                var model = db.Veh_IncomeFee.Find(Id);
                if (model != null)
                {
                    model.Status = isCancel;
                    model.UpdatedBy = buuser;
                    model.UpdatedDate = DateTime.Now;
                    // The row returned by Find is already tracked. Marking it Modified makes the
                    // save write every column, including the new status, user and time.
                    db.Veh_IncomeFee.Attach(model);
                    db.Entry<Veh_IncomeFee>(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    //作废欠款记录
                    var vas = db.Veh_Arrears.Where(va => va.VehicleIncomeId == Id);
                    if (vas != null && vas.Count() > 0)
                    {
                        foreach (var item in vas)
                        {
                            item.Status = isCancel;
                            item.UpdatedBy = buuser;
                            item.UpdatedDate = DateTime.Now;
                            db.Veh_Arrears.Attach(item);
                            db.Entry<Veh_Arrears>(item).State = System.Data.Entity.EntityState.Modified;
                        }
                        // A single save covers all arrears rows changed in the loop.
                        db.SaveChanges();
                    }
                    //作废预存
                    var leftFees = db.Veh_LeftFee.Where(vl => vl.VehicleIncomeId == Id);
                    if (leftFees != null && leftFees.Count() > 0)
                    {
                        foreach (var item in leftFees)
                        {
                            item.Status = isCancel;
                            item.UpdatedBy = buuser;
                            item.UpdatedDate = DateTime.Now;
                            db.Veh_LeftFee.Attach(item);
                            db.Entry<Veh_LeftFee>(item).State = System.Data.Entity.EntityState.Modified;
                        }
                        db.SaveChanges();
                    }
                    //年审,年检作废时记录到专办记录之中
                    if(model.ItemCode == "3" || model.ItemCode == "5" || model.ItemCode == "6")
                    {
                        // The check, operation and insurance records are found by the income Id
                        // that SaveVehicleIncomeFee writes into them.
                        var checkPro = db.Veh_CheckPrefessional.Where(c => c.IncomeId == model.Id && c.Status == 1).FirstOrDefault();
                        // Only a record still at Status 1 is changed. The entity comes from this
                        // context's query and is tracked, so setting its properties and saving is
                        // enough.
                        if (checkPro != null)
                        {
                            checkPro.Status = isCancel;
                            checkPro.UpdatedBy = buuser;
                            checkPro.UpdatedDate = DateTime.Now;
                            db.SaveChanges();
                        }
                        // The operation record is matched the same way, by income Id and Status 1.
                        // For any one income row, at most one of these professional lookups
                        // normally finds a record, since save creates only the one matching its
                        // code.
                        var operPro = db.Veh_OperationProfessional.Where(c => c.IncomeId == model.Id && c.Status == 1).FirstOrDefault();
                        if (operPro != null)
                        {
                            operPro.Status = isCancel;
                            operPro.UpdatedBy = buuser;
                            operPro.UpdatedDate = DateTime.Now;
                            db.SaveChanges();
                        }
                        // Besides income Id and Status 1, the record must still carry the remark
                        // written at save time. The remark is then changed to the cancelled form,
                        // so this lookup cannot match the same record again.
                        var check = db.Veh_IPrefessional.Where(c => c.IncomeId == model.Id && c.Status == 1 && c.Remark == "收入更新业务").FirstOrDefault();
                        if (check != null)
                        {
                            check.Status = isCancel;
                            check.UpdatedBy = buuser;
                            check.UpdatedDate = DateTime.Now;
                            check.Remark = "收入更新业务作废";
                            db.SaveChanges();
                        }
                    }
                    // The cancellation is logged as another transaction row. It copies the income
                    // row's values as they now stand, including the updated user and date, with
                    // both direction flags still 1 and Status 1.
                    Tran_TransactionRecord tran_record = new Tran_TransactionRecord();
                    tran_record.IncomeFeeId = model.Id;
                    tran_record.IncomeFeeNumber = model.ReceiptNumber;
                    tran_record.VehicleId = model.VehicleId;
                    tran_record.VehicleNumber = model.VehicleNumber;
                    tran_record.VehicleOwnerName = model.VehicleOwnerName;
                    tran_record.VehicleOwnerMobile1 = model.VehicleOwnerMobile1;
                    tran_record.VehicleOwnerMobile2 = model.VehicleOwnerMobile2;
                    tran_record.VehicleOwnerAddress = model.VehicleOwnerAddress;
                    tran_record.BussinessType = model.ItemName;
                    tran_record.StartDate = model.StartDate;
                    tran_record.EndDate = model.EndDate;
                    tran_record.RealAmounts = model.RealAmounts;
                    tran_record.ArrearsAmounts = model.ArrearsAmounts;
                    tran_record.PaymentDate = model.PaymentDate;
                    tran_record.Owner = model.Owner;
                    tran_record.BUUser = model.BUUser;
                    tran_record.Inout1 = 1; //金额走向1收入
                    tran_record.InOutType = 1;//收入
                    // Unlike the save path, the remark is copied as is, so a null remark stays
                    // null here.
                    tran_record.Remark = model.Remark;
                    tran_record.Status = 1;
                    tran_record.VSNumber = model.ReceiptNumber;
                    tran_record.CreatedBy = model.CreatedBy;
                    tran_record.CreatedDate = DateTime.Now;
                    tran_record.UpdatedBy = model.UpdatedBy;
                    tran_record.UpdatedDate = model.UpdatedDate;
                    db.Tran_TransactionRecord.Add(tran_record);
                    db.SaveChanges();

                    //添加票号
                    ReceiptNumber rn = new ReceiptNumber();
                    // Adds another receipt-number row for the same owner and bill type, with the
                    // income row's own number. Convert.ToInt64 throws on a non-numeric receipt,
                    // and the catch returns that message after the earlier saves have already
                    // committed.
                    rn.BillType = 1;
                    rn.CreatedBy = model.CreatedBy;
                    rn.CreatedDate = DateTime.Now;
                    rn.Id = 0;
                    rn.Number = Convert.ToInt64(model.ReceiptNumber);
                    rn.Owner = model.Owner;
                    rn.Remark = "编号";
                    rn.Status = 1;
                    rn.UpdatedBy = model.UpdatedBy;
                    rn.UpdatedDate = model.UpdatedDate;
                    db.ReceiptNumber.Add(rn);
                    db.SaveChanges();


                    return "成功";

                }
                else
                {
                    return "记录不存在";
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the full exception and reported to the caller as the
                // message string, matching the save method's contract.
                log.Error("作废车辆收入信息出错，错误信息：", ex);
                return ex.Message;
            }
        }
        #endregion

        #region 查询车辆收入信息

        #region 根据参数查询车辆收入信息列表
        /// <summary>
        /// 根据参数查询车辆收入信息列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeList(Veh_IncomeFee model)
        {
            try
            {
                // A null filter returns null rather than an empty list, so callers must check for
                // it.
                if (model == null)
                {
                    return null;
                }
                // Each filter is skipped by a sentinel: '' for plate, owner name and receipt, '0'
                // for item, user and status. A plate matches unregistered rows (vehicleId 0) by
                // their own plate, registered vehicles by their current plate, or transfers by old
                // or new plate. Users match as a comma list: user 7 in "3,7" finds ",7," inside
                // ",3,7,". Status filters on @p10-899, so passing 900 selects Status 1.
                string sql = @"
select *,
(select UserName from Sys_User where UserId=Veh_IncomeFee.BUUser) as buuserShow 
from Veh_IncomeFee
where [Owner]=@p0   -- 车队条件
and (''=@p1 or 
vehicleNumber like '%'+@p1+'%' and vehicleId=0 or 
VehicleId in (select Id from vehicleInfo where vehicleNumber like '%'+@p1+'%' and [Owner]=@p0 and [Status]=1) or
vehicleId in (select vehId from Veh_Transfer where (vehiclenumber like '%'+@p1+'%' or NewVehicleNumber like '%'+@p1+'%') and [Owner]=@p0 and [Status]=1)
) --车牌号 
and (@p2='' or @p2=vehicleOwnerName or VehicleId in (select Id from VehicleInfo where Name like '%'+@p2+'%' and [Owner]=@p0 and [Status]=1))        --车主姓名
and (@p3='0' or ItemCode=@p3)  --收入列表
and (@p4='0' or charindex(','+BUUser+',' , (','+@p4+','),0)>0)  --业务员
and (@p5='' or ReceiptNumber=@p5)  --收据票号
and (startDate>=@p6 and EndDate<@p7)--业务开始结束时间
and PaymentDate>=@p8 and PaymentDate<@p9    --办理开始结束时间
and (@p10='0' or [Status]=@p10-899)   --作废标记
";
                // The argument order fixes the meaning of @p0 to @p10. Note that model.UpdatedDate
                // supplies @p9, the exclusive upper bound on PaymentDate, and model.PaymentDate
                // the lower bound. The business-date range from StartDate and EndDate is always
                // applied, with no sentinel.
                var incomes = db.Database.SqlQuery<Veh_IncomeFee>(sql, ToParameters(model.Owner, model.VehicleNumber, model.VehicleOwnerName, model.ItemCode, model.BUUser, model.ReceiptNumber, model.StartDate, model.EndDate, model.PaymentDate, model.UpdatedDate, model.Status)).ToList();
                return incomes;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入明细信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 按照车牌号及被选车查2年的数据
        /// <summary>
        /// 按照车牌号及被选车查2年的数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeByVehicleNumber(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // It filters only by plate substring, owner and Status 1. The query is returned
                // unexecuted, so it runs when the caller enumerates it, outside this try block.
                IEnumerable<Veh_IncomeFee> incomes = db.Veh_IncomeFee.Where(m => m.VehicleNumber.Contains(model.VehicleNumber) && m.Owner == model.Owner && m.Status == 1);
                return incomes;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查上一年同月的收入信息
        /// <summary>
        /// 查上一年同月的收入信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeLastYearByVehicleNumber(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                IEnumerable<Veh_IncomeFee> incomesOld;
                // A null StartDate throws here and the catch returns null. A start year of 1900
                // means "no year", and every active row for the exact plate and owner is taken.
                // Otherwise only rows whose start year is one less are taken, for example year N
                // gives rows from year N-1.
                if (model.StartDate.Value.Year != 1900)
                {
                    incomesOld = db.Veh_IncomeFee.Where(m => m.VehicleNumber == model.VehicleNumber && m.Owner == model.Owner && m.Status == 1
                   && m.StartDate.Value.Year == (model.StartDate.Value.Year - 1) && m.StartDate.Value.Year == (model.StartDate.Value.Year - 1));
                }
                else
                {
                    incomesOld = db.Veh_IncomeFee.Where(m => m.VehicleNumber == model.VehicleNumber && m.Owner == model.Owner && m.Status == 1
                  );
                }
                // Count() runs the query once to test for rows. No match returns null, not an
                // empty list.
                if (incomesOld == null || incomesOld.Count() == 0)
                {
                    return null;
                }
                //求出最后收入数据
                var incomes = from m in incomesOld.OrderByDescending(vif => vif.Id).GroupBy(vif => vif.ItemCode)
                              select new Veh_IncomeFee
                              {
                                  // Every field is copied into a new object, so the returned rows
                                  // are not the context's tracked entities, and changing them
                                  // changes nothing in the database.
                                  Id = m.First().Id,
                                  VehicleId = m.First().VehicleId,
                                  VehicleNumber = m.First().VehicleNumber,
                                  VehicleOwnerName = m.First().VehicleOwnerName,
                                  VehicleOwnerMobile1 = m.First().VehicleOwnerMobile1,
                                  VehicleOwnerMobile2 = m.First().VehicleOwnerMobile2,
                                  VehicleOwnerAddress = m.First().VehicleOwnerAddress,
                                  ItemCode = m.First().ItemCode,
                                  ItemName = m.First().ItemName,
                                  StartDate = m.First().StartDate,
                                  EndDate = m.First().EndDate,
                                  PaymentDate = m.First().PaymentDate,
                                  ShouldAmounts = m.First().ShouldAmounts,
                                  RealAmounts = m.First().RealAmounts,
                                  ArrearsAmounts = m.First().ArrearsAmounts,
                                  IncomeState = m.First().IncomeState,
                                  BUUser = m.First().BUUser,
                                  ReceiptNumber = m.First().ReceiptNumber,
                                  Remark = m.First().Remark,
                                  Status = m.First().Status,
                                  Owner = m.First().Owner,
                                  CreatedBy = m.First().CreatedBy,
                                  CreatedDate = m.First().CreatedDate,
                                  UpdatedBy = m.First().UpdatedBy,
                                  UpdatedDate = m.First().UpdatedDate
                              };
                return incomes.ToList();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 车辆收入历史数据查询
        /// <summary>
        /// 车辆收入历史数据查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IEnumerable<Veh_IncomeFee> GetVehicleIncomeHisDataByVehicleId(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Returns every active row for the vehicle Id, newest payment first, as a deferred
                // query that runs when the caller enumerates it.
                IEnumerable<Veh_IncomeFee> incomes = db.Veh_IncomeFee.Where(m => m.VehicleId == model.VehicleId && m.Status == 1).OrderByDescending(m => m.PaymentDate);
                return incomes;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查询车辆预存情况
        /// <summary>
        /// Reports a vehicle's latest prepaid state, or null when none is active or the filter is
        /// null.
        /// </summary>
        public Veh_LeftFee GetVehicleLeftFeeByVehicleNumber(Veh_LeftFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Only active prepaid rows for this vehicle and owner are considered; Count()
                // below runs a separate query just to test for any.
                var oldLefts = db.Veh_LeftFee.Where(m => m.VehicleId == model.VehicleId && m.Owner == model.Owner && m.Status == 1);
                if (oldLefts == null || oldLefts.Count() == 0)
                {
                    return null;
                }
                // All rows share one VehicleId, so grouping gives a single group and First() is
                // the highest-Id row. The prepaid and paid amounts are zeroed, so the result
                // carries only the latest remaining balance as a starting point.
                var incomes = from m in oldLefts.AsEnumerable().OrderByDescending(vif => vif.Id).GroupBy(vif => vif.VehicleId)
                              select new Veh_LeftFee
                              {
                                  Id = m.First().Id,
                                  VehicleId = m.First().VehicleId,
                                  PreStoreAmounts = 0,
                                  RealAmounts = 0,
                                  LeftAmounts = m.First().LeftAmounts,
                                  PaymentDate = m.First().PaymentDate,
                                  Remark = m.First().Remark,
                                  Status = m.First().Status,
                                  Owner = m.First().Owner,
                                  CreatedBy = m.First().CreatedBy,
                                  CreatedDate = m.First().CreatedDate,
                                  UpdatedBy = m.First().UpdatedBy,
                                  UpdatedDate = m.First().UpdatedDate
                              };
                return incomes.FirstOrDefault();
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查询车辆按车辆ID求年度结算（办理时间）
        /// <summary>
        /// Builds a per-vehicle income and spending summary over a payment-date range; a null
        /// filter or a null start or end date gives null.
        /// </summary>
        public DataTable GetVehicleBalanceSheet(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // The first half covers unregistered vehicles (vehicleId 0), matched between
                // income and spending by plate. The second half covers registered vehicles, taking
                // name and phone from VehicleInfo and matching by vehicleId. Full joins keep
                // vehicles with only one side, with the missing sum as 0. Spending totals come
                // back under the ArrearsAmounts column. Dates run from @p1 inclusive to @p2
                // exclusive.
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
	where [owner]=@p0 and [status]=1 and vehicleId=0
	and paymentDate>=@p1 and paymentDate<@p2
	group by vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1]
) a
full join 
(
	select 0 as vehicleId,vehicleNumber,[VehicleOwnerName],[VehicleOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
	from [dbo].[Veh_SpendingFee]
	where [owner]=@p0 and [status]=1 and vehicleId=0
	and paymentDate>=@p1 and paymentDate<@p2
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
	where a.[owner]=@p0 and a.[status]=1 and vi.status=1
	and a.vehicleId>0 
	and paymentDate>=@p1 and paymentDate<@p2
	group by vehicleId,vi.vehicleNumber,vi.name,vi.phone--[VehicleOwnerName],[VehicleOwnerMobile1]
) a
full join 
(
	select vehicleId,vi.vehicleNumber,vi.Name as [VehicleOwnerName],vi.Phone as [VehicleOwnerMobile1],sum([SpendingAmounts]) as [SpendingAmounts]
	from [dbo].[Veh_SpendingFee] a
	inner join VehicleInfo vi
	on a.VehicleId = vi.Id
	where a.[owner]=@p0 and a.[status]=1 and vi.status=1
	and a.vehicleId>0 
	and paymentDate>=@p1 and paymentDate<@p2
	group by vehicleId,vi.vehicleNumber,vi.name,vi.phone
) b
on (a.vehicleId = b.vehicleId )

";
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again, so
                // no explicit Open is needed.
                System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                cn.ConnectionString = db.Database.Connection.ConnectionString;
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = cn;
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(ToParameters(model.Owner, model.StartDate.Value, model.EndDate.Value));
                var adapter = new SqlDataAdapter(cmd);
                var incomes = new DataTable();
                adapter.Fill(incomes);
                return incomes;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 根据车辆ID查询车辆现有余额
        /// <summary>
        /// Vehicle Id 0 returns 0 without querying. Otherwise the highest-Id active prepaid row
        /// gives the balance, and a missing row or null amount also gives 0.
        /// </summary>
        public decimal GetLeftFeeByVehicleId(long vehicleId)
        {
            try
            {
                if (vehicleId == 0)
                {
                    return 0;
                }
                Veh_LeftFee leftfee = db.Veh_LeftFee.Where(v => v.VehicleId == vehicleId && v.Status == 1).OrderByDescending(v => v.Id).FirstOrDefault();
                if (leftfee == null)
                {
                    return 0;
                }
                else
                {
                    if (leftfee.LeftAmounts.HasValue)
                    {
                        return leftfee.LeftAmounts.Value;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询车辆余额信息出错，错误信息：", ex);
                // Errors also return 0, so callers cannot tell a failed lookup from an empty
                // balance.
                return 0;
            }
        }
        #endregion

        #region 查询年度总收入支出欠款信息
        /// <summary>
        ///查询年度总收入支出欠款信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetIncomeSpendArrearsByYearAndMonth(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Returns three rows, income, arrears and spending, each with twelve month columns
                // for year @p0 and owner @p1. A UNION takes its column names from the first
                // select, so all three rows appear under RealAmounts1 to RealAmounts12. A kind
                // with no rows that year yields NULL in every month.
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
where year(PaymentDate)=@p0
and [Status]=1
and [Owner]=@p1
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
where year(PaymentDate)=@p0
and [Status]=1
and [Owner]=@p1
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
where year(PaymentDate)=@p0
and [Status]=1
and [Owner]=@p1 
";
                // The year comes from StartDate. The appended totals row adds the three rows month
                // by month: income 100, arrears 20 and spending 30 in one month give 150 for that
                // month.
                return AddToTalToBusiness(ExecuteSql(sql, ToParameters(model.StartDate.Value.Year, model.Owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入统计信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查询年度总收入支出欠款信息
        /// <summary>
        ///查询年度总收入支出欠款信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetIncomeSpendArrearsByYear(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Produces one total of paid income per payment year, for every year up to and
                // including @p0, for the owner's active rows.
                string sql = @"select year(paymentdate) as year,sum(realAmounts) as Total 
                from Veh_IncomeFee a where year(PaymentDate)<=@p0 
                and [Status]=1 and [Owner]=@p1 group by year(paymentdate)";
                return ExecuteSql(sql, ToParameters(model.StartDate.Value.Year, model.Owner));
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入统计信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 获取每个项目占比
        /// <summary>
        /// 获取每个项目占比
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetItemIncomeRateByYear(Veh_IncomeFee model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                // Lists every active income type in the dictionary that belongs to the owner or to
                // no owner. Each type gets its percentage of the year's paid income, joined by
                // item name. A year total of zero gives 0, and types with no income get 0 through
                // isnull. Example: an item with 250 out of 1000 shows 25.
                string sql = @"
declare @all decimal
set @all = (select sum(RealAmounts) from Veh_IncomeFee
where year(paymentDate)=@p0
and [Owner]=@p1
and [Status]=1
)
select a.*,isnull(b.IncomeRate,0) as IncomeRate
from
(
	select cast(@p0 as int) as [Year],ItemCode,ItemName
	from Sys_Dictionary
	where DictCode='VehicleIncomeType'
	and ([Owner]=@p1 or [Owner] is null)
	and [Status]=1 and DictType='1'
) a
left outer join
(
	select ItemCode,ItemName,
		case when isnull(@all,0)=0 then 0 else 
	sum(RealAmounts)*100/@all end as IncomeRate
	from Veh_IncomeFee
	where year(paymentDate)=@p0
	and [Owner]=@p1
	and [Status]=1
	group by ItemCode,ItemName
) b
on a.ItemName = b.ItemName
";
                return ExecuteSql(sql, ToParameters(model.StartDate.Value.Year, model.Owner));
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入占比信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 获取每种类型车的每月的数据
        /// <summary>
        /// 获取每种类型车的每月的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetFinacneListByMonth(string Owner,string fList,string Ftype,string month,string year)
        {
            // A failure here, including an Ftype other than "0" or "1" that leaves the command
            // text empty, is logged and returns null.
            try
            {
                string sql = "";
                // Ftype "0" lists income rows and "1" lists spending rows. Both are filtered by
                // item name @p0, owner @p1, month @p2 and year @p3, with Chinese column captions.
                if(Ftype =="0")
                {
                    sql = @"select VehicleNumber as '车牌号',VehicleOwnerName as '车辆所属者',
VehicleOwnerMobile1 as '车主手机',VehicleOwnerAddress '车辆所属者地址',ItemName as '费用项目',
ShouldAmounts as '应收金额',RealAmounts as '实收金额',ArrearsAmounts as '欠款金额',
StartDate as '费用开始',EndDate as '费用结束',PaymentDate as '交费日期' from Veh_IncomeFee 
where ItemName=@p0 and Owner=@p1 and Status=1 and month(PaymentDate)=@p2 and year(PaymentDate)=@p3";
                }
                else if(Ftype=="1")
                {
                    sql = @"select VehicleNumber as '车牌号',VehicleOwnerName as '车辆所属者',
VehicleOwnerMobile1 as '车主手机',VehicleOwnerAddress '车辆所属者地址',ItemName as '费用项目',
SpendingAmounts as '支出金额',StartDate as '费用开始',EndDate as '费用结束',
PaymentDate as '交费日期' from Veh_SpendingFee where ItemName=@p0 and Owner=@p1 
and Status=1 and month(PaymentDate)=@p2 and year(PaymentDate)=@p3";
                }
                // fList is the item name bound to @p0. The totals row sums every column whose
                // caption contains "金额": three columns in the income case and one in the spending
                // case.
                return AddToTalToFinance(ExecuteSql(sql, ToParameters(fList, Owner, month, year)));
            }
            catch (Exception ex)
            {
                log.Error("查询本月业务财务费用明细信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查询本月财务收支统计
        /// <summary>
        /// 查询本月财务收支统计
        /// </summary>
        /// <returns></returns>
        public DataTable GetBusinessIncomeByMonth(string year, string month, string owner)
        {
            try
            {
                // Starts from the distinct income and spending item names in the dictionary for
                // the owner or no owner. These are left-joined to that month's income, arrears and
                // spending totals by item name, so every dictionary item appears once. Missing,
                // zero and negative totals are all shown as 0. Year, month and owner bind to @p0,
                // @p1 and @p2.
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
    and ([Owner]=@p2 or [Owner] is null)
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
        select ItemName,sum(RealAmounts) as RealAmounts,sum(ArrearsAmounts) as ArrearsAmounts
        from Veh_IncomeFee
        where Owner=@p2 and Status=1 and Month(PaymentDate)=@p1
        and YEAR(PaymentDate)=@p0
        group by ItemName
    ) I
	Full join --查询支出
	(
        select sum(SpendingAmounts) as SpendingAmounts,ItemName 
        from Veh_SpendingFee
	    where Owner=@p2 and Status=1 and Month(PaymentDate)=@p1
        and YEAR(PaymentDate)=@p0 
        group by ItemName 
    ) s 
    on I.ItemName = s.ItemName		  
) b
on a.ItemName = b.ItemName ";
                return ExecuteSql(sql, ToParameters(year, month, owner));
            }
            catch (Exception ex)
            {
                log.Error("查询业务月度统计信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region 查询本月财务收支统计
        /// <summary>
        /// 查询本月财务收支统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetBusinessByMonth(Veh_IncomeFee model)
        {
            // This wrapper has no try block; a null StartDate throws to the caller instead of
            // returning null.
            if (model == null)
            {
                return null;
            }
            return GetBusinessIncomeByMonth(Convert.ToString(model.StartDate.Value.Year), Convert.ToString(model.StartDate.Value.Month), model.Owner);
        }
        /// <summary>
        /// 查询本月财务收支统计
        /// </summary>
        /// <returns></returns>
        public apiListDataTableModel GetBusinessByMonthforAndroid(string year, string month, string owner)
        {
            // Called before the try block. GetBusinessIncomeByMonth already catches its own errors
            // and returns null, so a failed query still yields code "0" with null data.
            var dicts = GetBusinessIncomeByMonth(year, month, owner);
            apiListDataTableModel apiDict = new apiListDataTableModel();
            try
            {
                // In these result models code "0" marks success and "-1" marks failure, with the
                // message and data set to match.
                apiDict.code = "0";
                apiDict.message = "查询本月业务收入汇总信息成功";
                apiDict.datas = dicts;
            }
            catch (Exception ex)
            {
                log.Error("查询本月业务收入汇总信息出错，错误信息：", ex);
                apiDict.code = "-1";
                apiDict.message = ex.Message;
                apiDict.datas = null;
            }
            return apiDict;
        }
        #endregion

        #region 查询基础业务的月度统计信息
        /// <summary>
        /// 查询基础业务的月度统计信息
        /// </summary>
        /// <returns></returns>
        private DataTable GetBusinessMonth(string year, string month, string owner)
        {
            try
            {
                // Returns three rows (check, operating licence, insurance) with All, Yes and No
                // counts. All counts the owner's active vehicles whose latest driving-license row
                // is active and whose RegisterDate year is at most @p0 with month @p1. Yes counts
                // those with a matching service record worked in year @p0, which for insurance
                // also needs an active policy ending after 1900. The licence row is limited to
                // vehicle type '营运'. No is All minus Yes, floored at 0: 10 and 7 give 3.
                string sql = @"
select '审车' as BusType,
isnull(v.num,0) as 'All',isnull(cp.num,0) as 'Yes',
isnull((case when (v.num-cp.num)<=0 then 0 else (v.num-cp.num) end),0) as 'No' 
from  
(
select count(*) as num 
from (select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
) a inner join vehicleInfo b
on a.vehicleId = b.id and a.bh=1
where b.Owner = @p2 and b.Status>0 and a.status>0 
and year(RegisterDate)<=@p0 and month(RegisterDate)=@p1
) v,
(
select count(*) as num 
from (select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
) a inner join vehicleInfo b
on a.vehicleId = b.id and a.bh=1
inner join 
(
	select row_number() over(partition by vehicleId order by [Veh_DLWorkDate] desc) as bh,*
	from Veh_CheckPrefessional 
	where year([Veh_DLWorkDate])=@p0 and status>0
) c on b.id = c.vehicleId and c.bh=1
where b.Owner = @p2 and b.Status>0 and a.status>0 
and year(RegisterDate)<=@p0 and month(RegisterDate)=@p1 
) cp 
union
select '营运证' as BusType,ISNULL(ol.num,0) as 'All',
ISNULL(op.num,0) as 'Yes',
Isnull((case when (ol.num-op.num)<=0 then 0 else (ol.num-op.num) end),0) as 'No' 
from
(
	select count(*) as num 
	from 
(select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
)a inner join vehicleInfo b
	on a.vehicleId = b.id and a.bh=1
	where b.Owner = @p2 and b.Status>0 and a.status>0 and b.vehicletype='营运'
	and year(RegisterDate)<=@p0 and month(RegisterDate)=@p1
) ol,
(
	select count(*) as num 
	from (select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
) a inner join vehicleInfo b
	on a.vehicleId = b.id and a.bh=1
	inner join 
	(
		select row_number() over(partition by vehicleId order by Veh_OLWorkDate desc) as bh,*
		from Veh_OperationProfessional 
		where year(Veh_OLWorkDate)=@p0 and status>0
	) c on b.id = c.vehicleId and c.bh=1
	where b.Owner = @p2 and b.Status>0 and a.status>0  and b.vehicletype='营运'
	and year(RegisterDate)<=@p0 and month(RegisterDate)=@p1  
) op
union
select '保险' as BusType,ISNULL(Ins.num,0) as 'All',
ISNULL(ipf.num,0) as 'Yes',
isnull((case when (Ins.num-ipf.num)<=0 then 0 else (Ins.num-ipf.num) end),0) as 'No' 
from
(
	select count(*) as num 
	from (select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
) a inner join vehicleInfo b
	on a.vehicleId = b.id and a.bh=1
	where b.Owner = @p2 and b.Status>0 and a.status>0 
	and year(RegisterDate)<=@p0 and month(RegisterDate)=@p1
) Ins,
(
	select count(*) as num 
	from (select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from Veh_DrivingLicense
) a inner join vehicleInfo b
	on a.vehicleId = b.id and a.bh=1
    inner join (
        select row_number() over(partition by vehicleId order by UpdatedDate desc) as bh,* from [dbo].[Veh_Insurance] 
		where status>0
        and year(TFIEndDate)>1900
    ) vi
    on vi.vehicleId=b.id and vi.bh=1
	inner join 
	(
		select row_number() over(partition by vehicleId order by CreatedDate desc) as bh,*
		from Veh_IPrefessional 
		where year(CreatedDate)=@p0 and status>0
	) c on b.id = c.vehicleId and c.bh=1
	where b.Owner = @p2 and b.Status>0 and a.status>0 
	and year(RegisterDate)<=@p0 
	and month(RegisterDate)=@p1  
) ipf";
                // A totals row is appended that sums All, Yes and No over the three business
                // types.
                return AddToTalToBusiness(ExecuteSql(sql, ToParameters(year, month, owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询基础业务月度汇总出错，错误信息：", ex);
                return null;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private DataTable ExecuteSql(string sql, params SqlParameter[] parameters)
        {
            // Every call builds a new connection from the context's connection string; Fill opens
            // and closes it. The parameters must be new objects each time, because a SqlParameter
            // cannot belong to two commands; ToParameters always creates fresh ones.
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
            cn.ConnectionString = db.Database.Connection.ConnectionString;
            var cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = cn;
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            var adapter = new SqlDataAdapter(cmd);
            var dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// 生成查询参数@p0,@p1...
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private static SqlParameter[] ToParameters(params object[] values)
        {
            // Names parameters by position, @p0, @p1 and so on, so the SQL text must use the same
            // order as the arguments. Every value is sent as a string from Convert.ToString, which
            // formats with the current culture. A null becomes "", which the list query's ''
            // sentinels treat as "no filter".
            var parameters = new SqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new SqlParameter("@p" + i, Convert.ToString(values[i]));
            }
            return parameters;
        }
        #endregion

        #region 添加合计
        /// <summary>
        /// A null or empty table is returned unchanged. Otherwise one row is appended with the
        /// label "合计" in the first column and the sum of each later column. Example: All values 10
        /// and 4 give 14.
        /// </summary>
        private DataTable AddToTalToBusiness(DataTable table)
        {
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    object[] o = new object[table.Columns.Count];
                    o[0] = "合计";
                    for (int i = 1; i < table.Columns.Count; i++)
                    {
                        // DataTable.Compute sums the column across all rows already present; the
                        // brackets let a column name with special characters be used.
                        o[i] = table.Compute("sum([" + table.Columns[i].ColumnName + "])", "");
                    }
                    table.Rows.Add(o);
                }
            }
            return table;
        }
        /// <summary>
        /// Only columns whose name contains "金额" are summed, and the first column gets the label.
        /// Other columns in the totals row are left empty.
        /// </summary>
        private DataTable AddToTalToFinance(DataTable table)
        {
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    object[] o = new object[table.Columns.Count];
                    o[0] = "合计";
                    // The loop starts at column 0, but the first column in both detail queries is
                    // the plate, which has no "金额" in its name. So the label set above is not
                    // overwritten.
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        if (table.Columns[i].ColumnName.Contains("金额"))
                        {
                            o[i] = table.Compute("sum([" + table.Columns[i].ColumnName + "])", "");
                        }
                    }
                    table.Rows.Add(o);
                }
            }
            return table;
        }
        #endregion
        #endregion

        #region 基础业务统计信息
        /// <summary>
        /// 基础业务统计信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public DataTable GetBusinessAggregatedMonth(string year, string month, string owner)
        {
            // Exposes the private month-statistics query unchanged, with the same null-on-error
            // result.
            return GetBusinessMonth(year, month, owner);
        }
        /// <summary>
        /// android调用
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public apiListDataTableModel GetBusinessAggregatedMonthforAndroid(string year, string month, string owner)
        {
            // As in the other wrapper, the query runs before the try and already swallows its own
            // errors, so null data can arrive with code "0".
            var dicts = GetBusinessMonth(year, month, owner);
            apiListDataTableModel apiDict = new apiListDataTableModel();
            try
            {
                apiDict.code = "0";
                apiDict.message = "查询月业务成功";
                apiDict.datas = dicts;
            }
            catch (Exception ex)
            {
                log.Error("查询基础业务月度汇总出错，错误信息：", ex);
                apiDict.code = "-1";
                apiDict.message = ex.Message;
                apiDict.datas = null;
            }
            return apiDict;
        }

        #region 分页操作
        /// <summary>
        /// 分页操作
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public static DataTable SplitDataTable(DataTable dt, int PageIndex, int PageSize)
        {
            // Pages are numbered from 1, and PageIndex 0 returns the original table itself rather
            // than a copy.
            if (PageIndex == 0)
                return dt;
            // Clone copies only the columns, so the page is built into an empty table with the
            // same schema.
            System.Data.DataTable newdt = dt.Clone();

            // Example: PageIndex 2 and PageSize 10 take rows 10 to 19. With 25 rows, page 3 takes
            // rows 20 to 24 and page 4 returns the empty clone.
            int startIndex = (PageIndex - 1) * PageSize;
            int endindex = PageIndex * PageSize;

            if (startIndex >= dt.Rows.Count) return newdt;
            if (endindex > dt.Rows.Count) endindex = dt.Rows.Count;

            for (int i = startIndex; i<= (endindex - 1); i++)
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

        #region 新车挂牌，过户记录
        /// <summary>
        /// 新车挂牌，过户记录
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public DataTable GetNewVehAndTransfer(string year, string month, string owner)
        {
            try
            {
                // Counts new-vehicle and transfer rows for the owner whose UpdatedDate falls in
                // year @p0 and month @p1, with no status filter.
                string sql = @"select '新车挂牌' as BusType,ISNULL(nv.num,0) as '已办' from
(select COUNT(*) num from Veh_NewVeh where Owner = @p2 
and YEAR(UpdatedDate)=@p0 and MONTH(UpdatedDate)=@p1) nv
union
select '过户记录' as BusType,ISNULL(ts.num,0) as '已办' from 
(select COUNT(*) num from Veh_Transfer where Owner = @p2
and YEAR(UpdatedDate)=@p0 and MONTH(UpdatedDate)=@p1) ts";
                return AddToTalToBusiness(ExecuteSql(sql, ToParameters(year, month, owner)));
            }
            catch (Exception ex)
            {
                log.Error("查询新车挂牌过户出错，错误信息：", ex);
                return null;
            }
        }
        #endregion
        #endregion

        #region 综合服务当月收入统计
        /// <summary>
        /// 综合服务当月收入统计
        /// </summary>
        /// <param name="companyId">公司名称</param>
        /// <returns></returns>
        public apiListDataTableModel GetIntegratedServiceMoney(string companyId)
        {
            // The year and month come from this server's clock and the company Id is used as the
            // owner; they become @p0, @p1 and @p2 in that order.
            var paras = new object[] { companyId, DateTime.Now.Year, DateTime.Now.Month };
            var result = new apiListDataTableModel();
            try
            {
                // Sums this month's income by item code, naming each item from the dictionary, and
                // does the same for spending. The two are full-joined on the item name, so an item
                // with only income or only spending still appears. When #base has rows, the named
                // rows are returned with a "合计" row given sortorder 99999999 so it sorts last.
                // Otherwise the empty #base is returned.
                string sql = @"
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
    and (a.[Owner]=@p0)  
    and year(a.PaymentDate)=@p1 and month(a.PaymentDate)=@p2
    group by ItemCode
) a
full join
(
    select (select ItemName from Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleOutlayType') as fName,sum(SpendingAmounts) as payfee,
			row_number() over(order by ItemCode) as fList
    from [dbo].[Veh_SpendingFee] a
    where  a.[Status]=1
    and (a.[Owner]=@p0)
    and year(a.PaymentDate)=@p1 and month(a.PaymentDate)=@p2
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
";
                System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                cn.ConnectionString = db.Database.Connection.ConnectionString;
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = cn;
                cmd.CommandText = sql;
                // The array is passed as the params argument itself, so this produces three
                // parameters, not one.
                cmd.Parameters.AddRange(ToParameters(paras));
                var adapter = new SqlDataAdapter(cmd);
                var dt = new DataTable();
                adapter.Fill(dt);
                result.code = "0";
                result.message = "查询月收入成功";
                result.datas = dt;
            }
            catch (Exception ex)
            {
                log.Error("查询车辆收入信息出错，错误信息：", ex);
                result.code = "-1";
                result.message = ex.Message;
                result.datas = null;
            }
            return result;
        }
        #endregion

        #region 查询当日收入统计
        /// <summary>
        /// 查询当日车辆的收入统计
        /// </summary>
        /// <param name="companyId">公司ID（车队）</param>
        /// <returns></returns>
        public apiListJObjectModel GetCurDayIncom(string companyId, int pageNum, int pageSize)
        {
            apiListJObjectModel bk = new apiListJObjectModel();
            try
            {
                // Sums today's paid income per plate for the owner. Rows with an empty plate are
                // skipped, and the owner name comes from VehicleInfo matched on plate and owner.
                // "Today" is the database server's date, compared as yyyy-mm-dd text, and
                // IncomDate reports that same date.
                string sql = @"
select VehicleNumber,CheZhuName,Price,CONVERT(varchar(10), GETDATE(), 120) as IncomDate 
from
( 
    select a.VehicleNumber as VehicleNumber,b.Name as CheZhuName,CONVERT(FLOAT,SUM(RealAmounts)) as Price 
	from Veh_IncomeFee a 
    left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber  and a.[Owner]=b.[Owner]
    where a.[Owner] = @p0 and  a.[status]=1 and isnull(a.VehicleNumber,'')<>''
    and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23)
    group by a.VehicleNumber,b.Name 
) t 
order by VehicleNumber 
";
                System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                cn.ConnectionString = db.Database.Connection.ConnectionString;
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = cn;
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(ToParameters(companyId));
                var adapter = new SqlDataAdapter(cmd);
                var dt = new DataTable();
                adapter.Fill(dt);
                bk.code = "0";
                bk.message = "查询当日收入成功";
                if (dt != null)
                {
                    int total = dt.Rows.Count;
                    DataTable dtNew1 = dt.Clone();
                    // Paging applies only when there are more rows than one page holds; otherwise
                    // every row is returned whatever pageNum is. Example: 25 rows, size 10, page 3
                    // copy rows 20 to 24.
                    if (total > pageSize)
                    {
                        int startIndex = (pageNum - 1) * pageSize;
                        int endindex = pageSize * pageNum;
                        if (endindex > total) endindex = total;
                        for (int i = startIndex; i < endindex; i++)
                        {
                            dtNew1.ImportRow(dt.Rows[i]);
                        }
                    }
                    else
                    {
                        dtNew1 = dt;
                    }
                    JObject jo = new JObject();
                    jo.Add("PageNum", pageNum);
                    jo.Add("PageSize", pageSize);
                    jo.Add("TotalCount", total);
                    // Integer division plus one: 25 rows at size 10 give 3, and 20 rows give 3. A
                    // pageSize of 0 throws here and the catch returns code "-1".
                    jo.Add("TotalPage", (total / pageSize + 1));
                    JArray jay = new JArray();
                    foreach (DataRow dr in dtNew1.Rows)
                    {
                        JObject jo1 = new JObject();
                        // Convert.ToString turns a DBNull cell, such as a missing owner name from
                        // the left join, into an empty string.
                        jo1.Add("VehicleNumber", Convert.ToString(dr["VehicleNumber"]));
                        jo1.Add("CheZhuName", Convert.ToString(dr["CheZhuName"]));
                        jo1.Add("Price", Convert.ToString(dr["Price"]));
                        jo1.Add("IncomDate", Convert.ToString(dr["IncomDate"]));
                        jay.Add(jo1);
                    }
                    jo.Add("PageData", jay);
                    bk.datas = jo;
                }
                else
                {
                    bk.datas = null;
                }
            }
            catch (Exception ex)
            {
                log.Error("查询当日收入信息出错，错误信息：", ex);
                bk.code = "-1";
                bk.message = ex.Message;
                bk.datas = null;
            }
            return bk;
        }
        #endregion

        #region 当日收入明细查询
        /// <summary>
        /// 查询当日车辆的收入统计
        /// </summary>
        /// <param name="companyId">公司ID（车队）</param>
        /// <param name="vehicleNumber">车牌号</param>
        /// <returns></returns>
        public apiListDataTableModel GetCurDayIncomDetails(string companyId, string vehicleNumber)
        {
            apiListDataTableModel bk = new apiListDataTableModel();
            try
            {
                // Lists today's income rows for one plate with the item name from the dictionary,
                // numbered by item code in bh. A "合计" row with bh 9999999 is added so it sorts
                // last. With no rows today, the totals row still comes back with zeros, because
                // the sums are wrapped in isnull.
                string sql = @"
select (select ItemName from [dbo].Sys_Dictionary where ItemCode=a.ItemCode and DictCode='VehicleIncomeType') as Name,
ShouldAmounts YSJE,
RealAmounts SSJE,
ArrearsAmounts QKJE,
row_number() over(order by a.ItemCode) as bh
into #ls
from Veh_IncomeFee a 
left join VehicleInfo b on a.VehicleNumber = b.VehicleNumber and a.[Owner]=b.[Owner]
where a.[Owner] =@p0 and a.[Status]=1 and isnull(a.VehicleNumber,'')<>''
and a.VehicleNumber=@p1
and CONVERT(varchar(100), a.PaymentDate, 23) = CONVERT(varchar(100), GETDATE(), 23)
order by Name

select Name,YSJE,SSJE,QKJE
from (
select * from #ls union 
select '合计' as name,isnull(sum(ysje),0),isnull(sum(ssje),0),isnull(sum(qkje),0),9999999 from #ls
) b
order by bh

";
                System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                cn.ConnectionString = db.Database.Connection.ConnectionString;
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = cn;
                cmd.CommandText = sql;
                // The company Id binds to @p0 as the owner and the plate to @p1.
                cmd.Parameters.AddRange(ToParameters(companyId, vehicleNumber));
                var adapter = new SqlDataAdapter(cmd);
                var dt = new DataTable();
                adapter.Fill(dt);
                bk.code = "0";
                bk.message = "查询当日收入明细成功";
                bk.datas = dt;
            }
            catch (Exception ex)
            {
                log.Error("查询当日收入明细信息出错，错误信息：", ex);
                bk.code = "-1";
                bk.message = ex.Message;
                bk.datas = null;
            }
            return bk;
        }
        #endregion
    }
}
