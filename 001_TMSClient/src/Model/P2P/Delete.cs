namespace TMS.Client.Model.P2P
{
    /// <summary>
    /// 删除请求 (OutGoodsTotalOrdersViewModel.Delete 发往 /order/delete 的每一项, 即 {"id": 订单id})
    /// </summary>
    public class Delete
    {
        public long id;
    }
}
