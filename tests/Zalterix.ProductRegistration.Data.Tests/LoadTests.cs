using System;
using System.Data;
using DaldaVex.QueryTools.Exceptions;
using Zalterix.ProductRegistration.Data;
using Xunit;

namespace Zalterix.ProductRegistration.Data.Tests
{
    public class LoadTests
    {
        private static DataRow FeatureRow(bool withName)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("UtcCreateDate", typeof(DateTime));
            table.Columns.Add("UtcModifiedDate", typeof(DateTime));
            table.Columns.Add("FeatureId", typeof(int));
            table.Columns.Add("ProductAccountId", typeof(int));
            table.Columns.Add("Active", typeof(string));
            if (withName)
            {
                table.Columns.Add("FeatureName", typeof(string));
            }
            DataRow row = table.NewRow();
            row["Id"] = 4;
            row["UtcCreateDate"] = new DateTime(2021, 3, 4, 5, 6, 7);
            row["UtcModifiedDate"] = DBNull.Value;
            row["FeatureId"] = 8;
            row["ProductAccountId"] = 12;
            row["Active"] = "1";
            if (withName)
            {
                row["FeatureName"] = "Spec";
            }
            return row;
        }

        [Fact]
        public void FeatureLoadsFromItsRow()
        {
            ProductAccountFeature feature = ProductAccountFeature.Load(FeatureRow(true));

            Assert.Equal(8, feature.FeatureId);
            Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), feature.UtcCreateDate);
            Assert.Null(feature.UtcModifiedDate);
            Assert.True(feature.Active);
            Assert.Equal("Spec", feature.FeatureName);
        }

        [Fact]
        public void RowWithoutARequiredColumnIsRefused()
        {
            Assert.Throws<DataRowParseException>(() => ProductAccountFeature.Load(FeatureRow(false)));
        }
    }
}
