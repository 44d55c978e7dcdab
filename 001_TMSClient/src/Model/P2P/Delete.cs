namespace TMS.Client.Model.P2P
{
    /// <summary>
    /// 删除请求 (OutGoodsTotalOrdersViewModel.Delete 发往 /price/deleteItem 的参数, 调用方不设任何字段)
    /// </summary>
    public class Delete
    {
    }
}
