using System.Collections.Generic;
using System.Linq;

namespace DaldaVex.ColorUtilities
{
    /// <summary>
    /// A named wavelength range sampled at a fixed step; the name is the third part of a
    /// weighting table's key.
    /// </summary>
    public sealed class Spectrum
    {
        public static readonly Spectrum Nm400To700By10 = new Spectrum(nameof(Nm400To700By10), 400, 700, 10);

        public string Name { get; }

        /// <summary>Wavelengths in nm, first to last inclusive.</summary>
        public IReadOnlyList<int> Wavelengths { get; }

        private Spectrum(string name, int first, int last, int step)
        {
            Name = name;
            Wavelengths = Enumerable.Range(0, (last - first) / step + 1).Select(i => first + i * step).ToArray();
        }
    }
}
