namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 站点转发的一票: 袋号, 运单号, 发出和收到的件数, 是否匹配
    /// </summary>
    public class SiteForwardingItem
    {
        public int? id;
        public string waybillNum;
        public string bagNum;
        public int? match;
        public int? sendPieces;
        public int? receivePieces;
    }
}
