using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>Selects which of an instrument's data a call reads or writes.</summary>
    public class DataForm
    {
        public DataType DataType { get; set; }
        public IrradiationDirection IrradiationDirection { get; set; }
    }

    /// <summary>Spectral data with its gloss value.</summary>
    public class SpecData
    {
        public List<double> Spec { get; set; }
        public double Gloss { get; set; }
    }

    /// <summary>
    /// Colour values in the colour space ColorModeId (keys as in CommonDefine); Munsell values as
    /// text in CharValue; one dictionary per angle in AllAngleValue.
    /// </summary>
    public class ColorValue
    {
        public ColorSpace ColorModeId { get; set; }
        public Dictionary<string, double> Value { get; set; }
        public Dictionary<string, string> CharValue { get; set; }
        public List<Dictionary<string, double>> AllAngleValue { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>Latest colour values of every data type, in colour space color.</summary>
    public class MeasDataColor
    {
        public ColorSpace color { get; set; }
        public Dictionary<MeasDataType, List<double>> data { get; set; }
    }

    /// <summary>White calibration data and the calibration plate's id.</summary>
    public class ColorCalData
    {
        public List<double> Data { get; set; }
        public int PlateId { get; set; }
    }

    /// <summary>Gloss calibration value and the plate's id.</summary>
    public class GlossCalData
    {
        public double Data { get; set; }
        public int PlateId { get; set; }
    }

    /// <summary>User calibration data with a numeric plate id.</summary>
    public class UserCalData
    {
        public List<double> Data { get; set; }
        public int PlateId { get; set; }
    }

    /// <summary>User calibration data with a plate id as text (up to 16 characters).</summary>
    public class UserCalData2
    {
        public List<double> Data { get; set; }
        public string PlateId { get; set; }
    }

    /// <summary>UV adjustment index: reference value and tolerance.</summary>
    public class UvAdjustIndex
    {
        public double value { get; set; }
        public double tolerance { get; set; }
    }

    /// <summary>UV adjustment (Ganz-Griesser) coefficients.</summary>
    public class UvAdjustGG
    {
        public int count { get; set; }
        public List<double> WI { get; set; }
        public List<double> Tint { get; set; }
    }

    /// <summary>UV adjustment coefficients and the date they were made.</summary>
    public class UvAdjustCoef
    {
        public DateTime date { get; set; }
        public List<double> param { get; set; }
        public List<double> coefficient { get; set; }
        public List<double> correction { get; set; }
    }

    /// <summary>Measurement condition for SMC (repeated measurement).</summary>
    public class MeasCondSMC
    {
        public OnOff enable { get; set; }
        public double threshold { get; set; }
        public int times { get; set; }
    }

    /// <summary>Upper and lower limit of one tolerance item.</summary>
    public class ToleranceParam
    {
        public int Upper_enable { get; set; }
        public double Upper_value { get; set; }
        public int Lower_enable { get; set; }
        public double Lower_value { get; set; }
    }

    /// <summary>Tolerances by tolerance id (the SDK's number).</summary>
    public class ToleranceData
    {
        public Dictionary<int, ToleranceParam> Tolerance { get; set; }
    }

    /// <summary>Parametric coefficients (three each) of the colour difference formulas.</summary>
    public class ParametricCoef
    {
        public List<double> CMC { get; set; }
        public List<double> DeltaE94 { get; set; }
        public List<double> DeltaE00 { get; set; }
    }

    /// <summary>The two colour-value sets of a colour target.</summary>
    public class ColorData
    {
        public Observer obs1 { get; set; }
        public Illuminant ill1 { get; set; }
        public Dictionary<DataId, List<double>> data1 { get; set; }
        public Observer obs2 { get; set; }
        public Illuminant ill2 { get; set; }
        public Dictionary<DataId, List<double>> data2 { get; set; }
    }

    /// <summary>A target as stored in the instrument: its properties and data by data id.</summary>
    public class TargetDataPack
    {
        public DateTime date { get; set; }
        public List<int> group_list { get; set; }
        public string name { get; set; }
        public MeasType meas_type { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasAngle meas_angle { get; set; }
        public LightDirection l_direction { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public DataWarning warning { get; set; }
        public int warning_level { get; set; }
        public int diagnosis { get; set; }
        public DataAttr data_attr { get; set; }
        public Dictionary<DataId, List<double>> data { get; set; }
        public ColorData data_color { get; set; }
    }

    /// <summary>A target by name, with its spectra by irradiation direction.</summary>
    public class TargetData
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public List<int> Group { get; set; }
        public MeasCondMode Mode { get; set; }
        public MeasArea Area { get; set; }
        public double Gloss { get; set; }
        public DataForm DataForm { get; set; }
        public ColorValue ColorData { get; set; }
        public Dictionary<IrradiationDirection, List<List<double>>> Data { get; set; }
    }

    /// <summary>A stored sample as kept in the instrument: properties and data by data id.</summary>
    public class SampleDataPack
    {
        public DateTime date { get; set; }
        public string name { get; set; }
        public int relation_target { get; set; }
        public MeasType meas_type { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasAngle meas_angle { get; set; }
        public LightDirection l_direction { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public DataWarning warning { get; set; }
        public int diagnosis { get; set; }
        public Dictionary<DataId, List<double>> data { get; set; }
    }

    /// <summary>A stored sample by name, with its spectrum and colour values.</summary>
    public class SampleData
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public int relation_target { get; set; }
        public MeasCondMode Mode { get; set; }
        public MeasArea Area { get; set; }
        public DataForm DataForm { get; set; }
        public SpecData Data { get; set; }
        public ColorValue ColorData { get; set; }
        public Dictionary<IrradiationDirection, List<List<double>>> AllAngleData { get; set; }
    }

    /// <summary>Name, serial number and firmware version of the instrument.</summary>
    public class InstrumentInfo
    {
        public string Name { get; set; }
        public int SerialNum { get; set; }
        public string Version { get; set; }
    }

    /// <summary>Instrument information with its codes and wavelength range.</summary>
    public class InstrumentInfoEx
    {
        public string Name { get; set; }
        public int SerialNum { get; set; }
        public string Version { get; set; }
        public string ProductCode { get; set; }
        public string CustomCode { get; set; }
        public int VariationCode { get; set; }
        public int WaveLengthStart { get; set; }
        public int WaveLengthEnd { get; set; }
        public int WaveLengthPitch { get; set; }
        public int DataSize { get; set; }
    }

    /// <summary>An image read from the instrument: size and pixels.</summary>
    public class ImageInfo
    {
        public int width { get; set; }
        public int height { get; set; }
        public List<int> data { get; set; }
    }

    /// <summary>A job: name, number of steps and whether the steps loop.</summary>
    public class JobInfo
    {
        public string name { get; set; }
        public int step_count { get; set; }
        public OnOff step_loop { get; set; }
    }

    /// <summary>An operation step of a job.</summary>
    public class JobStepOperation
    {
        public string name { get; set; }
        public string comment { get; set; }
        public int image_num { get; set; }
        public int relation_target { get; set; }
        public MeasType meas_type { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasAngle meas_angle { get; set; }
        public LightDirection meas_ldirection { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public int auto_ave_times { get; set; }
        public int manu_ave_times { get; set; }
        public OnOff enable_meas { get; set; }
        public OnOff enable_prev { get; set; }
        public OnOff enable_next { get; set; }
        public OnOff enable_end { get; set; }
    }

    /// <summary>A result step of a job.</summary>
    public class JobStepResult
    {
        public MeasCondScie meas_scie { get; set; }
        public Observer obs1 { get; set; }
        public Illuminant ill1 { get; set; }
        public Observer obs2 { get; set; }
        public Illuminant ill2 { get; set; }
        public List<CustomItem> custom_item { get; set; }
        public OnOff enable_meas { get; set; }
        public OnOff enable_prev { get; set; }
        public OnOff enable_next { get; set; }
        public OnOff enable_end { get; set; }
    }

    /// <summary>An image of a job step.</summary>
    public class JobImage
    {
        public string name { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public List<int> data { get; set; }
    }

    /// <summary>A service memo: date, place and text.</summary>
    public class SupportMemo
    {
        public DateTime date { get; set; }
        public string place { get; set; }
        public string memo { get; set; }
    }

    /// <summary>Results of the instrument's self-diagnosis and when it ran.</summary>
    public class DiagnosisInfo
    {
        public DateTime date { get; set; }
        public DiagnosisResult repeatability { get; set; }
        public DiagnosisResult reproducibility { get; set; }
        public DiagnosisResult lightsource { get; set; }
    }

    /// <summary>Four values handed back together from a helper.</summary>
    public class r<T1, T2, T3, T4>
    {
        public T1 result { get; private set; }
        public T2 observer { get; private set; }
        public T3 illuminant { get; private set; }
        public T4 data { get; private set; }

        public r(T1 result, T2 observer, T3 illuminant, T4 data)
        {
            this.result = result;
            this.observer = observer;
            this.illuminant = illuminant;
            this.data = data;
        }
    }
}
