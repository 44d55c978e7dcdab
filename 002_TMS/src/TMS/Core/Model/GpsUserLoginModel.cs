/*
 * Three settable properties, two strings and a bool, with no validation.
 */
namespace TMS.Core.Model
{
    public class GpsUserLoginModel
    {
        public string UserName { get; set; }

        public string UserPwd { get; set; }

        public bool IsCarFlag { get; set; }
    }
}
