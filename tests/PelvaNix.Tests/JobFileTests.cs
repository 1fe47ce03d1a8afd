using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using PelvaNix;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;

namespace PelvaNix.Tests
{
    public class JobFileTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "PelvaNixTests_" + Guid.NewGuid().ToString("N"));

        public JobFileTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static Scan ScanFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return new Scan(doc.DocumentElement);
        }

        private static Job TwoInkJob()
        {
            Job job = new Job();
            job.Name = "Carton 12";
            job.Customer = "Acme";
            job.Inks = new[]
            {
                new Ink("Cyan", "Maker", "Board", new Lab(55.0, -37.0, -50.0)),
                new Ink("Reflex Blue", "Maker", "Board", new Lab(25.5, 20.25, -60.0)),
            };
            job.addScan(ScanFromXml(
                "<Scan><ID>3</ID><Ref31s><Ref31>" + string.Join(",", Enumerable.Repeat("0.5", 31)) +
                "</Ref31></Ref31s><DefectData><Defects><Defect Type=\"Hickey\">spot</Defect></Defects></DefectData>" +
                "<ColorDriveXmlStatus><Sent>1</Sent></ColorDriveXmlStatus></Scan>"));
            return job;
        }

        [Fact]
        public void JobFile_SavedAndReadBack_KeepsNamesInksScansAndTolerances()
        {
            Job job = TwoInkJob();
            string path = Path.Combine(m_dir, "carton" + Job.JOB_EXT);

            Assert.True(job.Save(path));
            Assert.Equal(2, Job.FindNumInks(path));

            Job loaded = new Job(path);
            Assert.Equal("Carton 12", loaded.Name);
            Assert.Equal("Acme", loaded.Customer);
            Assert.Equal(new[] { "Cyan", "Reflex Blue" }, new[] { loaded.Inks[0].Name, loaded.Inks[1].Name });
            Assert.Equal(Ink.DataType.Lab, loaded.Inks[1].Type);
            Assert.Equal(25.5, loaded.Inks[1].Lab.L, 2);
            Assert.Equal(20.25, loaded.Inks[1].Lab.a, 2);
            Assert.Equal(-60.0, loaded.Inks[1].Lab.b, 2);
            Assert.Equal(job.Tolerances.Length, loaded.Tolerances.Length);
            Assert.Equal(job.Tolerances[0].Lab.L, loaded.Tolerances[0].Lab.L, 2);
            Assert.True(job.AverageDETolerance.Equals(loaded.AverageDETolerance));
            Assert.True(job.Alarm.Equals(loaded.Alarm));

            Scan scan = Assert.Single(loaded.Scans);
            Assert.Equal(3, scan.ID);
            Assert.Equal("1,Hickey", scan.DefectData.ToString());
            Assert.True(job.Scans[0].DefectData.Equals(scan.DefectData));
            XmlDocument doc = new XmlDocument();
            Assert.Equal("<ColorDriveXmlStatus><Sent>1</Sent></ColorDriveXmlStatus>", scan.ColorDriveXmlStatus.ToXmlNode(doc).OuterXml);
        }

        [Fact]
        public void JobFile_SavedAndReadBack_KeepsMakeReadyIndex()
        {
            Job job = TwoInkJob();
            string path = Path.Combine(m_dir, "carton" + Job.JOB_EXT);

            Assert.True(job.Save(path));

            Assert.Equal(-1, new Job(path).MakeReadyIndex);
        }

        [Fact]
        public void JobFile_WithTolerancesWithoutDotGains_IsReadComparedAndSavedAgain()
        {
            Job job = TwoInkJob();
            job.Tolerances = job.Tolerances.Concat(new[] { new Tolerance(ToleranceType.PAP) }).ToArray();
            string path = Path.Combine(m_dir, "old" + Job.JOB_EXT);
            Assert.True(job.Save(path));
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlNode node in doc.SelectNodes("//Tolerance/DotGains").Cast<XmlNode>().ToArray())
                node.ParentNode.RemoveChild(node);
            doc.Save(path);

            Job loaded = new Job(path);

            Assert.True(loaded.TolerancesAreEqual(job.Tolerances));
            Assert.True(loaded.Save(Path.Combine(m_dir, "again" + Job.JOB_EXT)));
        }

        [Fact]
        public void SetupFile_IsSavedWithoutScans()
        {
            string path = Path.Combine(m_dir, "carton" + Job.SETUP_EXT);

            Assert.True(TwoInkJob().Save(path));

            Job loaded = new Job(path);
            Assert.Equal("Carton 12", loaded.Name);
            Assert.Empty(loaded.Scans);
        }

        [Fact]
        public void JobFile_WithNoInksYet_IsSavedAndReadBack()
        {
            Job job = new Job();
            job.Name = "Blank 7";
            string path = Path.Combine(m_dir, "blank" + Job.JOB_EXT);

            Assert.True(job.Save(path));

            Job loaded = new Job(path);
            Assert.Equal("Blank 7", loaded.Name);
            Assert.Empty(loaded.Inks);
        }

        [Fact]
        public void MalformedJobFile_GivesDefaultJobAndNoInks()
        {
            string path = Path.Combine(m_dir, "broken" + Job.JOB_EXT);
            File.WriteAllText(path, "<Job><Name>Half");

            Assert.Equal(0, Job.FindNumInks(path));
            Job loaded = new Job(path);
            Assert.Equal("", loaded.Name);
            Assert.Empty(loaded.Inks);
            Assert.False(new Job().Save(Path.Combine(m_dir, "missing", "x.job")));
        }

        [Fact]
        public void ColorLibraryXml_RoundTripsMeasurementsOfTheCondition_AndBadXmlGivesEmptyLibrary()
        {
            ColorLibrary clib = new ColorLibrary("Spot colours");
            SDMeasurement meas = ColorLib.NewSDMeasurement();
            meas.Name = "Orange 021";
            meas.LabValue = new Lab(62.5, 51.0, 74.25);
            clib.Measurements.Add(meas);

            string xml = ColorLib.ColorLibraryToXML(clib, meas.MeasurementCondition);
            ColorLibrary read = ColorLib.XMLToColorLibrary(xml);

            Assert.Equal(1, read.Measurements.Count);
            SDMeasurement readMeas = read.Measurements[0];
            Assert.Equal("Orange 021", readMeas.Name);
            Assert.Equal(62.5, readMeas.LabValue.L, 2);
            Assert.Equal(51.0, readMeas.LabValue.a, 2);
            Assert.Equal(74.25, readMeas.LabValue.b, 2);

            Assert.Empty(ColorLib.XMLToColorLibrary("<ColorLibrary><Measurements>").Measurements);
        }

        [Fact]
        public void InkRegistration_WrittenUnderOneCultureAndReadUnderAnother_KeepsItsTimeToTheMillisecond()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                InkRegistration reg = new InkRegistration();
                reg.DateRecorded = new DateTime(2024, 3, 14, 9, 26, 53, 589, DateTimeKind.Local);
                reg.InkRegDict.Add("Cyan", "5");
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                XmlNode node = reg.ToXmlNode(new XmlDocument());
                string text = reg.ToString();

                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                Assert.Equal(reg, new InkRegistration(node));
                Assert.Equal(reg.DateRecorded, new InkRegistration(text).DateRecorded);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
