/*
 * Wraps a single string Value as a result object, with no other members.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// 示例返回值对象
    /// </summary>
    public class SetResultModel
    {
        public string Value { get; set; }
    }
}
