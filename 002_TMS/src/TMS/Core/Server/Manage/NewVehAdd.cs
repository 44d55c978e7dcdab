/*
 * Records a new vehicle arrival with its fees under a freshly numbered receipt, edits existing
 * arrival records, and queries them by owner, name or id. Every method uses the single context
 * held in the db field. The create and update methods each run inside a TransactionScope, so
 * either all of their saves are kept or none are. The number registered as a receipt is the same
 * one stamped on the arrival record and its fee rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using TMS.Core.Utility;
using System.Transactions;

namespace TMS.Core.Server.Manage
{
    public class NewVehAdd
    {
        /// <summary>
        /// One context per instance, shared by every method, so entities saved in one call stay
        /// tracked for later calls on the same object.
        /// </summary>
        private Entities db = new Entities();
        /// <summary>
        /// 新车到达并收费
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public Veh_NewVeh createNewVeh(IList<Object> list)
        {
            try
            {
                using (TransactionScope tran = new TransactionScope())
                {
                    // list[0] holds the vehicle JSON and list[1] the fee-list JSON; both are read
                    // as strings.
                    Veh_NewVeh model = JsonUtils.DeserializeJsonToObject<Veh_NewVeh>(list[0].ToString());
                    
                    //添加新车到达信息
                    //---获取收款单号
                    ReceiptNumberManage rm = new ReceiptNumberManage();
                    long Num = rm.GetMaxNumberByType(new ReceiptNumber { Owner = model.Owner, BillType = (int)BillTypeEnum.收款单  });
                    // The long is zero-padded to eight digits, so 123 becomes "00000123".
                    String billNumber = Num.ToString().PadLeft(8, '0');
                    //----
                    model.UpdatedDate = DateTime.Now;
                    model.CreatedDate = DateTime.Now;
                    model.ReceiptNum = billNumber;
                    db.Veh_NewVeh.Add(model);
                    // This save comes before the fee loop so that any store-generated model.Id is
                    // set when the fees read it.
                    db.SaveChanges();
                    //保存收费信息,绑定单号
                    IList<Veh_IncomeFee> incFee = JsonUtils.DeserializeJsonToList<Veh_IncomeFee>(list[1].ToString());
                    for (int i = 0; i < incFee.Count; i++)
                    {
                        incFee[i].ReceiptNumber = billNumber;
                        incFee[i].VehicleId = model.Id;
                        db.Veh_IncomeFee.Add(incFee[i]);
                    }
                    db.SaveChanges();
                    //添加单据编号
                    ReceiptNumber bill = new ReceiptNumber();
                    bill.BillType = (int)BillTypeEnum.收款单;
                    bill.CreatedBy = model.CreatedBy;
                    bill.CreatedDate = DateTime.Now;
                    bill.Id = 0;
                    // This turns the padded text back into the number, so "00000123" is stored as
                    // 123 with the receipt type and owner.
                    bill.Number = Convert.ToInt64(billNumber);
                    bill.Owner = model.Owner;
                    bill.Remark = "编号";
                    bill.Status = 1;
                    bill.UpdatedBy = model.UpdatedBy;
                    bill.UpdatedDate = model.UpdatedDate;
                    db.ReceiptNumber.Add(bill);
                    db.SaveChanges();
                    // Without Complete, disposing the scope rolls back all three saves.
                    tran.Complete();
                    return model;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Veh_NewVeh updateNewVeh(Veh_NewVeh model)
        {
            try
            {
                using (TransactionScope tran = new TransactionScope())
                {
                    // Add and then setting the state to Modified makes the save an UPDATE of the
                    // existing row rather than an INSERT.
                    db.Veh_NewVeh.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    tran.Complete();
                    return model;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 新车修改
        /// </summary>
        /// <param name="vehnum"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public String updateNewVeh(string vehnum, string id)
        {
            try
            {
                using (TransactionScope tran = new TransactionScope())
                {
                    // The id arrives as a string, so it is compared with the key's text form.
                    var model = db.Veh_NewVeh.Where(m => m.Id.ToString() == id).SingleOrDefault();
                    if (model != null)
                    {
                        model.VehNum = vehnum;
                        db.SaveChanges();
                        var veh_incFees = db.Veh_IncomeFee.Where(vi => vi.ReceiptNumber == model.ReceiptNum);
                        if (veh_incFees != null && veh_incFees.Count() > 0)
                        {
                            // First throws when no in-stock vehicle matches the number and owner.
                            // The exception skips Complete, so the VehNum change saved above is
                            // rolled back too.
                            var temp = db.VehicleInfo.First(v => (v.VehicleNumber == vehnum && v.Owner == model.Owner && v.Status == (int)StockStatus.库内车辆));
                            foreach (var incfee in veh_incFees)
                            {
                                incfee.VehicleId = temp.Id;
                                incfee.VehicleNumber = vehnum;
                                db.Veh_IncomeFee.Add(incfee);
                                // Re-marking each tracked fee as Modified updates it in place
                                // under the newly found vehicle.
                                db.Entry(incfee).State = System.Data.Entity.EntityState.Modified;
                            }
                            db.SaveChanges();
                        }
                    }
                    else
                    {
                        // Returning here leaves the scope without Complete, but nothing has been
                        // changed at this point.
                        return "fail";
                    }
                    tran.Complete();
                    return "ok";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 通过名称获取对象
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public IEnumerable<Veh_NewVeh> getDataByName(String name, String owner)
        {
            try
            {
                // A null or empty name matches every record of the owner.
                if (String.IsNullOrEmpty(name))
                {
                    var ser = from m in db.Veh_NewVeh where m.Owner == owner select m;
                    // The query runs only when it is enumerated, and it uses the shared context
                    // then.
                    return ser;
                }
                else
                {
                    var ser = from m in db.Veh_NewVeh where m.OwnName.Contains(name)  && m.Owner == owner select m;
                    return ser;
                }
               
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Veh_NewVeh getNewVehDataById(Int64 Id)
        {
            Veh_NewVeh newVeh;
            try
            {
                // Returns null when no record has this Id.
                newVeh = db.Veh_NewVeh.FirstOrDefault(n => n.Id == Id);
            }
            catch (Exception)
            {

                throw;
            }
            return newVeh;
        }
    }
}
