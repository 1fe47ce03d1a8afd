using System.Linq;
using DaldaVex.Serialization;
using Xunit;
using Zalterix.Object;

namespace Zalterix.Object.Tests
{
    public class ObjectTests
    {
        private static ColorObject Colour(ColorObjectType type, string name, ColorCMYKPlusN cmyk)
        {
            ColorObject co = new ColorObject { ObjectType = type, Name = name };
            if (cmyk != null)
                co.AddColorValue(new ColorValue(null, cmyk));
            return co;
        }

        private static ColorBar Bar()
        {
            ColorBar bar = new ColorBar();
            bar.Patches = new[]
            {
                new Patch(Colour(ColorObjectType.Substrate, "Paper", null)),
                new Patch(Colour(ColorObjectType.Standard, "Cyan", new ColorCMYKPlusN(100, 0, 0, 0))),
                new Patch(Colour(ColorObjectType.Standard, "50% C", new ColorCMYKPlusN(50, 0, 0, 0))),
            };
            return bar;
        }

        [Fact]
        public void ReportMetricsStringListsAllowedMetricsOfThePatchesTheBarHolds()
        {
            ColorBar bar = Bar();
            Assert.Equal(string.Empty, bar.ReportMetricsString());

            bar.ReportMetrics = new ReportMetrics
            {
                AllowSubstrateDE = true,
                AllowProcessSolidsDE = true,
                AllowProcessSolidsDD = true,
                AllowTintsTVI = true,
                AllowOverprintsDE = true, // no overprint patch: not listed
            };

            Assert.Equal("Substrate ΔE/ΔLab, Solids-Process ΔE ΔD, Tints ΔTVI", bar.ReportMetricsString());
        }

        [Fact]
        public void ColorBarSurvivesTheXmlRoundTrip()
        {
            ColorBar bar = Bar();
            bar.Name = "Press bar";

            ColorBar back = ColorBar.Serializer.Deserialize(ColorBar.Serializer.Serialize(bar));

            Assert.Equal("Press bar", back.Name);
            Assert.Equal(3, back.Patches.Length);
            Assert.Equal(PatchType.PATCH_TYPE_SUBSTRATE, back.Patches[0].PatchType);
            Assert.Equal(PatchType.PATCH_TYPE_SOLIDS, back.Patches[1].PatchType);
            Assert.Equal(50.0, back.Patches[2].ColorObject.GetDotPercent());
        }

        [Fact]
        public void JobTemplateSurvivesTheXmlRoundTripAndFindsItsFields()
        {
            XmlSerializer<JobTemplateXml> serializer = new XmlSerializer<JobTemplateXml>();
            JobTemplateXml template = new JobTemplateXml
            {
                TemplateName = "Label stock",
                TemplateId = 7,
                Fields = new[] { new JobCustomFieldInfo { Name = "Customer", Value = "Acme" } },
                ColorStandards = new[] { new ColorStandardInfo { Name = "PMS 185", LibraryName = "Brand" } },
            };

            JobTemplateXml back = serializer.Deserialize(template.Serialize(serializer));

            Assert.Equal("Label stock", back.TemplateName);
            Assert.Equal(7, back.TemplateId);
            Assert.Equal("Acme", back.GetFieldValue(" customer "));
            Assert.Equal("", back.GetFieldValue("Press"));
            Assert.Equal("PMS 185", back.ColorStandards.Single().Name);
        }

        [Fact]
        public void JobPairsStandardsWithTheirTolerancesByColourType()
        {
            Job job = new Job
            {
                Standards = new[]
                {
                    Colour(ColorObjectType.Substrate, "Paper", null),
                    Colour(ColorObjectType.Standard, "Cyan", new ColorCMYKPlusN(100, 0, 0, 0)),
                    Colour(ColorObjectType.Standard, "Magenta", new ColorCMYKPlusN(0, 100, 0, 0)),
                },
                Tolerances = new[]
                {
                    new Tolerance(ColorCMYKPlusN.ColorType.M, "Magenta", 3.0, default(Zalterix.ColorLibrary.DeltaEFormulaType)),
                    new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 2.0, default(Zalterix.ColorLibrary.DeltaEFormulaType)),
                },
            };

            ColorObject cyan = job.FindStandardByColorType(ColorCMYKPlusN.ColorType.C);
            Assert.Equal("Cyan", cyan.Name);
            Assert.Equal("Cyan", job.FindToleranceByColorType(cyan.GetColorType()).StandardName);
            Assert.Equal("Paper", job.FindStandardForSubstrate().Name);
            Assert.Null(job.FindToleranceByColorType(ColorCMYKPlusN.ColorType.K));
        }

