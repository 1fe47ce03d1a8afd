using System;
using System.IO;
using System.Linq;
using PelvaNix;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;

namespace SelmeRia.Tests
{
    /// <summary>
    /// A scratch folder per test class, and small colour libraries to write out.
    /// </summary>
    public abstract class FileTestBase : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "SelmeRiaTests_" + Guid.NewGuid().ToString("N"));

        protected FileTestBase()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        protected string TempPath(string fileName)
        {
            return Path.Combine(m_dir, fileName);
        }

        /// <summary>A measurement with a flat reflectance and, when given, a Lab value.</summary>
        protected static SDMeasurement Meas(string name, double reflectance, double[] lab = null)
        {
            SDMeasurement m = ColorLib.NewDefaultMeasurement;
            m.Name = name;
            m.RemissionValue.Values = Enumerable.Repeat(reflectance, 31).ToArray();
            if (lab != null)
                m.LabValue = new Lab(lab[0], lab[1], lab[2]);
            return m;
        }

        protected static ColorLibraryCollection Library(string name, params SDMeasurement[] measurements)
        {
            ColorLibrary lib = new ColorLibrary(name);
            foreach (SDMeasurement m in measurements)
                lib.Measurements.Add(m);
            ColorLibraryCollection clc = new ColorLibraryCollection();
            clc.Add(lib);
            return clc;
        }
    }
}
