/*
 * Bundles a status code and an error message, both plain strings, with a list of CheLiangEB rows.
 * Every property reads and writes its private backing field directly, so nothing is validated and
 * Table stays null until a caller assigns a list.
 */
using System.Collections.Generic;

namespace TMS.Core.Model
{
   public class CheLiangEBModel
    {
        private string _StatusCode;
        private string _ErrorMessage;
        private List<CheLiangEB> _Table;
        /// <summary>
        /// 状态码 0:成功， 1~100: SYS, 900~1000：business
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

        public List<CheLiangEB> Table
        {
            get { return _Table; }
            set { _Table = value; }
        }
    }
}
