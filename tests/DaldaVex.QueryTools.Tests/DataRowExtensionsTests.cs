using System;
using System.Data;
using DaldaVex.QueryTools.Exceptions;
using DaldaVex.QueryTools.Extensions;
using Xunit;

namespace DaldaVex.QueryTools.Tests
{
    public class DataRowExtensionsTests
    {
        private static DataRow Row(params (string name, object value)[] cells)
        {
            DataTable table = new DataTable();
            foreach ((string name, object value) in cells)
            {
                table.Columns.Add(name, value == DBNull.Value ? typeof(string) : value.GetType());
            }
            DataRow row = table.NewRow();
            foreach ((string name, object value) in cells)
            {
                row[name] = value;
            }
            return row;
        }

        [Fact]
        public void ReadsTypedValuesAndTreatsNullAsMissing()
        {
            DataRow row = Row(("Flag", "1"), ("Name", "Cyan"), ("Created", new DateTime(2020, 5, 1, 12, 0, 0)), ("Empty", DBNull.Value));

            Assert.True(row.ParseAsBool("Flag"));
            Assert.Equal("Cyan", row.ParseAsString("Name"));
            Assert.Equal(new DateTime(2020, 5, 1, 12, 0, 0), row.ParseAsDateTime("Created"));
            Assert.Null(row.ParseAsNullableString("Empty"));
            Assert.Null(row.ParseAsNullableDateTime("Missing"));
        }

        [Fact]
        public void BadOrMissingCellThrowsWithTheColumnName()
        {
            DataRow row = Row(("Flag", "maybe"), ("Empty", DBNull.Value));

            Assert.Contains("Flag", Assert.Throws<DataRowParseException>(() => row.ParseAsNullableBool("Flag")).Message);
            Assert.Throws<DataRowParseException>(() => row.ParseAsString("Empty"));
            Assert.Throws<DataRowParseException>(() => row.ParseAsDateTime("Missing"));
        }
    }
}
