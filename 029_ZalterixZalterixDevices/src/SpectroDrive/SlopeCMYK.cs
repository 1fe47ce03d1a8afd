using System.Collections.Generic;

namespace Zalterix.ZalterixDevices.SpectroDrive
{
    /// <summary>
    /// The slope values of one colour, by entry index.
    /// </summary>
    public class Slope
    {
        private readonly Dictionary<int, float> slopeValue_ = new Dictionary<int, float>();

        public Dictionary<int, float> SlopeValue
        {
            get { return slopeValue_; }
        }

        public void Add(int index, float value)
        {
            slopeValue_[index] = value;
        }
    }

    /// <summary>
    /// The density slopes the device holds for cyan, magenta, yellow and black.
    /// </summary>
    public class SlopeCMYK
    {
        private readonly Slope cyan_ = new Slope();
        private readonly Slope magenta_ = new Slope();
        private readonly Slope yellow_ = new Slope();
        private readonly Slope black_ = new Slope();

        public Slope Cyan { get { return cyan_; } }
        public Slope Magenta { get { return magenta_; } }
        public Slope Yellow { get { return yellow_; } }
        public Slope Black { get { return black_; } }
    }
}
