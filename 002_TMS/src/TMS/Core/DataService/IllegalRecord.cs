/*
 * Holds one record as a plain mutable object whose properties pass values to and from private
 * fields unchanged. Apart from Id, which is a long, and the two nullable audit dates, every value
 * is a string, so fields such as Time, Price, Score and UpdateTime hold text that this class never
 * parses or checks, and a caller must convert them and handle bad text itself.
 */
namespace TMS.Core.DataService
{
    public class IllegalRecord
    {
        private long id;

        /// <summary>
        /// Backing field for I_Id. The property name has an underscore that the field lacks, so
        /// code that works by name must use I_Id.
        /// </summary>
        private string iId;

        private string vehicleNum;

        private string number;

        /// <summary>
        /// time is text, not a DateTime, so any ordinal sorting or comparing by it orders records
        /// as strings: for example, "10" sorts before "9".
        /// </summary>
        private string time;

        private string address;

        private string agency;

        private string iContent;

        private string legalnum;

        /// <summary>
        /// price and score are strings, so arithmetic on them needs parsing first, and text such as
        /// an empty string makes int.Parse or decimal.Parse throw FormatException.
        /// </summary>
        private string price;

        private string score;

        private string remark;

        private string status;

        /// <summary>
        /// updateTime is a string and updateDate a nullable DateTime. They are independent, so
        /// setting one leaves the other as it was.
        /// </summary>
        private string updateTime;

        private string createBy;

        private System.Nullable<System.DateTime> createDate;

        private string updateBy;

        private System.Nullable<System.DateTime> updateDate;

        /// <summary>
        /// Defaults to 0 because long is not nullable, so an unset record and one whose Id is 0
        /// look the same.
        /// </summary>
        public long Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string I_Id
        {
            get
            {
                return this.iId;
            }
            set
            {
                this.iId = value;
            }
        }

        public string VehicleNum
        {
            get
            {
                return this.vehicleNum;
            }
            set
            {
                this.vehicleNum = value;
            }
        }

        public string Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }

        public string Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }

        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        public string Agency
        {
            get
            {
                return this.agency;
            }
            set
            {
                this.agency = value;
            }
        }

        public string IContent
        {
            get
            {
                return this.iContent;
            }
            set
            {
                this.iContent = value;
            }
        }

        public string Legalnum
        {
            get
            {
                return this.legalnum;
            }
            set
            {
                this.legalnum = value;
            }
        }

        public string Price
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        public string Score
        {
            get
            {
                return this.score;
            }
            set
            {
                this.score = value;
            }
        }

        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = value;
            }
        }

        /// <summary>
        /// Status is a free string, and no set of allowed values is enforced here.
        /// </summary>
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public string UpdateTime
        {
            get
            {
                return this.updateTime;
            }
            set
            {
                this.updateTime = value;
            }
        }

        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }

        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this.createDate;
            }
            set
            {
                this.createDate = value;
            }
        }

        public string UpdateBy
        {
            get
            {
                return this.updateBy;
            }
            set
            {
                this.updateBy = value;
            }
        }

        public System.Nullable<System.DateTime> UpdateDate
        {
            get
            {
                return this.updateDate;
            }
            set
            {
                this.updateDate = value;
            }
        }
    }
}
