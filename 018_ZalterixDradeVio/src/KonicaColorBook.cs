/*
 * Holds a named list of colors, each a name paired with a 31-value spectral curve, and turns the
 * list into target records for the instrument SDK. The constructor cuts the book name to 30
 * characters and rejects lists with more than 1000 colors. ToTargetDataPacks then builds one
 * spectrum target per color. It stretches each curve over the instrument's own wavelength grid
 * through ref31ToRefN and multiplies every value by 100.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Zalterix.DradeVio
{
    public class KonicaColorBook
    {
        private int MAX_NAME_LEN = 30;

        public string Name { get; private set; }
        public List<Tuple<string, double[]>> Colors { get; private set; }

        public KonicaColorBook(string name, List<Tuple<string, double[]>> colors)
        {
            Name = name.Length > MAX_NAME_LEN ? name.Substring(0, MAX_NAME_LEN) : name;
            // The check runs before Colors is assigned, so an oversized list throws and no book is
            // created; a list of exactly 1000 colors is accepted.
            if (colors.Count > 1000) throw new Exception("Konica Minolta spectro can only accept color books with up to 1000 colors.");
            Colors = colors;
        }

        public List<TargetDataPack> ToTargetDataPacks(InstrumentInfoEx instInfo)
        {
            // Each color becomes a spectrum-only target whose name is cut to 30 characters, like
            // the book name. The curve is multiplied by 100, the reverse of the division
            // KonicaSpectro applies to readings it receives.
            return Colors.Select(color => new TargetDataPack
            {
                date = DateTime.Now,
                group_list = new List<int>() { 0, 0, 0, 0, 0 },
                name = color.Item1.Length > MAX_NAME_LEN ? color.Item1.Substring(0, MAX_NAME_LEN) : color.Item1,
                meas_mode = MeasCondMode.MeasModeColorOnly,
                meas_area = MeasArea.AREA_LAV,
                meas_type = MeasType.MEASTYPE_NONE,
                meas_angle = MeasAngle.MEAS_ANGLE_NONE,
                l_direction = LightDirection.LDIRECTION_NONE,
                meas_scie = MeasCondScie.SC_SCI,
                meas_uv = MeasCondUv.UV_100,
                warning_level = 80,
                warning = DataWarning.NORMAL_DATA,
                diagnosis = 0,
                data_attr = DataAttr.DATAATTR_SPECTRUM,
                data = new Dictionary<DataId, List<double>>()
                {
                    { DataId.DATAID_SPEC, ref31ToRefN(instInfo, color.Item2).Select(r => r * 100).ToList() },
                }
            }).ToList();
        }

        /// <summary>
        /// Treats ref31 as samples from 400 to 700 nm in 10 nm steps and fills the whole instrument
        /// grid. Below 400 nm and above 700 nm it extends the straight line through the two end
        /// samples, clips the result at 0 and rounds it to 4 decimals.
        /// </summary>
        private double[] ref31ToRefN(InstrumentInfoEx instInfo, double[] ref31)
        {
            var refN = new double[instInfo.DataSize];
            // where does 400nm start, first;
            int startIdx = (400 - instInfo.WaveLengthStart) / instInfo.WaveLengthPitch;
            // Example: with start 360, end 740, pitch 10 and DataSize 39, startIdx is 4 and endIdx
            // is 35. Indices 0 to 3 and 35 to 38 are extrapolated, and ref31 fills indices 4 to
            // 34.
            int endIdx = refN.Length - (instInfo.WaveLengthEnd - 700) / instInfo.WaveLengthPitch;
            double slope = (ref31[1] - ref31[0]) / 10;
            double offset = ref31[0] - slope * 400;
            double wl = instInfo.WaveLengthStart;
            for (int i = 0; i < startIdx; i++, wl += instInfo.WaveLengthPitch)
                refN[i] = Math.Round(Math.Max(0, slope * wl + offset), 4);

            slope = (ref31[30] - ref31[29]) / 10;
            offset = ref31[30] - slope * 700;
            wl = instInfo.WaveLengthStart + (endIdx * instInfo.WaveLengthPitch);
            for (int i = endIdx; i < refN.Length; i++, wl += instInfo.WaveLengthPitch)
                refN[i] = Math.Round(Math.Max(0, slope * wl + offset), 4);

            ref31.CopyTo(refN, startIdx);

            return refN;
        }
    }
}
