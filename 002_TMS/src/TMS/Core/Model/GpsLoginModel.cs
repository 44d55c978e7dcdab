/*
 * Carries the same status code, error text, total count and next page index fields as GpsAllModel,
 * but with a single GpsUserData object as its payload instead of a list.
 */
using TMS.Core.DataService;

namespace TMS.Core.Model
{
    public class GpsLoginModel
    {
        private int _StatusCode;
        private string _ErrorText;
        private int _TotalCount;
        private int _NextPageIndex;
        private GpsUserData _data;

        public int StatusCode { get => _StatusCode; set => _StatusCode = value; }
        public string ErrorText { get => _ErrorText; set => _ErrorText = value; }
        public int TotalCount { get => _TotalCount; set => _TotalCount = value; }
        public int NextPageIndex { get => _NextPageIndex; set => _NextPageIndex = value; }
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public GpsUserData Data { get => _data; set => _data = value; }

    }

   
}
