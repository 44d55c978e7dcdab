/*
 * Holds one result as four strings and a list of PeccancyDetailModel items, each behind a plain
 * get/set property with no checks or defaults.
 */
using System.Collections.Generic;

namespace TMS.Core.Model
{
    public class resultModel
    {
        /// <summary>
        /// Each backing field starts as null, so a property read before its setter runs returns
        /// null, not an empty string.
        /// </summary>
        string _lsprefix;
        public string lsprefix
        {
            get
            {
                return _lsprefix;
            }

            set
            {
                _lsprefix = value;
            }
        }

        string _lsnum;
        public string lsnum
        {
            get
            {
                return _lsnum;
            }

            set
            {
                _lsnum = value;
            }
        }

        string _carorg;
        public string carorg
        {
            get
            {
                return _carorg;
            }

            set
            {
                _carorg = value;
            }
        }

        string _usercarid;
        public string usercarid
        {
            get
            {
                return _usercarid;
            }

            set
            {
                _usercarid = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's list reference, so later changes to that list show
        /// through this property.
        /// </summary>
        IList<PeccancyDetailModel> _list;
        public IList<PeccancyDetailModel> list
        {
            get
            {
                return _list;
            }

            set
            {
                _list = value;
            }
        }
    }
}
