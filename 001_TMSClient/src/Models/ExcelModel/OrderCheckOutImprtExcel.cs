/*
 * Holds a pair of strings, 运单号 and 转单号, as plain get/set properties with no validation or change
 * notification; both start null.
 */
namespace TMS.Client.Models.ExcelModel
{
    public class OrderCheckOutImprtExcel
    {
        private string _运单号;

        public string 运单号
        {
            get { return _运单号; }
            set { _运单号 = value; }
        }

        private string _转单号;

        public string 转单号
        {
            get { return _转单号; }
            set { _转单号 = value; }
        }

    }
}
