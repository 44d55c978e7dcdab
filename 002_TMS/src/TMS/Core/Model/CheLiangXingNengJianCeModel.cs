/*
 * Bundles a status code and an error message with a list of CheLiangXingNengJianCe rows. Each
 * property simply gets or sets its private field, nothing is validated or defaulted, and Table
 * remains null until a caller sets it.
 */
using System.Collections.Generic;

namespace TMS.Core.Model
{
   public class CheLiangXingNengJianCeModel
    {
        private string _StatusCode;
        private string _ErrorMessage;
        private List<CheLiangXingNengJianCe> _Table;
        /// <summary>
        /// 状态码
        /// </summary>
        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        /// <summary>
        /// 错误原因
        /// </summary>
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        public List<CheLiangXingNengJianCe> Table
        {
            get { return _Table; }
            set { _Table = value; }
        }
    }
}
