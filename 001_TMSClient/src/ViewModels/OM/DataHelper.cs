/*
 * Builds a DataTable from a sequence of objects by reflection, with one column for each public
 * property of T and one row for each non-null item.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TMS.Client.ViewModels.OM
{
    public static class DataHelper
    {
        public static DataTable GetDataTable<T>(this IEnumerable<T> list)
        {
            DataTable dtResult = new DataTable();
            List<System.Reflection.PropertyInfo> propertiyInfos = new List<System.Reflection.PropertyInfo>();
            Array.ForEach(typeof(T).GetProperties(), p =>
            {
                propertiyInfos.Add(p);
                // Column names are upper-cased, and Nullable<X> properties become X columns,
                // because a DataColumn cannot have a nullable type; null values are stored as
                // DBNull instead.
                dtResult.Columns.Add(p.Name.ToUpper(), Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            });
            foreach (T item in list)
            {
                if (item == null) continue;
                var dataRow = dtResult.NewRow();
                // Rows are filled by the original property name, which still finds the upper-cased
                // column because DataTable column lookup falls back to a case-insensitive match.
                propertiyInfos.ForEach(p => dataRow[p.Name] = p.GetValue(item, null) ?? DBNull.Value);
                dtResult.Rows.Add(dataRow);
            }
            return dtResult;
        }
    }
}
