
/*
 * Holds one record as a flat set of public string properties that any caller can read and write,
 * with no logic, validation or conversion of its own. An instance starts empty through the
 * parameterless constructor and is filled property by property, after which other code reads the
 * values back as plain text.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// Equals, GetHashCode and ToString are not overridden. Two instances with identical property
    /// values are therefore still unequal under == and Equals, which compare references, and
    /// ToString returns the type name rather than any field value.
    /// </summary>
    public class CheLinagData
    {
        /// <summary>
        /// Does nothing beyond creating the object, so every property starts as null. For example,
        /// new CheLinagData { CHEPAIHM = "A" } yields an object whose only non-null property is
        /// CHEPAIHM, holding "A".
        /// </summary>
        public CheLinagData()
        {
        }
        /// <summary>
        /// Each property is an auto-implemented string with a public getter and setter, so any
        /// text, an empty string or null is accepted unchanged. A value never assigned reads as
        /// null, while one set to an empty string reads as empty, so callers that test for missing
        /// data must check both.
        /// </summary>
        public string SUOSHUZHAN { get; set; }
        public string XUKEZHENGHAO { get; set; }
        public string YEHUMC { get; set; }
        public string CHELIANGSYND { get; set; }
        public string CHELIANGQSSJ { get; set; }
        public string CHELIANGJQZFFY { get; set; }
        public string CHELIANGYYXL { get; set; }
        public string JIJIAQH { get; set; }
        public string JIASHIY1 { get; set; }
        public string JIASHIY2 { get; set; }
        public string WEIXIANCLGTJCSJ { get; set; }
        public string CHENGWURY1 { get; set; }
        public string CHENGWURY2 { get; set; }
        public string CHELIANGJFZSSJ { get; set; }
        public string SYSJIGOUBH { get; set; }
        public string SYSGANGWEIBH { get; set; }
        public string SYSRENYUANBH { get; set; }
        /// <summary>
        /// SYSTEMDATE is kept as text like every other property. Nothing here parses it or checks
        /// its format, so whatever string a caller supplies is returned exactly as stored.
        /// </summary>
        public string SYSTEMDATE { get; set; }
        public string BIANHAO { get; set; }
        public string CHEPAIHM { get; set; }
        public string GPSYUNYINGGS { get; set; }
        public string FADONGJH { get; set; }
        public string JINGYINGLX { get; set; }
        public string CHELIANGDLYSZH { get; set; }
        public string ZUOWEIS { get; set; }
        public string CHELIANGZT { get; set; }
        public string SHIFUWP { get; set; }
        public string YEHUBH { get; set; }
        public string CHECHANG { get; set; }
        public string GOUCHERQ { get; set; }
        public string CHELIANGYS { get; set; }
        public string NIANSHENZT { get; set; }
        /// <summary>
        /// CHANGPAIXH and CHANGPAIXINGHAO further down are two separate properties, each with its
        /// own storage. Setting one leaves the other untouched, so code must assign each one it
        /// needs.
        /// </summary>
        public string CHANGPAIXH { get; set; }
        public string BEIZHU { get; set; }
        public string RANLIAOLX { get; set; }
        public string JINGYINGFW { get; set; }
        public string CHEPAIYS { get; set; }
        public string GPSCHEZHAIZGXH { get; set; }
        public string CHELIANGZP { get; set; }
        public string XINGZHENGQHBH { get; set; }
        public string WEITUODW { get; set; }
        public string KAISHIRQ { get; set; }
        public string CHEJIAH { get; set; }
        public string HUOCHELX { get; set; }
        public string CHEKUAN { get; set; }
        public string CHELIANGDJ { get; set; }
        public string HUOCHELB { get; set; }
        public string SHIFOUWTGL { get; set; }
        public string CANYINGSJ { get; set; }
        public string CHUCHANGRQ { get; set; }
        public string DANGANBH { get; set; }
        public string YOUWUGPS { get; set; }
        public string YUNGUANJGBH { get; set; }
        public string CHELIANGJSDJ { get; set; }
        public string YOUXIAOJZRQ { get; set; }
        public string HEDINGDW { get; set; }
        public string YOUXIAOQSRQ { get; set; }
        public string CHELIANGEJWHSJ { get; set; }
        public string FAZHENGRQ { get; set; }
        public string CHANGPAIXINGHAO { get; set; }
        public string CHEGAO { get; set; }
        public string CHEXING { get; set; }
        public string YUNYINGXLBH { get; set; }
        public string SUOSHUJG { get; set; }
        public string GOUCHEJG { get; set; }
        public string BANZHENGLB { get; set; }
        public string ZHUANGTAIKSRQ { get; set; }
        public string YEHULB { get; set; }
        public string YUNGUANJGMC { get; set; }
        public string CHELIANGLB { get; set; }
        public string XIANLUPH { get; set; }
        public string SHIFOUKT { get; set; }
        public string BIANGENGJL { get; set; }
        /// <summary>
        /// BIAOZHIP here and BIAOZHIPH further down are likewise independent, and nothing keeps
        /// their values in step.
        /// </summary>
        public string BIAOZHIP { get; set; }
        public string BAOFEISJ { get; set; }
        public string BAOFEIYY { get; set; }
        public string JINGYINGLB { get; set; }
        public string DANCHEXH { get; set; }
        public string ZUIHOUYCNSNF { get; set; }
        public string ZUIHOUYCNSSFTG { get; set; }
        public string ZUIHOUYCNSRQ { get; set; }
        public string CHENGYUNHWMC { get; set; }
        public string BIANGENZT { get; set; }
        public string NIANSHENSJ { get; set; }
        public string CHEJI { get; set; }
        public string CHEZHU { get; set; }
        public string GANTIXCJCSJ { get; set; }
        public string CHELIANGLX { get; set; }
        public string XIANLUYXRQ { get; set; }
        public string XIANLUYXJZRQ { get; set; }
        /// <summary>
        /// FUKAH and YFUKAHAO are separate properties too, and neither is derived from the other.
        /// </summary>
        public string FUKAH { get; set; }
        public string ERJIWHLB { get; set; }
        public string CHELIANGNSJG { get; set; }
        public string TINGKAOZD { get; set; }
        public string RIFABC { get; set; }
        public string BANXIANLX { get; set; }
        public string BANCHELB { get; set; }
        public string BIAOZHIPH { get; set; }
        public string JIAOFEIBH { get; set; }
        public string NIANSHENBH { get; set; }
        public string XINGNENGJXBH { get; set; }
        public string TOUBAOBH { get; set; }
        public string ERWEIBH { get; set; }
        public string CHELIANGZGBBCS { get; set; }
        public string JIAOFEIJE { get; set; }
        public string JIAOFEISJ { get; set; }
        public string JIAOFEIKSSJ { get; set; }
        public string JIAOFEIZZSJ { get; set; }
        public string JIAOFEIFFY { get; set; }
        public string XINGNENGJCDW { get; set; }
        public string XINGNJCJGDH { get; set; }
        public string XINGNENGJCRQ { get; set; }
        public string ERJIWHDH { get; set; }
        public string ERJIWHDW { get; set; }
        public string SHENYANFYJN { get; set; }
        public string SHENYANJBR { get; set; }
        public string SHENYANYSZYXX { get; set; }
        public string TOUBAOJE { get; set; }
        public string TOUBAOGSMC { get; set; }
        public string JUNGONGJYDH { get; set; }
        public string CHELIANGTBJZSJ { get; set; }
        public string CHELIANGTBQSSJ { get; set; }
        /// <summary>
        /// The five BEIZHU properties with numeric suffixes are declared here in the order 4, 3, 2,
        /// 1, with 5 placed among later members. They are unrelated to each other and to BEIZHU
        /// above, and the class never fills or combines one from another.
        /// </summary>
        public string BEIZHU4 { get; set; }
        public string BEIZHU3 { get; set; }
        public string BEIZHU2 { get; set; }
        public string BEIZHU1 { get; set; }
        /// <summary>
        /// FLAG is a string rather than a bool, so any text can be stored and this class enforces
        /// no particular value.
        /// </summary>
        public string FLAG { get; set; }
        public string SHENHESJ { get; set; }
        public string BEIZHU5 { get; set; }
        public string SUODINGZT { get; set; }
        public string HUANZHENGLX { get; set; }
        public string YIDONGLX { get; set; }
        public string SHENHER { get; set; }
        public string SHENHERBH { get; set; }
        public string SHENHEJGBH { get; set; }
        public string SHENHEJG { get; set; }
        public string ZHUXIAORQ { get; set; }
        public string JIESUOSJ { get; set; }
        public string HUANZHENGRQ { get; set; }
        public string GSPSFJG { get; set; }
        public string GPSZT { get; set; }
        public string GPSAZRQ { get; set; }
        public string GPSJZRQ { get; set; }
        public string ZHENGBEIZL { get; set; }
        public string ZONGZHONGL { get; set; }
        public string ZHONGDUANBH { get; set; }
        public string YFUKAHAO { get; set; }
        public string YANXUJYSPSJ { get; set; }
        public string YANXUJYJZRQ { get; set; }
        public string JINGYINGJZRQ { get; set; }
        public string ZHONGDIANZM { get; set; }
        public string QIDIANZM { get; set; }
        public string ZHONGSHENJG { get; set; }
        public string ZHONGSHENSJ { get; set; }
        public string TUJINGD { get; set; }
        public string ZHONGSHENXX { get; set; }
        /// <summary>
        /// RECORDDATE, like SYSTEMDATE, is only text. Because instances are mutable and passed by
        /// reference, any code holding the same object sees a later change to this or any other
        /// property.
        /// </summary>
        public string RECORDDATE { get; set; }

    }
}