        [Fact]
        public void MeasuredColorOfAPatchTypeIsAveragedOverTheProductionScans()
        {
            Job job = new Job { ColorBar = Bar() };
            ColorSpecification cs = job.GetColorSpecification();
            Scan Measured(bool makeReady, double cyanL)
            {
                Scan scan = new Scan { IsMakeReady = makeReady };
                scan.Values = new[] { 95.0, cyanL, 70.0 }
                    .Select(l => { ColorObject m = new ColorObject(); m.AddColorValue(new ColorValue(cs, new ColorCIELab(l, 0, 0))); return m; })
                    .ToArray();
                return scan;
            }
            job.Scans = new[] { Measured(true, 10), Measured(false, 54), Measured(false, 56) };

            ColorObject inScan = job.FindAvgMeasuredColorByTypeAndDotPercent(1, ColorCMYKPlusN.ColorType.C, 100.0);
            ColorObject production = job.FindAvgMeasuredColorByTypeAndDotPercent(0, ColorCMYKPlusN.ColorType.C, 100.0, true);

            Assert.Equal(54.0, inScan.GetLab()[0]);
            Assert.Equal(55.0, production.GetLab()[0]);
            Assert.Equal(ColorCMYKPlusN.ColorType.C, production.GetColorType());
            Assert.Null(job.FindAvgMeasuredColorByTypeAndDotPercent(1, ColorCMYKPlusN.ColorType.M, 100.0));
        }

        [Fact]
        public void TviCurveAveragedOverScansLeavesOutAScanNotMeasuredYet()
        {
            Job job = new Job { ColorBar = Bar(), Illuminant = Zalterix.ColorLibrary.IlluminantType.D50, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931 };
            ColorObject reading(double r)
            {
                ColorObject c = new ColorObject();
                c.AddColorValue(new ColorValue(job.GetColorSpecification(), new ReflectanceSpectrum(Enumerable.Repeat(r, 31).ToArray())));
                return c;
            }
            job.Scans = new[]
            {
                new Scan { Values = new[] { reading(0.9), reading(0.1), reading(0.3) } },
                new Scan { Values = new ColorObject[] { null, null, null } },
            };

            ColorTVI.TVIPoint[] one = TviUtils.FindAvgScanTVICurve(job, new[] { 0 }, ColorCMYKPlusN.ColorType.C);
            ColorTVI.TVIPoint[] both = TviUtils.FindAvgScanTVICurve(job, new[] { 0, 1 }, ColorCMYKPlusN.ColorType.C);

            Assert.Equal(one.Select(p => p.y), both.Select(p => p.y));
            Assert.NotEqual(0f, both[1].y);
        }

