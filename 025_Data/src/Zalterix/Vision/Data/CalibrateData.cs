/*
 * Holds the progress and outcome of a calibration run: a CalState, a tk_error result, and the
 * samples collected after measurement with their count. The constructor allocates the sample list
 * once, and Clear resets every field while reusing that list.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Zalterix.ES5000;
using System.Windows.Forms;


namespace Zalterix.Vision.Data
{
    public class CalibrateData
    {
        public enum CalState
        {
            none,
            calibrating,
            measuring,
            getting_log
        };

        public CalState State;
        public ES5000.tk_error Result;
         
        public List<tk_data> PostMeasurementSamples;
        public int PostMeasurementSampleCount;
  
        public CalibrateData()
        {
            // Allocated before Clear runs, because Clear empties this list and would fail on a
            // null reference.
            PostMeasurementSamples = new List<tk_data>();
            this.Clear();
        }

        public void Clear()
        {
            this.State = CalState.none;
            this.Result = 0;
            this.PostMeasurementSamples.Clear();
            this.PostMeasurementSampleCount = 0;
        }
    }

}
