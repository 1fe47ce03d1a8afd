/*
 * Exception whose message names the key that failed to parse from a data row.
 */
using System;

// ReSharper disable CheckNamespace
namespace DaldaVex.QueryTools.Exceptions
{
    public class DataRowParseException : Exception
    {
        public DataRowParseException(string key) : base("Failed to parse " + key + " from data row")
        {
        }
    }
}
