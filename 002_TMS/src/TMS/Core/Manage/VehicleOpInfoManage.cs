/*
 * Declares an empty management class whose only member is a parameterless constructor.
 */
using System.Data.SqlClient;
using TMS.Core.DataService;

namespace TMS.Core.Manage
{
    public class VehicleOpInfoManage
    {
        public VehicleOpInfoManage()
        { 
        }
        
    }
}
