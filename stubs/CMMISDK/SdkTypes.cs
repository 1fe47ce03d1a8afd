// Stand-in for the measuring-instrument SDK (CMMISDK): the structs and codes that its entry points
// take and that defCMMISDK.cs does not hold. Fields are those the wrapper (002_Dradevio) reads
// and writes.
using System;
using System.Runtime.InteropServices;

namespace Dradevio.CMMISDK.API
{
    /// <summary>Port to connect to, as "COMn".</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Port
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] port_name;
    }

    /// <summary>Properties of a stored target.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_TargetProperty
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public int[] group_list;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
        public int meas_type;
        public int meas_mode;
        public int meas_area;
        public int meas_angle;
        public int meas_ldirection;
        public int meas_scie;
        public int meas_uv;
        public int warning;
        public int warning_level;
        public int diagnosis;
        public int data_attr;
    }

    /// <summary>Properties of a stored sample.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_SampleProperty
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
        public int relation_target;
        public int meas_type;
        public int meas_mode;
        public int meas_area;
        public int meas_angle;
        public int meas_ldirection;
        public int meas_scie;
        public int meas_uv;
        public int warning;
        public int diagnosis;
    }

    /// <summary>Numbers of the saved targets.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_SavedTargetList
    {
        public int size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2600)]
        public int[] list;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_ParametricCoef
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] coef;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_ToleranceData
    {
        public int upper_enable;
        public int upper_value;
        public int lower_enable;
        public int lower_value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_ToleranceList
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public int[] selected;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UvAdjustIndex
    {
        public double value;
        public double tolerance;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UvAdjustGG
    {
        public int count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public double[] WI;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public double[] Tint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UvAdjustCoef
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] param;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public double[] coefficient;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public double[] correction;
    }

    /// <summary>User illuminant: spectral power (85 values) and its name.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UserIlluminant
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 85)]
        public double[] data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UserEquation
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] formula;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] user_class;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] class_name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_UserCalId
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_SupportMemo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] place;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] memo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_JobInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        public int step_count;
        public int step_loop;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_JobStepOperation
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] comment;
        public int image_num;
        public int relation_target;
        public int meas_type;
        public int meas_mode;
        public int meas_area;
        public int meas_angle;
        public int meas_ldirection;
        public int meas_scie;
        public int meas_uv;
        public int auto_ave_times;
        public int manu_ave_times;
        public int enable_meas;
        public int enable_prev;
        public int enable_next;
        public int enable_end;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_JobStepResult
    {
        public int meas_scie;
        public int obs1;
        public int ill1;
        public int obs2;
        public int ill2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public int[] index;
        public int enable_meas;
        public int enable_prev;
        public int enable_next;
        public int enable_end;
    }

    /// <summary>
    /// Data type numbers. On the CM-M6 the same numbers are angle slots: 0-5 left, 6-11 right,
    /// 12-17 both directions (as in MeasDataType).
    /// </summary>
    public enum _CMMISDK_DataType
    {
        DATATYPE_GLOSS = 0,
        DATATYPE_SPEC = 1,
        DATATYPE_SCE = 2,
        DATATYPE_BACKWHITE = 3,
        DATATYPE_BACKBLACK = 4,
        DATATYPE_UVFULL = 5,
        DATATYPE_UVCUT = 6,
        DATATYPE_SCI_UVFULL = 10,
        DATATYPE_SCE_UVFULL = 11,
        DATATYPE_SCI_UVCUT = 12,
        DATATYPE_SCE_UVCUT = 13,
        DATATYPE_SCI_UVADJ = 14,
        DATATYPE_SCE_UVADJ = 15,
        DATATYPE_TRA = 16,
    }

    /// <summary>
    /// White calibration data types: MAV/SAV by aperture; the angle types are 0-5 left and 6-11
    /// right (order -15, 15, 25, 45, 75, 110).
    /// </summary>
    public enum _CMMISDK_CalDataType
    {
        CALTYPE_MAV = 0,
        CALTYPE_SAV = 1,
        CALTYPE_LAV = 2,
        CALTYPE_SAV_SCE = 3,
        CALTYPE_L_ANGLE_75 = 4,
        CALTYPE_L_ANGLE_110 = 5,
        CALTYPE_R_ANGLE_M15 = 6,
        CALTYPE_R_ANGLE_15 = 7,
        CALTYPE_R_ANGLE_25 = 8,
    }

    /// <summary>Tolerance types; after SPEC, LSPEC and ASPEC follow one type per data kind.</summary>
    public enum _CMMISDK_ToleranceType
    {
        TOLETYPE_SPEC = 0,
        TOLETYPE_SCE = 1,
        TOLETYPE_LSPEC = 4,
        TOLETYPE_ASPEC = 8,
    }

    public enum _CMMISDK_ToleranceId
    {
        CT_COL_TOLERANCE_YELLOWNESS = 13,
    }

    /// <summary>Colour spaces of calculated colour values.</summary>
    public enum _CMMISDK_ColorSpace
    {
        COLOR_LAB = 0,
        COLOR_LCH = 1,
        COLOR_HLAB = 2,
        COLOR_XYZ = 3,
        COLOR_YXY = 4,
    }

    public enum _CMMISDK_ParametricType
    {
        PARAM_TYPE_CLCH = 0,
        PARAM_TYPE_ECS = 1,
        PARAM_TYPE_ECS2K = 2,
    }

    /// <summary>Metrics the instrument counts (none are kept by this stand-in).</summary>
    public enum _CMMISDK_MetricsId
    {
    }

    /// <summary>Functions the instrument can enable (none are kept by this stand-in).</summary>
    public enum _CMMISDK_FunctionId
    {
    }
}
