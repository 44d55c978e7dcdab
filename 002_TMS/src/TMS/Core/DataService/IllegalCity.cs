/*
 * Holds one record as a plain mutable object: each property reads and writes a private field with
 * no checks, and the class has no behaviour of its own. Id is a non-nullable long, so an instance
 * that was never given one reads 0, while the strings and the three dates read null until set.
 */
namespace TMS.Core.DataService
{
    public class IllegalCity
    {
        /// <summary>
        /// Because 0 is also the default, a record whose Id is 0 cannot be told apart from one that
        /// was never given an Id.
        /// </summary>
        private long id;

        private string pinYin;

        /// <summary>
        /// FrameNo, EngineNo and ImgCode are stored as given, and an empty string and null are kept
        /// as different values.
        /// </summary>
        private string frameNo;

        private string engineNo;

        private string imgCode;

        private string province;

        private string city;

        /// <summary>
        /// Lsprefix and LsNum are two separate strings, and nothing here joins or validates them,
        /// so a caller that needs both must combine them itself.
        /// </summary>
        private string lsprefix;

        private string lsNum;

        private string remark;

        /// <summary>
        /// updteTime keeps the spelling shown. It is separate from updateDate, and neither setter
        /// changes the other, so the two can disagree.
        /// </summary>
        private System.Nullable<System.DateTime> updteTime;

        private string createBy;

        private System.Nullable<System.DateTime> createDate;

        private string updateBy;

        private System.Nullable<System.DateTime> updateDate;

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

        public string PinYin
        {
            get
            {
                return this.pinYin;
            }
            set
            {
                this.pinYin = value;
            }
        }

        public string FrameNo
        {
            get
            {
                return this.frameNo;
            }
            set
            {
                this.frameNo = value;
            }
        }

        public string EngineNo
        {
            get
            {
                return this.engineNo;
            }
            set
            {
                this.engineNo = value;
            }
        }

        public string ImgCode
        {
            get
            {
                return this.imgCode;
            }
            set
            {
                this.imgCode = value;
            }
        }

        public string Province
        {
            get
            {
                return this.province;
            }
            set
            {
                this.province = value;
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        public string Lsprefix
        {
            get
            {
                return this.lsprefix;
            }
            set
            {
                this.lsprefix = value;
            }
        }

        public string LsNum
        {
            get
            {
                return this.lsNum;
            }
            set
            {
                this.lsNum = value;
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
        /// The public property keeps the same spelling, so code that refers to it by name must use
        /// UpdteTime, not UpdateTime.
        /// </summary>
        public System.Nullable<System.DateTime> UpdteTime
        {
            get
            {
                return this.updteTime;
            }
            set
            {
                this.updteTime = value;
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
