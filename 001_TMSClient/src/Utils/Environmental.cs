/*
 * Process-wide static session details. DataRequest sends Account and Password as URL-encoded key
 * and secret headers, so both must be set before any data request.
 */
namespace TMS.Client.Utils
{
    public class Environmental
    {
        public static string Account { get; set; }
        public static string Password { get; set; }
        public static string Name { get; set; }
        public static string Permission { get; set; }
        public static string OrganizationName { get; set; }

        public static string OrganizationId { get; set; }
        public static string Phone { get; set; }
        public static string Email { get; set; }
    }
}
