/*
 * Builds DataColumn objects for common grid helper columns: a selection flag, a row status, a
 * check result and display markers. Every property getter calls Create afresh, so each access
 * yields a new column. This matters because one DataColumn can belong to only one DataTable.
 */
using System;
using System.Data;

namespace TMS.Client.Utils
{
    public class DataColumnUtils
    {
        public static DataColumn Create(String columnName, object defaultValue)
        {
            DataColumn column = new DataColumn();
            column.ColumnName = columnName;
            column.DefaultValue = defaultValue;
            return column;
        }

        /// <summary>
        /// DefaultValue is left unset, so rows added without a value hold DBNull in this column.
        /// The IsSelected property uses this overload.
        /// </summary>
        public static DataColumn Create(String columnName)
        {
            DataColumn column = new DataColumn();
            column.ColumnName = columnName;
            return column;
        }
        public static DataColumn IsSelected
        {
            get
            {
                return DataColumnUtils.Create("IsSelected");
            }
        }
        public static DataColumn IsSelectedDefaultTrue
        {
            get
            {
                return DataColumnUtils.Create("IsSelected", true);
            }
        }

        public static DataColumn IsSelectedDefaultFalse
        {
            get
            {
                return DataColumnUtils.Create("IsSelected", false);
            }
        }

        public static DataColumn RowStatus
        {
            get
            {
                // RowStatus and CHECK_RESULT start every new row at 0. RowResult starts as an
                // empty string, and MapResult starts with an arrow marker.
                return DataColumnUtils.Create("RowStatus", 0);
            }
        }

        /// <summary>
        /// 校验结果列；0 未校验；1 校验通过；-1 校验失败
        /// </summary>
        public static DataColumn CHECK_RESULT
        {
            get
            {
                return DataColumnUtils.Create("CHECK_RESULT", 0);
            }
        }
        public static DataColumn RowResult
        {
            get
            {
                return DataColumnUtils.Create("RowResult", "");
            }
        }
        public static DataColumn MapResult
        {
            get
            {
                return DataColumnUtils.Create("MapResult", "→");
            }
        }
    }
}
