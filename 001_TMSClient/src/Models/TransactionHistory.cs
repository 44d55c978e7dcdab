/*
 * Two plain data classes: TransactionHistory carries one page of results plus its paging details,
 * and each History in its list is one entry with amount fields and text metadata.
 */
using System.Collections.Generic;

namespace TMS.Client.Models
{
    public class TransactionHistory
    {
        /// <summary>
        /// Every paging value, counts and flags alike, is typed string. A caller needs for example
        /// int.Parse(total) or bool.Parse(isLastPage) before using one as a number or flag.
        /// </summary>
        public string pageNum { get; set; }
        public string pageSize { get; set; }
        public string size { get; set; }
        public string startRow { get; set; }
        public string endRow { get; set; }
        public string total { get; set; }
        public string pages { get; set; }
        public List<History> list { get; set; }
        public string prePage { get; set; }
        public string nextPage { get; set; }
        public string isFirstPage { get; set; }
        public string isLastPage { get; set; }
        public string hasPreviousPage { get; set; }
        public string hasNextPage { get; set; }
        public string navigatePages { get; set; }
        /// <summary>
        /// navigatepageNums is typed object, so its shape is not fixed here and callers must
        /// inspect or cast it.
        /// </summary>
        public object navigatepageNums { get; set; }
        public string navigateFirstPage { get; set; }
        public string navigateLastPage { get; set; }
        public string firstPage { get; set; }
        public string lastPage { get; set; }
    }

    public class History
    {
        public string id { get; set; }
        public string accountId { get; set; }
        /// <summary>
        /// The three amounts are decimal?, so any of them may be null; createDate is a string and
        /// is not parsed here.
        /// </summary>
        public decimal? amount { get; set; }
        public decimal? beforeAmount { get; set; }
        public decimal? afterAmount { get; set; }
        public string systemCode { get; set; }
        public string transactionType { get; set; }
        public string createUser { get; set; }
        public string createDate { get; set; }
        public string memo { get; set; }
        public string referenceNo { get; set; }
        public decimal? systemAccount { get; set; }
    }
}
