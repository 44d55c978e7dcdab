/*
 * Plain data holder with no logic: a month number and a list of entries, each pairing a type name
 * with a vehicle count.
 */
using System.Collections.Generic;

namespace TMS.Core.Common
{
    public class CheckVeh
    {
        public class operation
        {
            private string typeNameC;
            public string typeName
            {
                get { return typeNameC; }
                set { typeNameC = value; }
            }

            private int vehCountC;
            public int vehCount
            {
                get { return vehCountC; }
                set { vehCountC = value; }
            }
        }

        private int monthConC;
        public int monthCon
        {
            get { return monthConC; }
            set { monthConC = value; }
        }

        /// <summary>
        /// The setter stores the list reference as given, so later changes by the caller show
        /// through contentC.
        /// </summary>
        private IList<operation> contentCon;
        public IList<operation> contentC
        {
            get { return contentCon; }
            set { contentCon = value; }
        }
    }
}
