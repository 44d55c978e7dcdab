/*
 * Holds one record as a plain mutable object whose fourteen properties each read and write a
 * private field without validation. Twelve values are free-form strings and two are nullable
 * dates, and nothing here parses, trims or checks that the two dates are in order, so callers get
 * back exactly what they stored.
 */
namespace TMS.Core.DataService
{
    public class IData_XCI_YeHu
    {
        /// <summary>
        /// Backing field for the bianhao property. Unlike the other fields, its name ends in Value,
        /// but it is still set only through that property.
        /// </summary>
        private string bianHaoValue;

        private string suoShuZhan;

        private string xuKeZhengHao;

        private string yeHuMC;

        private string yeHuDiZhi;

        private string jingYingFanWei;

        private System.Nullable<System.DateTime> youXiaoQiShiRQ;

        private System.Nullable<System.DateTime> youXiaoZhongZhiRQ;

        private string anJianND;

        private string zongHeAJSJ;

        private string anJianJG;

        private string zhiLiangKHND;

        private string zhiLiangKHSJ;

        private string zhiLiangXYDJ;

        /// <summary>
        /// The public name is all lower case, unlike every other property in this class. C# member
        /// names are case-sensitive, so code that refers to this property by name, including
        /// reflection or name-based mapping, must use bianhao exactly.
        /// </summary>
        public string bianhao
        {
            get
            {
                return this.bianHaoValue;
            }
            set
            {
                this.bianHaoValue = value;
            }
        }

        public string SuoShuZhan
        {
            get
            {
                return this.suoShuZhan;
            }
            set
            {
                this.suoShuZhan = value;
            }
        }

        public string XuKeZhengHao
        {
            get
            {
                return this.xuKeZhengHao;
            }
            set
            {
                this.xuKeZhengHao = value;
            }
        }

        public string YeHuMC
        {
            get
            {
                return this.yeHuMC;
            }
            set
            {
                this.yeHuMC = value;
            }
        }

        public string YeHuDiZhi
        {
            get
            {
                return this.yeHuDiZhi;
            }
            set
            {
                this.yeHuDiZhi = value;
            }
        }

        public string JingYingFanWei
        {
            get
            {
                return this.jingYingFanWei;
            }
            set
            {
                this.jingYingFanWei = value;
            }
        }

        /// <summary>
        /// Nullable date: null means no value was given. The setter does not compare it with
        /// YouXiaoZhongZhiRQ, so an end earlier than the start is stored as is.
        /// </summary>
        public System.Nullable<System.DateTime> YouXiaoQiShiRQ
        {
            get
            {
                return this.youXiaoQiShiRQ;
            }
            set
            {
                this.youXiaoQiShiRQ = value;
            }
        }

        public System.Nullable<System.DateTime> YouXiaoZhongZhiRQ
        {
            get
            {
                return this.youXiaoZhongZhiRQ;
            }
            set
            {
                this.youXiaoZhongZhiRQ = value;
            }
        }

        public string AnJianND
        {
            get
            {
                return this.anJianND;
            }
            set
            {
                this.anJianND = value;
            }
        }

        /// <summary>
        /// AnJianND, ZongHeAJSJ and the fields after them are strings rather than typed values, so
        /// no format is enforced, and any value held in them comes back as text that must be parsed
        /// by whoever needs a typed value.
        /// </summary>
        public string ZongHeAJSJ
        {
            get
            {
                return this.zongHeAJSJ;
            }
            set
            {
                this.zongHeAJSJ = value;
            }
        }

        public string AnJianJG
        {
            get
            {
                return this.anJianJG;
            }
            set
            {
                this.anJianJG = value;
            }
        }

        public string ZhiLiangKHND
        {
            get
            {
                return this.zhiLiangKHND;
            }
            set
            {
                this.zhiLiangKHND = value;
            }
        }

        public string ZhiLiangKHSJ
        {
            get
            {
                return this.zhiLiangKHSJ;
            }
            set
            {
                this.zhiLiangKHSJ = value;
            }
        }

        public string ZhiLiangXYDJ
        {
            get
            {
                return this.zhiLiangXYDJ;
            }
            set
            {
                this.zhiLiangXYDJ = value;
            }
        }
    }
}
