/*
 * Plain data shapes for the traffic-violation lookup: PeccancyModel wraps the reply with a message
 * and a result object, and PeccancyDetailModel holds one violation record.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// 违章查询接口的返回结果: msg 为空表示成功
    /// </summary>
    public class PeccancyModel
    {
        public string msg { get; set; }

        public resultModel result { get; set; }
    }

    /// <summary>
    /// 一条违章记录 (与 DataService.Peccancy 的各列对应)
    /// </summary>
    public class PeccancyDetailModel
    {
        /// <summary>
        /// Every field is a string, including the amounts, points and coordinates, so callers must
        /// parse price, score, lat and lng themselves.
        /// </summary>
        public string time { get; set; }
        public string address { get; set; }
        public string content { get; set; }
        public string legalnum { get; set; }
        public string price { get; set; }
        public string score { get; set; }
        public string illegalid { get; set; }
        public string number { get; set; }
        public string agency { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string town { get; set; }
        public string lat { get; set; }
        public string lng { get; set; }
    }
}
