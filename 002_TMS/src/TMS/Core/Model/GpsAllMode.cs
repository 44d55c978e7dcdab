/*
 * Describes a result made of a list of node entries. GpsAllModel wraps that list with status code,
 * error text, total count and next page index fields, and each GpsAllData entry names its parent
 * node by id.
 */
using System.Collections.Generic;

namespace TMS.Core.Model
{
    public class GpsAllModel
    {
        private int _StatusCode;
        private string _ErrorText;
        private int _TotalCount;
        private int _NextPageIndex;
        private List<GpsAllData> _data;

        public int StatusCode { get => _StatusCode; set => _StatusCode = value; }
        public string ErrorText { get => _ErrorText; set => _ErrorText = value; }
        public int TotalCount { get => _TotalCount; set => _TotalCount = value; }
        public int NextPageIndex { get => _NextPageIndex; set => _NextPageIndex = value; }
        /// <summary>
        /// The list field has no initializer, so Data stays null until something assigns a list.
        /// </summary>
        public List<GpsAllData> Data { get => _data; set => _data = value; }
    }

    public class GpsAllData
    {
        private bool _IsCar;
        private string _NodeID;
        private string _NodeText;
        private int _DataID;
        /// <summary>
        /// The parent id is a string while DataID is an int, so the two are not compared directly.
        /// </summary>
        private string _NodeParentID;
        private int _CarCount;
        private string _Children;
      
        public bool IsCar { get => _IsCar; set => _IsCar = value; }
        public string NodeID { get => _NodeID; set => _NodeID = value; }
        public string NodeText { get => _NodeText; set => _NodeText = value; }
        public int DataID { get => _DataID; set => _DataID = value; }
        public string NodeParentID { get => _NodeParentID; set => _NodeParentID = value; }
        public int CarCount { get => _CarCount; set => _CarCount = value; }
        /// <summary>
        /// Children is held as one string, not as a list of GpsAllData.
        /// </summary>
        public string Children { get => _Children; set => _Children = value; }
       
    }

   
}
