/*
 * Wraps a single IData_XCI_OrgInfo payload in the same status code, error text, total count and
 * next page index fields that the other Gps models use.
 */
using TMS.Core.DataService;

namespace TMS.Core.Model
{
    public class GpsOrgInFoModel
    {
        private int _StatusCode;
        private string _ErrorText;
        private int _TotalCount;
        private int _NextPageIndex;
        private IData_XCI_OrgInfo _data;

        public int StatusCode { get => _StatusCode; set => _StatusCode = value; }
        public string ErrorText { get => _ErrorText; set => _ErrorText = value; }
        public int TotalCount { get => _TotalCount; set => _TotalCount = value; }
        public int NextPageIndex { get => _NextPageIndex; set => _NextPageIndex = value; }
        /// <summary>
        /// The field has no initializer, so Data is null until assigned.
        /// </summary>
        public IData_XCI_OrgInfo Data { get => _data; set => _data = value; }
    }
}
