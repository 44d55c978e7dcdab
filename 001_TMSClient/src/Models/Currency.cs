/*
 * Pairs a currency name with an optional exchange rate.
 */
namespace TMS.Client.Models
{
    /// <summary>
    /// 币种和汇率 (t_currency)
    /// </summary>
    public class Currency
    {
        public string Name { get; set; }

        public decimal? ExchangeRate { get; set; }
    }
}
