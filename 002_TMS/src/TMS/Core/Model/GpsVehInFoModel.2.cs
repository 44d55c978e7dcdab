/*
 * Plain data holders: a response wrapper with nullable status code, error text, paging counts and
 * a gpsVehInFoData payload, plus a string user/key/value triple.
 */
namespace TMS.Core.Model
{
    public class GpsVehInFoModel
    {
        /// <summary>
        /// Nullable, so a missing code stays null rather than zero.
        /// </summary>
        public int? StatusCode { get; set; }

        public string ErrorText { get; set; }
        /// <summary>
        /// 总条数
        /// </summary>
        public int? TotalCount { get; set; }
        /// <summary>
        /// 下一页序号
        /// </summary>
        public int? NextPageIndex { get; set; }
        public gpsVehInFoData Data { get; set; }
    }


    public class SetModel
    {
        public string userId { get; set; }
        public string key { get; set; }
        public string value { get; set; }
    }
}
