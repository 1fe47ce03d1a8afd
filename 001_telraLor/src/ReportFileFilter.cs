/*
 * Decides whether a numbered report section is switched on, using a caller-supplied map from
 * option numbers written as text to on/off flags. The integer constants are the numbers callers
 * ask about, and isFilterOptionEnabled searches the map for a key that parses to the requested
 * number.
 */
namespace telraLor
{
    public class ReportFileFilter
    {
        /// <summary>
        /// Each section number is looked up as text, so asking for 9 matches a key such as "9".
        /// </summary>
        public const int JOB_INFORMATION = 1;
        public const int OVERALL_ANALYSIS = 2;
        public const int MEASURED_DOT_AREA = 3;
        public const int PATCH_DESCRIPTION = 4;
        public const int TARGET_VALUES_DELTA_E = 5;
        public const int TARGET_VALUES_LABCH = 6;
        public const int ANALYSIS_DELTA_E = 7;
        public const int MEASURED_DENSITY = 8;
        public const int ANALYSIS_DOT_GAIN = 9;
        public const int MEASURED_LABCH = 10;
        public const int MEASURED_DELTA_E = 11;
        public const int ANALYSIS_DENSITY = 12;
        public const int MEASURED_DELTA_D = 13;
        public const int MEASURED_DOT_GAIN = 14;
        public const int SCORE_CARD_DELTA_E = 15;
        public const int NOTES = 16;
        public const int SPECTRAL_DATA = 17;
        public const int SCORE_CARD_DELTA_D = 18;
        public const int SCORE_CARD_DOT_AREA = 19;
        public const int TARGET_VALUES_DENSITY = 20;
        public const int TRAP_ANALYSIS = 21;
        public const int SCORE_CARD_ANALYSIS = 22;
        public const int DETAILED_ANALYSIS = 23;
        public const int TARGET_VALUES = 24;
        public const int MEASURED_VALUES = 25;
        public const int ANALYSIS_VALUES = 26;
        public const int SCORE_VALUES = 30;
        public const int SCAN_NOTES = 27;
        public const int ROLL_NUMBER = 28;
        public const int ROLL_DESCRIPTION = 29;

        /// <summary>
        /// This initial dictionary is replaced by the constructor's argument, which is stored as
        /// the same object, so later changes the caller makes to it show up in lookups.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, bool> m_FilterOptions = new System.Collections.Generic.Dictionary<string, bool>();

        public ReportFileFilter(System.Collections.Generic.Dictionary<string, bool> _optionsRef)
        {
            m_FilterOptions = _optionsRef;
        }

        public bool isFilterOptionEnabled(int _targetOption)
        {
            bool isEnabled = false;

            if (this.m_FilterOptions.Count > 0)
            {
                foreach (string key in this.m_FilterOptions.Keys)
                {
                    if (key.Length > 0)
                    {
                        int keyIndex = -1;

                        // Keys that are not whole numbers are skipped; int.TryParse also accepts
                        // "07" or " 7", both matching option 7, and the first such key enumerated
                        // wins.
                        if (int.TryParse(key, out keyIndex))
                        {
                            if (_targetOption == keyIndex)
                            {
                                return this.m_FilterOptions[key];
                            }
                        }
                    }
                }
            }

            // An empty map or no matching key gives false, so options not listed count as
            // disabled.
            return isEnabled;
        }
    }
}