        [Fact]
        public void JobIsReadFromTheServiceDataSet()
        {
            Job job = new Job { Id = 12, Name = "Carton run", ColorBar = Bar() };
            job.Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 2.0, default(Zalterix.ColorLibrary.DeltaEFormulaType)) };
            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xml))
                new System.Runtime.Serialization.DataContractSerializer(typeof(Job)).WriteObject(writer, job);
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataTable table = ds.Tables.Add("Table");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("JobData", typeof(string));

            table.Rows.Add(12, "Carton run", null);
            Job light = Job.LoadFromDataSet(new ChromaQA(), ds);
            table.Rows[0]["JobData"] = xml.ToString();
            Job full = Job.LoadFromDataSet(new ChromaQA(), ds);

            Assert.Equal("Carton run", light.Name);
            Assert.Empty(light.Scans);
            Assert.Equal(12, full.Id);
            Assert.Equal(3, full.ColorBar.Patches.Length);
            Assert.Equal("Cyan", full.FindToleranceByColorType(ColorCMYKPlusN.ColorType.C).StandardName);
        }

        [Fact]
        public void ToleranceCheckPassesForACopyAndFailsForAnotherLimit()
        {
            Tolerance tol = new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 2.0, default(Zalterix.ColorLibrary.DeltaEFormulaType), 0.1);

            Assert.True(tol.Equals(new Tolerance(tol)));
            Assert.False(tol.Equals(new Tolerance(ColorCMYKPlusN.ColorType.C, "Cyan", 2.5, default(Zalterix.ColorLibrary.DeltaEFormulaType), 0.1)));
            Assert.False(tol.Equals(null));
        }

        [Fact]
        public void QueryFieldInfoCreatorBuildsTheFieldListWithGroupsAndCustomFields()
        {
            Group[] groups = { new Group { Id = 3, Name = "Plant A" }, new Group { Id = 9, Name = "Plant B" } };
            JobCustomFieldData fields = new JobCustomFieldData
            {
                FieldTypes = new[] { new FieldType { Id = 5, Name = "Customer", Values = new[] { "Acme", "Zeta" }, Editable = false } },
            };

            QueryFieldInfoCreator creator = new QueryFieldInfoCreator(groups, fields, new System.Collections.Generic.List<QueryFieldId>());

            Assert.Equal(new[] { "Plant A", "Plant B" }, creator.GetGroupList().Select(g => g.Name));
            QueryFieldInfo custom = creator.FieldInfoList.Last();
            Assert.Equal("Customer*", custom.FieldName);
            Assert.Equal(QueryFieldInputType.Option, custom.InputType);
            Assert.True(custom.CanBeCriteria);
            Assert.Equal(Enumerable.Range(0, creator.FieldInfoList.Count), creator.FieldInfoList.Select(f => f.ColumnIndex));
        }

        [Fact]
        public void TheLoadObjectOfANormalQueryDeclaresTheRollDistanceOnceAndEitherUnitSetsIt()
        {
            QueryFieldInfoCreator creator = new QueryFieldInfoCreator(new Group[0], new JobCustomFieldData { FieldTypes = new FieldType[0] }, new System.Collections.Generic.List<QueryFieldId>());
            var single = creator.CreateLoadObject(creator.FieldInfoList);
            var lists = creator.CreateLoadObjectLists(creator.FieldInfoList);

            Assert.Single(single.Item1.Split('\n'), line => line.Contains(" RollDistance_mmMea "));
            Assert.Single(single.Item3.Split('\n'), line => line.Contains(" HasRollDistance_mmMea "));
            Assert.Single(lists.Item1, line => line.Contains(" RollDistance_mmMea "));
            Assert.Single(lists.Item3, line => line.Contains(" HasRollDistance_mmMea "));
            Assert.Equal(new[] { "case \"Roll Distance (ft)\"", "case \"Roll Distance (m)\"" }, lists.Item2.Where(line => line.Contains("RollDistance_mmMea")).Select(line => line.Split(':')[0]));
            Assert.Equal(new[] { "HasRollDistance_mmMea = ", "HasRollDistance_mmMea |= " }, lists.Item4.Where(line => line.Contains("RollDistance_mmMea")).Select(line => line.Substring(0, line.IndexOf("returnList"))));
        }

        [Fact]
        public void JobCopySharesNothingAndSetUpComparisonIgnoresScans()
        {
            Job job = new Job { Name = "Job 1", ColorBar = Bar(), Standards = new[] { Colour(ColorObjectType.Standard, "Cyan", new ColorCMYKPlusN(100, 0, 0, 0)) } };
            job.Scans = new[] { new Scan { Values = new[] { new ColorObject(), new ColorObject(), new ColorObject() } } };

            Job copy = new Job(job);
            copy.Standards[0].Name = "Changed";

            Assert.Equal("Cyan", job.Standards[0].Name);
            Assert.False(copy.Equals(job, false));
            copy.Standards[0].Name = "Cyan";
            copy.Scans = new Scan[0];
            Assert.True(copy.Equals(job, false));
            Assert.False(copy.Equals(job, true));
        }

        [Fact]
        public void AScanStillBeingMeasuredReadsItsPaperAheadOfThePatches()
        {
            // The run stores the paper as the scan's first value when the bar has no paper patch:
            // paper, then cyan, with 50 % C not measured yet.
            Job job = new Job { ColorBar = Bar(), Illuminant = Zalterix.ColorLibrary.IlluminantType.D50, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931 };
            job.ColorBar.Patches = job.ColorBar.Patches.Skip(1).ToArray();
            ColorObject reading(ColorObjectType type, double r)
            {
                ColorObject c = new ColorObject { ObjectType = type };
                c.AddColorValue(new ColorValue(job.GetColorSpecification(), new ReflectanceSpectrum(Enumerable.Repeat(r, 31).ToArray())));
                return c;
            }
            job.Scans = new[] { new Scan { Values = new[] { reading(ColorObjectType.Substrate, 0.9), reading(ColorObjectType.Trial, 0.5) } } };

            Assert.Equal(0.5, job.FindMeasuredColorForPatch(0, 0, null).GetRef31()[0]);
            Assert.Null(job.FindMeasuredColorForPatch(0, 1, null));
            Assert.Equal(0.9, job.FindMeasuredColorForSubstrate(0, Zalterix.ColorLibrary.FilterType.STATUS_T_FILTER).GetRef31()[0]);
        }

        [Fact]
        public void AGreyTintsSpotToneValueIsTheSameUnderEachIlluminant()
        {
            // Flat readings: paper 90 %, the 50 % tint 5 %, a dark solid 0.5 %. Under any illuminant
            // X/Xn = Y/Yn = Z/Zn is the reflectance, so ISO 20654 gives 100 (f(0.9) - f(0.05)) /
            // (f(0.9) - f(0.005)) - 50 = 25.71, the solid below (6/29)^3 on the linear segment.
            string sctv = string.Join(" ", new[] { Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.IlluminantType.D65, Zalterix.ColorLibrary.IlluminantType.A }.Select(illuminant =>
            {
                Job job = new Job { Illuminant = illuminant, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931 };
                ColorObject reading(double r)
                {
                    ColorObject c = new ColorObject();
                    c.AddColorValue(new ColorValue(job.GetColorSpecification(), new ReflectanceSpectrum(Enumerable.Repeat(r, 31).ToArray())));
                    return c;
                }
                return job.CalcSCTV(reading(0.9), reading(0.005), reading(0.05), 50).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            }));
            Assert.Equal("25.71 25.71 25.71", sctv);
        }

        [Fact]
        public void ScanWithAPrependedPaperReadingIsCompleteWhenEveryPatchFollows()
        {
            Job job = new Job { ColorBar = Bar() };
            job.Scans = new[]
            {
                new Scan { Values = new[] { new ColorObject(), new ColorObject(), new ColorObject(), new ColorObject() } },
                new Scan { Values = new[] { new ColorObject(), new ColorObject(), null } },
            };

            Assert.True(job.FirstScannedValueIsPrependedPaper(0));
            Assert.True(job.IsScanComplete(0, true));
            Assert.False(job.FirstScannedValueIsPrependedPaper(1));
            Assert.False(job.IsScanComplete(1, true));
            Assert.Equal(2, job.ScanCount);
            job.Scans = new Scan[0];
            job.ScanCount = 5;
            Assert.Equal(5, job.ScanCount);
        }

        [Fact]
        public void HueDifferenceOfANeutralSampleToAChromaticReferenceIsZeroWhereRoundingTipsItNegative()
        {
            // Reference cyan L* 56, a* -36, b* -51 (C* 62.43 rounded up); a neutral sample: the
            // rounded a/b change squared (3897) falls short of the chroma change squared (3897.5).
            double[] delta = ColorLib.CalcDeltaLabChH(new[] { 56, -36, -51, 62.426, 234.78 }, new[] { 76.07, 0, 0, 0, 0.0 });
            Assert.Equal(62.43, delta[3]);
            Assert.Equal(0, delta[5]);
        }

        [Fact]
        public void UniqueFieldValuesOfABookLeaveTheBooksOwnFieldsAsTheyWere()
        {
            ColorFieldSet set(string value) => new ColorFieldSet { ColorFields = new[] { new ColorField { Name = "Customer", Values = new[] { value } } } };
            ColorBook book = new ColorBook { ColorFieldSetArray = new[] { set("Acme"), set("Zeta") } };

            Assert.Equal(new[] { "Acme", "Zeta" }, book.GetAllUniqueFieldValues().Single().Values);
            Assert.Equal(new[] { "Acme" }, book.ColorFieldSetArray[0].ColorFields[0].Values);
        }

        [Fact]
        public void ABookBuiltLocallyFindsTheDrawDownOfTheColourItWasGiven()
        {
            ColorBook book = new ColorBook();
            book.AddColorObject(Colour(ColorObjectType.Standard, "Cyan", null));
            Assert.False(book.HasColorDrawDown());

            book.AddColorObject(new ColorObject { Name = "Red", DrawDownValues = new[] { new ColorDrawDown { Name = "Red 1" } } });
            Assert.True(book.HasColorDrawDown());
        }

        [Fact]
        public void GermanAndSpanishZoneNamesLeadToTheirOwnZoneIds()
        {
            // The tables are private; every copy is read the way its own code reads it.
            const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            System.Collections.Hashtable query = new System.Collections.Hashtable();
            typeof(QueryResult).GetMethod("AddGerman", hidden).Invoke(new QueryResult(), new object[] { query });
            typeof(QueryResult).GetMethod("AddSpanish", hidden).Invoke(new QueryResult(), new object[] { query });
            System.Collections.Hashtable site = (System.Collections.Hashtable)typeof(ChromaQA).GetProperty("TimeZoneIds", hidden).GetValue(null);

            foreach (var (name, id) in new[]
            {
                ("Central Normalzeit", "Central Standard Time"),
                ("Mittelamerikanische Normalzeit", "Central America Standard Time"),
                ("Osterinsel Normalzeit", "Easter Island Standard Time"),
                ("Hora estándar Isla de Pascua", "Easter Island Standard Time"),
                ("Hora estándar de Bahía", "Bahia Standard Time"),
                ("RTZ 2 Normalzeit", "Russian Standard Time"),
            })
            {
                Assert.Equal(id, typeof(Helper).GetMethod("FindTimeZoneById", hidden).Invoke(null, new object[] { name }));
                Assert.Equal(id, query[name]);
                Assert.Equal(id, site[name]);
            }
        }
    }
}
