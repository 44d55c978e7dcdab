/*
 * Plain data holder with no mapping attributes, carrying a node's string id, text and parent id
 * plus a car flag, a car count and an integer data id. Children is typed as a string, not a
 * collection of nodes.
 */
namespace TMS.Core.Model
{
    public class gpsAllData
    {
        bool _IsCar;

        public bool IsCar
        {
            get { return _IsCar; }
            set { _IsCar = value; }
        }
        string _NodeID;

        public string NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }
        string _NodeText;

        public string NodeText
        {
            get { return _NodeText; }
            set { _NodeText = value; }
        }
        /// <summary>
        /// An int, unlike the string NodeID above, so the two ids cannot be compared directly.
        /// </summary>
        int _DataID;

        public int DataID
        {
            get { return _DataID; }
            set { _DataID = value; }
        }
        string _NodeParentID;

        public string NodeParentID
        {
            get { return _NodeParentID; }
            set { _NodeParentID = value; }
        }
        /// <summary>
        /// Defaults to 0 when a node is created without a count.
        /// </summary>
        int _CarCount;

        public int CarCount
        {
            get { return _CarCount; }
            set { _CarCount = value; }
        }
        string _Children;

        public string Children
        {
            get { return _Children; }
            set { _Children = value; }
        }
    }
}
