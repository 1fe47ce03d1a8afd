/*
 * Turns one table of a DataSet into an array by running the loader on each row; an index past the
 * last table yields an empty array.
 */
using System;
using System.Data;

namespace DaldaVex.QueryTools.Extensions
{
    public static class DataSetExtensions
    {
        public static T[] LoadObjects<T>(this DataSet dataSet, Func<DataRow, T> loader, int tableIndex = 0)
        {
            if(dataSet.Tables.Count >= tableIndex + 1)
            {
                return (dataSet.Tables[tableIndex].LoadObjects(
                        loader: loader
                    ));
            }

            return (Array.Empty<T>());
        }
    }
}
