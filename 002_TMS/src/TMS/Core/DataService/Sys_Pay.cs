/*
 * Holds one payment record as plain settable properties. These are a subject, type, order number,
 * the PayMehod string, seller and buyer account strings, total money, pay time and result,
 * followed by the shared remark, status, owner and created/updated by and date columns. Every
 * property reads and writes only its own backing field, with no validation, conversion, defaulting
 * or cross-field checks, so keeping the fields consistent with each other is up to the caller. No
 * constructor is declared, so a new instance has Id 0 and every other member null.
 */
using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// A reference type, so copying a variable shares one set of fields, and a change made through
    /// one reference shows through every other.
    /// </summary>
    public class Sys_Pay
    {
        /// <summary>
        /// A plain long rather than long?, so an unassigned record reads as 0 rather than null,
        /// unlike the nullable value columns below.
        /// </summary>
        private long _id;
        /// <summary>
        /// 摘要
        /// </summary>
        private string _subject;
        /// <summary>
        /// 类型
        /// </summary>
        private string _type;
        /// <summary>
        /// 订单号
        /// </summary>
        private string _orderno;
        /// <summary>
        /// 第三方金融机构
        /// </summary>
        private string _paymehod;
        /// <summary>
        ///卖登台商户支付宝或财付通帐号
        /// </summary>
        private string _selleraccount;
        /// <summary>
        ///买登台商户支付宝或财付通帐号
        /// </summary>
        private string _buyeraccount;
        /// <summary>
        ///总金额
        /// </summary>
        private Nullable<decimal> _totalmoney;
        /// <summary>
        /// 付款时间
        /// </summary>
        private Nullable<DateTime> _paydate;
        /// <summary>
        ///支付结果
        /// </summary>
        private string _payresult;

        /// <summary>
        /// Remark
        /// </summary>
        private string _remark;

        /// <summary>
        /// Status
        /// </summary>
        private Nullable<int> _status;
        /// <summary>
        /// Owner
        /// </summary>
        private string _owner;
        /// <summary>
        /// CreatedBy
        /// </summary>
        private string _createdby;
        /// <summary>
        /// CreatedDate
        /// </summary>
        private Nullable<DateTime> _createddate;
  
        /// <summary>
        /// UpdatedBy
        /// </summary>
        private string _updatedby;
        /// <summary>
        /// UpdatedDate
        /// </summary>
        private Nullable<DateTime> _updateddate;

        public long Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Subject
        {
            get
            {
                return _subject;
            }

            set
            {
                _subject = value;
            }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get
            {
                return _orderno;
            }

            set
            {
                _orderno = value;
            }
        }
        /// <summary>
        /// 第三方金融机构
        /// </summary>
        public string PayMehod
        {
            get
            {
                return _paymehod;
            }

            set
            {
                _paymehod = value;
            }
        }
        /// <summary>
        /// Passes _selleraccount through unchanged; the string is neither trimmed nor checked, so
        /// an empty string and null stay distinct.
        /// </summary>
        public string SellerAccount
        {
            get
            {
                return _selleraccount;
            }

            set
            {
                _selleraccount = value;
            }
        }
        /// <summary>
        /// Same pass-through as SellerAccount, applied to the _buyeraccount field.
        /// </summary>
        public string BuyerAccount
        {
            get
            {
                return _buyeraccount;
            }

            set
            {
                _buyeraccount = value;
            }
        }
        /// <summary>
        /// decimal? keeps base-10 amounts exact, so 0.1 plus 0.2 sums to exactly 0.3. Null means
        /// the amount was never set, which differs from an explicit 0.
        /// </summary>
        public Nullable<decimal> TotalMoney
        {
            get
            {
                return _totalmoney;
            }

            set
            {
                _totalmoney = value;
            }
        }
        /// <summary>
        /// Stored as given, including its DateTimeKind, with no time-zone conversion here. A local
        /// value and a UTC value for the same instant therefore compare as different times.
        /// </summary>
        public Nullable<DateTime> PayDate
        {
            get
            {
                return _paydate;
            }

            set
            {
                _paydate = value;
            }
        }
        /// <summary>
        /// Free-form string; nothing here ties it to Status, so the two can disagree unless the
        /// caller keeps them in step.
        /// </summary>
        public string PayResult
        {
            get
            {
                return _payresult;
            }

            set
            {
                _payresult = value;
            }
        }

        /// <summary>
        /// Remark
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }

            set
            {
                _remark = value;
            }
        }
        /// <summary>
        /// Status
        /// </summary>
        public Nullable<int> Status
        {
            // Any int is accepted, and null stays apart from 0, so a test such as Status == 0 is
            // false for records whose status was never set.
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }
        /// <summary>
        /// Owner
        /// </summary>
        public string Owner
        {
            get
            {
                return _owner;
            }

            set
            {
                _owner = value;
            }
        }
        /// <summary>
        /// CreatedBy
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return _createdby;
            }

            set
            {
                _createdby = value;
            }
        }
        /// <summary>
        /// CreatedDate
        /// </summary>
        public Nullable<DateTime> CreatedDate
        {
            get
            {
                return _createddate;
            }

            // Not filled in automatically. With no constructor or setter logic, CreatedDate stays
            // null until the caller assigns it, and the same holds for UpdatedDate below.
            set
            {
                _createddate = value;
            }
        }
        /// <summary>
        /// UpdatedBy
        /// </summary>
        public string UpdatedBy
        {
            get
            {
                return _updatedby;
            }

            set
            {
                _updatedby = value;
            }
        }
        /// <summary>
        /// UpdatedDate
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get
            {
                return _updateddate;
            }

            set
            {
                _updateddate = value;
            }
        }
    }
}
