/*
 * Holds seven values for one exported row: six strings plus the DateTime 出货日期. All are plain
 * get/set properties with no validation or change notification.
 */
using System;

namespace TMS.Client.Models.ExcelModel
{
    public class OrderOutCheckOutExportExcel
    {
        /// <summary>
        /// Every string field here starts null until it is assigned.
        /// </summary>
        private string _总单单号;

        public string 总单单号
        {
            get { return _总单单号; }
            set { _总单单号 = value; }
        }

        /// <summary>
        /// 出货日期 is a non-nullable DateTime, so a row built without setting it carries
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        private DateTime _出货日期;

        public DateTime 出货日期
        {
            get { return _出货日期; }
            set { _出货日期 = value; }
        }

        private string _出货站点;

        public string 出货站点
        {
            get { return _出货站点; }
            set { _出货站点 = value; }
        }

        private string _服务方式;

        public string 服务方式
        {
            get { return _服务方式; }
            set { _服务方式 = value; }
        }

        private string _袋号;

        public string 袋号
        {
            get { return _袋号; }
            set { _袋号 = value; }
        }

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
