/*
 * Maps every row of a DataTable through the loader, in row order, into a new array.
 */
using System;
using System.Data;
using System.Linq;

namespace DaldaVex.QueryTools.Extensions
{
    public static class DataTableExtensions
    {
        public static T[] LoadObjects<T>(this DataTable dataTable, Func<DataRow, T> loader) => dataTable.Rows.Cast<DataRow>().Select(
                loader
            ).ToArray();
    }
}
