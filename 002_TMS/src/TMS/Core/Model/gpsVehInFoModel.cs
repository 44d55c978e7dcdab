/*
 * Carries one result of a paged query: a nullable status code, error text, a total count, the next
 * page index and a gpsVehInFoData payload, each exposed through a plain get/set property with no
 * checks.
 */
using System;

namespace TMS.Core.Model
{
    public class gpsVehInFoModel
    {
        /// <summary>
        /// Nullable, so a missing status stays null rather than reading as zero.
        /// </summary>
        private System.Nullable<int> statusCode;

        private string errorText;

        private System.Nullable<int> totalCount;

        /// <summary>
        /// The setter stores any value unchanged, including null or a negative number, and nothing
        /// ties it to TotalCount.
        /// </summary>
        private System.Nullable<int> nextPageIndex;

        private gpsVehInFoData data;

        /// <summary>
        /// 状态代码
        /// </summary>
        public System.Nullable<int> StatusCode
        {
            get
            {
                return this.statusCode;
            }
            set
            {
                this.statusCode = value;
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorText
        {
            get
            {
                return this.errorText;
            }
            set
            {
                this.errorText = value;
            }
        }

        /// <summary>
        /// 总数
        /// </summary>
        public System.Nullable<int> TotalCount
        {
            get
            {
                return this.totalCount;
            }
            set
            {
                this.totalCount = value;
            }
        }

        public System.Nullable<int> NextPageIndex
        {
            get
            {
                return this.nextPageIndex;
            }
            set
            {
                this.nextPageIndex = value;
            }
        }

        /// <summary>
        /// 数据
        /// </summary>
        public gpsVehInFoData Data
        {
            get
            {
                return this.data;
            }
            // Stores the reference as given, so a null is kept and returned by the getter.
            set
            {
                this.data = value;
            }
        }
    }
}
