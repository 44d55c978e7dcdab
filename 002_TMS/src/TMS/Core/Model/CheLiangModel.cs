/*
 * Wraps a status code, an error message and a list of IData_XCI_CheLiang rows into one result.
 */
using System.Collections.Generic;
using TMS.Core.DataService;

namespace TMS.Core.Model
{
    public class CheLiangModel
    {
        public string StatusCode { get; set; }
        public string ErrorMessage { get; set; }
        public List<IData_XCI_CheLiang> Table { get; set; }
    }
}
