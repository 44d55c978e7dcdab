/*
 * Serializable bundle of seven bool switches, two nullable decimals and two DataTables. The bools
 * default to false and the rest to null.
 */
using System;
using System.Data;

namespace TMS.Client.Models.Settings
{
    [Serializable]
    public class OrderInputPreSettingModel
    {
        public bool IsReadWeight { get; set; }

        public bool IsReadExpressModel { get; set; }

        public bool IsReadServiceType { get; set; }

        public bool IsReadDes { get; set; }

        public bool IsAutoPrint { get; set; }

        public bool IsElectronicBalanceWeight { get; set; }

        public bool IsReadOutVoice { get; set; }

        public decimal? WeightError { get; set; }
        public decimal? CostError { get; set; }

        /// <summary>
        /// DataTable is itself serializable, so both tables are carried along when this object is
        /// serialized.
        /// </summary>
        public DataTable BagNumData { get; set; }

        public DataTable BagRuleData { get; set; }
    }
}
