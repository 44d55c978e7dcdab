/*
 * Data holder for a destination. PostcodeExpression and PhoneExpression are only stored as text;
 * nothing in this class applies or checks them.
 */
namespace TMS.Client.Models
{
    /// <summary>
    /// 目的地 (t_des): 邮编和电话规则
    /// </summary>
    public class Destination
    {
        public int? Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Alias { get; set; }

        public string PostcodeExpression { get; set; }

        public string PhoneExpression { get; set; }
    }
}
