/*
 * Checks a permission code against the comma-separated list in Environmental.Permission and
 * returns true only for an exact, case-sensitive match, so " b" after a space does not match "b".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;

namespace TMS.Client.Utils
{
    public class UserPermition
    {
        public static Boolean HasPermition(string aPermitionCode)
        {  
            
             List<string> permitionStringParams = (Environmental.Permission).Split(',').ToList();
            foreach (string code in permitionStringParams)
            {
                if (aPermitionCode.Equals(code))
                {
                    return true;
                }
            }
            return false;    
        }
    }
}
