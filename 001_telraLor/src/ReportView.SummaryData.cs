/*
 * Holds one summary row of a report view: a colour, a summary type, a name, result texts for
 * density, Delta E, TVI, trap, G7, score card and colour drive, and a spot flag. Init resets every
 * field to a placeholder value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using Strings = telraLor.Strings;
using StringsCC = telraLor.Strings.ColorCheck;
using StringConstants = telraLor.Strings.StringConstants;

namespace telraLor
{
    public partial class ReportView : UserControl
    {
        /// <summary>
        /// Read once when ReportView's static fields are initialised, and used as the text for
        /// every result field that Init resets.
        /// </summary>
        static string RESULT_NA = StringConstants.NA;
        private struct SummaryData
        {
            public Color Color;
            public Zalterix.Object.ReportTemplate.SummaryType Type;
            public string Name;
            public string DensityResult;
            public string DeltaEResult;
            public string TVIResult;
            public string TrapResult;
            public string G7Result;
            public string ScoreCardResult;
            public string ColorDriveResult;
            public bool IsSpot;

            /// <summary>
            /// Needed before use because a default struct leaves the string fields null. As the
            /// struct is a value type, call it on the variable itself, not on a copy, or the reset
            /// is lost.
            /// </summary>
            public void Init()
            {
                this.Color = Color.White;
                this.Type = Zalterix.Object.ReportTemplate.SummaryType.Unknown;
                this.Name = string.Empty;
                this.DensityResult = RESULT_NA;
                this.DeltaEResult = RESULT_NA;
                this.TVIResult = RESULT_NA;
                this.TrapResult = RESULT_NA;
                this.G7Result = RESULT_NA;
                this.ScoreCardResult = RESULT_NA;
                this.ColorDriveResult = RESULT_NA;
                this.IsSpot = false;
            }
        }
    }
}
