/*
 * Data holder for an express type: a nullable Id with a code and a name.
 */
namespace TMS.Client.Models
{
    /// <summary>
    /// 快递类型 (t_express_model)
    /// </summary>
    public class ExpressModel
    {
        public int? Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
