/*
 * Stores a vehicle record as a plain mutable object. Its fields cover the vehicle and owner
 * identity, registration details, and pairs of fields named as old and new values for phones,
 * address, vehicle number, name and identity number, plus remark, status and audit fields. Every
 * property only reads or writes its own private field, with no validation or side effect. Old and
 * new values sit side by side, and nothing here copies a new value over a current one. Carrying
 * out any change they describe is left to the code that uses the object.
 */
namespace TMS.Core.DataService {
    using System;
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System.Data.Odbc;
    using NHibernate;
    using log4net;
    using NHibernate.Transform;
    using System.Data.SqlTypes;
    using NHibernate.Linq;

    /// <summary>
    /// Has no constructor parameters and no required fields, so a half-filled instance is as valid
    /// to this class as a complete one.
    /// </summary>
    public class Veh_Transfer
    {
        /// <summary>
        /// A non-nullable long that defaults to 0 until assigned.
        /// </summary>
        private long _Id;

        /// <summary>
        /// VehID is a string rather than a number, so any text, including empty or null, is
        /// accepted without parsing.
        /// </summary>
        private string _VehID;

        private string _ProNumber;

        private string _VehicleOwner;

        /// <summary>
        /// IdentityType and IdentityNo are independent fields, and nothing checks that the number
        /// fits the type.
        /// </summary>
        private string _IdentityType;

        private string _IdentityNo;

        private string _GetMethod;

        private string _RegisterOrg;

        /// <summary>
        /// Nullable and not compared with CreatedDate or any other date in this class.
        /// </summary>
        private Nullable<DateTime> _RegisterDate;

        /// <summary>
        /// Kept separately from NewVehicleNumber; with VehicleNumber "A" and NewVehicleNumber "B",
        /// both values remain until a caller copies one over the other.
        /// </summary>
        private string _VehicleNumber;

        private string _Remark;

        /// <summary>
        /// Any int or null is accepted; this class gives the value no meaning.
        /// </summary>
        private Nullable<int> _Status;

        private string _Owner;

        /// <summary>
        /// Like the other audit fields, this is never filled automatically, and UpdatedDate does
        /// not change when other properties are set.
        /// </summary>
        private string _CreatedBy;

        private Nullable<DateTime> _CreatedDate;

        private string _UpdatedBy;

        private Nullable<DateTime> _UpdatedDate;

        /// <summary>
        /// The "Old" contact fields are stored as given and are not derived from any other field of
        /// this class.
        /// </summary>
        private string _OldPhone1;

        private string _OldPhone2;

        private string _OldAddress;

        /// <summary>
        /// Setting a "New" contact field leaves its "Old" partner unchanged, so both values can be
        /// read back together.
        /// </summary>
        private string _NewPhone1;

        private string _NewPhone2;

        private string _NewAddress;

        private string _NewVehicleNumber;

        /// <summary>
        /// This class has no field named OldName; VehicleOwner is a separate field, and setting
        /// NewName leaves it as it was.
        /// </summary>
        private string _NewName;

        /// <summary>
        /// Independent of IdentityNo and IdentityType; a new number is stored without checking it
        /// against the existing identity type.
        /// </summary>
        private string _NewIdentityNo;

        /// <summary>
        /// Leaves every string and nullable field null and Id at 0.
        /// </summary>
        public Veh_Transfer()
        {
        }

        public long Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        public string VehID
        {
            get
            {
                return this._VehID;
            }
            set
            {
                this._VehID = value;
            }
        }

        public string ProNumber
        {
            get
            {
                return this._ProNumber;
            }
            set
            {
                this._ProNumber = value;
            }
        }

        public string VehicleOwner
        {
            get
            {
                return this._VehicleOwner;
            }
            set
            {
                this._VehicleOwner = value;
            }
        }

        public string IdentityType
        {
            get
            {
                return this._IdentityType;
            }
            set
            {
                this._IdentityType = value;
            }
        }

        public string IdentityNo
        {
            get
            {
                return this._IdentityNo;
            }
            set
            {
                this._IdentityNo = value;
            }
        }

        public string GetMethod
        {
            get
            {
                return this._GetMethod;
            }
            set
            {
                this._GetMethod = value;
            }
        }

        public string RegisterOrg
        {
            get
            {
                return this._RegisterOrg;
            }
            set
            {
                this._RegisterOrg = value;
            }
        }

        public Nullable<DateTime> RegisterDate
        {
            get
            {
                return this._RegisterDate;
            }
            set
            {
                this._RegisterDate = value;
            }
        }

        public string VehicleNumber
        {
            get
            {
                return this._VehicleNumber;
            }
            set
            {
                this._VehicleNumber = value;
            }
        }

        public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this._Remark = value;
            }
        }

        public Nullable<int> Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        public string Owner
        {
            get
            {
                return this._Owner;
            }
            set
            {
                this._Owner = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this._CreatedBy = value;
            }
        }

        public Nullable<DateTime> CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
            }
        }

        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this._UpdatedBy = value;
            }
        }

        public Nullable<DateTime> UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this._UpdatedDate = value;
            }
        }

        public string OldPhone1
        {
            get
            {
                return this._OldPhone1;
            }
            set
            {
                this._OldPhone1 = value;
            }
        }

        public string OldPhone2
        {
            get
            {
                return this._OldPhone2;
            }
            set
            {
                this._OldPhone2 = value;
            }
        }

        public string OldAddress
        {
            get
            {
                return this._OldAddress;
            }
            set
            {
                this._OldAddress = value;
            }
        }

        public string NewPhone1
        {
            get
            {
                return this._NewPhone1;
            }
            set
            {
                this._NewPhone1 = value;
            }
        }

        public string NewPhone2
        {
            get
            {
                return this._NewPhone2;
            }
            set
            {
                this._NewPhone2 = value;
            }
        }

        public string NewAddress
        {
            get
            {
                return this._NewAddress;
            }
            set
            {
                this._NewAddress = value;
            }
        }

        /// <summary>
        /// Returns only what was last assigned; VehicleNumber does not take this value
        /// automatically.
        /// </summary>
        public string NewVehicleNumber
        {
            get
            {
                return this._NewVehicleNumber;
            }
            set
            {
                this._NewVehicleNumber = value;
            }
        }

        public string NewName
        {
            get
            {
                return this._NewName;
            }
            set
            {
                this._NewName = value;
            }
        }

        /// <summary>
        /// As with the other properties, the setter stores the value unchanged, with no trimming or
        /// format check.
        /// </summary>
        public string NewIdentityNo
        {
            get
            {
                return this._NewIdentityNo;
            }
            set
            {
                this._NewIdentityNo = value;
            }
        }
    }
}
