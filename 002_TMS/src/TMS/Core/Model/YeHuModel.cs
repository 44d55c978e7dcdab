/*
 * Carries one business-owner query reply: a status code, an error message and the rows of
 * IData_XCI_YeHu.
 */
using System.Collections.Generic;
using TMS.Core.DataService;

namespace TMS.Core.Model
{
    /// <summary>
    /// 运管平台业户查询结果: 状态码, 错误原因和业户列表
    /// </summary>
    public class YeHuModel
    {
        public string StatusCode { get; set; }
        public string ErrorMessage { get; set; }
        public List<IData_XCI_YeHu> Table { get; set; }
    }
}
