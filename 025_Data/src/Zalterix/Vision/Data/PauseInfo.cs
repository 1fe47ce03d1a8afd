/*
 * Holds a measurement interval in meters and a transport and encoder position copied from an
 * InspectInfo. LoadProductionMeasurementFrequency turns a frequency setting, given either directly
 * or from a markup, into that interval, unless a debug override is set.
 */
namespace Zalterix.Vision.Data
{
    public class PauseInfo
    {
        public double Meters = 0;
        public bool ForWebStop = false;
        public uint EncoderCount;
        /// <summary>
        /// Both positions stay at -1 until SetPosition copies them in.
        /// </summary>
        public double TransportPos_mm = -1; //== InspectInfo.TransportPos_mm
        public int EncoderPos = -1;

        // 36-8773
        public double MetersOverride = -1;   // only used for debugging.  override that allows us to pause without grabbing

        public void SetPosition(InspectInfo webPos)
        {
            this.TransportPos_mm = webPos.TransportPos_mm;
            this.EncoderPos = webPos.EncoderPos;
        }

        public void LoadProductionMeasurementFrequency(MarkupFile markup, double repeatLen_mm, int webSpeed_mmPerSec)
        {
            // The markup stores the frequency type as a number, so it is cast to
            // MeasureFrequencyType here.
            this.LoadProductionMeasurementFrequency(markup.MeasFreq, (MeasureFrequencyType)markup.MeasFreqType, repeatLen_mm, webSpeed_mmPerSec);
        }

        public void LoadProductionMeasurementFrequency(int measFreq, MeasureFrequencyType measFreqType, double repeatLen_mm, int webSpeed_mmPerSec)
        {
            // Any override other than -1 wins whatever the type, and an Undefined or unlisted type
            // leaves Meters unchanged. Examples: 100 Feet gives 30.48 m; 500 Impressions with a
            // 400 mm repeat gives 200 m; 5 Minutes at 2000 mm/s gives 600 m.
            if (this.MetersOverride != -1)
            {
                this.Meters = this.MetersOverride;
            }
            else if (measFreqType == MeasureFrequencyType.Feet)
            {
                this.Meters = measFreq * 0.3048;
            }
            else if (measFreqType == MeasureFrequencyType.Meters)
            {
                this.Meters = measFreq;
            }
            else if (measFreqType == MeasureFrequencyType.Impressions)
            {
                this.Meters = measFreq * repeatLen_mm / 1000;
            }
            else if (measFreqType == MeasureFrequencyType.Minutes)
            {
                this.Meters = (webSpeed_mmPerSec * .001) * 60.0 * measFreq;
            }
        }
        
    }
}
