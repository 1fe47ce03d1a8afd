using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace Zalterix.Vision.Data.Tests
{
    public class MarkupFileTests
    {
        [Fact]
        public void WrittenFileLoadsBackWithItsRegions()
        {
            MarkupFile markup = new MarkupFile();
            markup.Name = "Job 42";
            markup.NumImpressions = 3;
            markup.RepeatLength_mm = 508.5f;
            markup.SpecPrintDirection = PrintDirectionType.Left;
            markup.StockAlignment = AlignmentType.Gear;
            markup.OnTheFlyPoints = new List<OnTheFlyPoint>();
            List<PatchObject> patches = new List<PatchObject>
            {
                new PatchObject(new PointF(20f, 10f), new SizeF(4f, 3f))
            };
            Region region = new Region("Bar 1", "1.1", Region.RegionType.Bar, patches);
            region.Side = Region.SideType.Operator;
            markup.RgnList.Add(region);

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                markup.WriteToFile(path);
                MarkupFile loaded = MarkupFile.LoadXMLFromDBString(File.ReadAllText(path));

                Assert.NotNull(loaded);
                Assert.Equal("Job 42", loaded.Name);
                Assert.Equal(3, loaded.NumImpressions);
                Assert.Equal(508.5f, loaded.RepeatLength_mm);
                Assert.Equal(PrintDirectionType.Left, loaded.SpecPrintDirection);
                Assert.Equal(AlignmentType.Gear, loaded.StockAlignment);
                Assert.Single(loaded.RgnList);
                Region back = loaded.RgnList[0];
                Assert.Equal("Bar 1", back.Name);
                Assert.Equal("1.1", back.Label);
                Assert.Equal(Region.RegionType.Bar, back.RgnType);
                Assert.Equal(Region.SideType.Operator, back.Side);
                Assert.Single(back.Patches);
                Assert.Equal(patches[0].ImageRect, back.Patches[0].ImageRect);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
