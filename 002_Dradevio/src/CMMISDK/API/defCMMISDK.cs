using System;
using System.Runtime.InteropServices;
using System.Management;
namespace Dradevio.CMMISDK.API
{
    /// <summary>
    /// 測定ヘッドと通信するための共通パラメータ(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Data32
    {
        /// <summary>
        /// パラメータ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public float[] data;
    }

    /// <summary>
    /// 測定ヘッドと通信するための共通パラメータ
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Data
    {
        /// <summary>
        /// パラメータ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public double[] data;
    }

    /// <summary>
    /// 測定ヘッドと通信するための共通パラメータ(UV補正データ専用)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_GGData
    {
        /// <summary>
        /// UVフルデフォルトのデータ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 195)]
        public double[] UvFull;
        /// <summary>
        /// UVカットデフォルトのデータ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 195)]
        public double[] UvCut;
    }

    /// <summary>
    /// 画像情報(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Image
    {
        /// <summary>
        /// 画像の横の長さ
        /// </summary>
        public Int32 width;
        /// <summary>
        /// 画像の縦の長さ
        /// </summary>
        public Int32 height;
        /// <summary>
        /// 画像データ（画像サイズ300×512の計153600固定）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 153600)]
        public Int32[] data;
    }

    /// <summary>
    /// ファインダー画像情報(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_FinderImage
    {
        /// <summary>
        /// 画像の横の長さ
        /// </summary>
        public Int32 width;
        /// <summary>
        /// 画像の縦の長さ
        /// </summary>
        public Int32 height;
        /// <summary>
        /// 画像データ（画像サイズ600×512の計307200固定）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 307200)]
        public Int32[] data;
    }

    /// <summary>
    /// 日時データ(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_DateTime
    {
        /// <summary>
        /// 年
        /// </summary>
        public Int32 year;
        /// <summary>
        /// 月
        /// </summary>
        public Int32 month;
        /// <summary>
        /// 日
        /// </summary>
        public Int32 day;
        /// <summary>
        /// 時
        /// </summary>
        public Int32 hour;
        /// <summary>
        /// 分
        /// </summary>
        public Int32 minute;
        /// <summary>
        /// 秒
        /// </summary>
        public Int32 second;
    };

    /// <summary>
    /// 管理者パスワード(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_AdminPass
    {
        /// <summary>
        /// パスワード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] password;
    }

    /// <summary>
    /// 測定ヘッド情報(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_InstrumentInfo
    {
        /// <summary>
        /// サンプルデータ数
        /// </summary>
        public Int32 DataSize;
        /// <summary>
        /// サンプリング開始波長
        /// </summary>
        public Int32 WaveLengthStart;
        /// <summary>
        /// サンプリング終了波長
        /// </summary>
        public Int32 WaveLengthEnd;
        /// <summary>
        /// サンプリング間隔:Start~End値で割り切れる値
        /// </summary>
        public Int32 WaveLengthPitch;
        /// <summary>
        /// シリアル番号
        /// </summary>
        public Int32 SerialNo;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionMajor;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionMinor;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionFree;
        /// <summary>
        /// 測定ヘッド名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] InstrumentName;
    };

    /// <summary>
    /// 測定ヘッド情報2
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_InstrumentInfoEx
    {
        /// <summary>
        /// サンプルデータ数
        /// </summary>
        public Int32 DataSize;
        /// <summary>
        /// サンプリング開始波長
        /// </summary>
        public Int32 WaveLengthStart;
        /// <summary>
        /// サンプリング終了波長
        /// </summary>
        public Int32 WaveLengthEnd;
        /// <summary>
        /// サンプリング間隔:Start~End値で割り切れる値
        /// </summary>
        public Int32 WaveLengthPitch;
        /// <summary>
        /// シリアル番号
        /// </summary>
        public Int32 SerialNo;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionMajor;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionMinor;
        /// <summary>
        /// バージョン
        /// </summary>
        public Int32 VersionFree;
        /// <summary>
        /// バリエーションコード
        /// </summary>
        public Int32 VariationCode;
        /// <summary>
        /// 測定ヘッド名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] InstrumentName;
        /// <summary>
        /// 製品コード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] ProductCode;
        /// <summary>
        /// カスタムコード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] CustomCode;
    };

    /// <summary>
    /// 94測定条件色空間情報(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_ColorCond
    {
        /// <summary>
        /// Observer名称
        /// </summary>
        public Int32 obs;
        /// <summary>
        /// 光源名称
        /// </summary>
        public Int32 ill;
        /// <summary>
        /// 表色系名称
        /// </summary>
        public Int32 colorSpace;
    }
}

namespace Dradevio
{
    /// <summary>
    /// 82測定条件色式(int)
    /// </summary>
    public enum Observer
    {
        /// <summary>
        /// These two values are the complete observer code range sent to the device.
        /// </summary>
        Deg02 = 0,
        Deg10 = 1,
    }

    /// <summary>
    /// 82測定条件色式(int)
    /// </summary>
    public enum Illuminant
    {
        /// <summary>
        /// ILL_None is 0 and the real illuminants run 1 to 14 without gaps. ILL_USER 14 selects the
        /// user weighting set through the Ill. Weight Setting function.
        /// </summary>
        ILL_None = 0,
        ILL_A = 1,
        ILL_C = 2,
        ILL_D50 = 3,
        ILL_D65 = 4,
        ILL_ID50 = 5,
        ILL_ID65 = 6,
        ILL_F2 = 7,
        ILL_F6 = 8,
        ILL_F7 = 9,
        ILL_F8 = 10,
        ILL_F10 = 11,
        ILL_F11 = 12,
        ILL_F12 = 13,
        ILL_USER = 14,
    }

    /// <summary>
    /// 測定機能でのエラー応答コード(詳細はマニュアル参照)
    /// </summary>
    public enum ExceptionCode {
        /// <summary>
        /// This member gets the implicit value 0. Members added before it would renumber it.
        /// </summary>
        TooLongLength, // 文字列が長い
    };

    /// <summary>
    /// オンオフフラグ
    /// </summary>
    public enum OnOff
    {
        /// <summary>
        /// OFF 0 and ON 1 match the int flags used in the device structures.
        /// </summary>
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// 指定光方向フラグ
    /// </summary>
    public enum IrradiationDirection
    {
        /// <summary>
        /// This is a plain value list, not flags. AVERAGE is 2, a separate code and not LEFT|RIGHT.
        /// NO_PARAM 255 still fits in one byte.
        /// </summary>
        NO_PARAM        = 255,
        LEFT_DIRECTION  = 0b000000, 
        RIGHT_DIRECTION = 0b000001,
        AVERAGE         = 0b000010,
    }

    /// <summary>
    /// 判定結果
    /// </summary>
    public enum IsThereData
    {
        /// <summary>
        /// NO is 0, so a zero-filled result reads as no data.
        /// </summary>
        NO = 0,
        YES = 1,
    }

    /// <summary>
    /// ジョブシーケンスのステップタイプ
    /// </summary>
    public enum JobStepType
    {
        /// <summary>
        /// OPERATION 0 and RESULT 1 are the only step kinds a job sequence defines here.
        /// </summary>
        JOB_STEPTYPE_OPERATION = 0b000000,
        JOB_STEPTYPE_RESULT = 0b000001,
    }

    /// <summary>
    /// スクリーン方向
    /// </summary>
    public enum ScreenDirection
    {
        /// <summary>
        /// Only 0 and 180 degrees exist. This is not an angle in degrees: 180 is coded as 1.
        /// </summary>
        SCREENDIR_0 = 0b000000,
        SCREENDIR_180 = 0b000001,
    }

    /// <summary>
    /// STオプション時、表示部で使用する光の方向指定フラグ
    /// </summary>
    [Flags]
    public enum LightDirection
    {
        /// <summary>
        /// These are combinable bits. Left plus right is 0b011 = 3, and all three directions are
        /// 0b111 = 7. NONE at 0 is the empty set and cannot be found with HasFlag.
        /// </summary>
        LDIRECTION_NONE = 0b000000,
        LDIRECTION_L    = 0b000001,
        LDIRECTION_R    = 0b000010,
        LDIRECTION_DP   = 0b000100,
        // Names that the wrapper's data-id rules read (no counterpart above).
        LightBoth        = 0b001000,
        LightReverseOnly = 0b010000,
    }

    /// <summary>
    /// 言語(int)
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// The later names get implicit values counting up from 0, so TURKISH is 10. Adding a name
        /// in the middle would shift every later code sent to the device, so append new languages
        /// at the end.
        /// </summary>
        LANGUAGE_ENGLISH = 0,
        LANGUAGE_JAPANESE,
        LANGUAGE_GERMAN,
        LANGUAGE_FRENCH,
        LANGUAGE_SPANISH,
        LANGUAGE_ITALIAN,
        LANGUAGE_CHINESE_S,
        LANGUAGE_PORTUGUESE,
        LANGUAGE_RUSSIAN,
        LANGUAGE_POLISH,
        LANGUAGE_TURKISH,
    }

    /// <summary>
    /// 測定ヘッドモード(int)
    /// </summary>
    public enum InstrumentMode
    {
        /// <summary>
        /// NORMAL 0 and SIMPLE 1 are the only instrument modes defined here.
        /// </summary>
        INSTRUMENTMODE_NORMAL = 0x00,
        INSTRUMENTMODE_SIMPLE = 0x01,
    }

    /// <summary>
    /// 測定エリア(int)
    /// </summary>
    public enum MeasArea
    {
        /// <summary>
        /// AREA_MOVING -99 and AREA_NONE -1 are negative so they cannot collide with the real area
        /// codes 0 to 3 or AUTO 10.
        /// </summary>
        AREA_MOVING     = -99,
        AREA_NONE       = -1,
        AREA_MAV        = 0,
        AREA_SAV        = 1,
        AREA_LAV        = 2,
        AREA_LMAV       = 3,
        /// <summary>
        /// AUTO is set apart at 10, which leaves 4 to 9 free for more fixed areas.
        /// </summary>
        AREA_AUTO       = 10,
    }

    /// <summary>
    /// UV条件設定値
    /// </summary>
    public enum MeasCondUv
    {
        /// <summary>
        /// UV_NONE is -1, outside the device codes, and marks no UV condition.
        /// </summary>
        UV_NONE         = -1,

        UV_100          = 0,
        UV_CUT400       = 1,
        UV_CUT420       = 2,
        /// <summary>
        /// The LOW variants use 13 and 14, which come after the UV_100 codes, so numeric order does
        /// not follow declaration order. Do not rely on value ranges to group the cut conditions.
        /// </summary>
        UV_CUT400LOW    = 13,
        UV_CUT420LOW    = 14,
        UV_CUT400N      = 3,
        UV_CUT400L      = 4,
        UV_CUT420N      = 5,
        UV_CUT420L      = 6,

        /// <summary>
        /// Each UV_100 combination is its cut code plus 6 (UV_CUT400 1 becomes 7, UV_CUT420L 6
        /// becomes 12). The LOW pairs do not follow this: 13 becomes 15.
        /// </summary>
        UV_100_CUT400   = 7,
        UV_100_CUT420   = 8,
        /// <summary>
        /// The LOW combinations are the LOW cut codes plus 2, 13 to 15 and 14 to 16. They do not
        /// use the plus-6 step of the other pairs.
        /// </summary>
        UV_100_CUT400LOW= 15,
        UV_100_CUT420LOW= 16,
        UV_100_CUT400N  = 9,
        UV_100_CUT400L  = 10,
        UV_100_CUT420N  = 11,
        UV_100_CUT420L  = 12,

        // Names that the wrapper's data-id rules and target checks read (no counterpart above).
        Uv_Kenkyou          = 100,
        Uv_None_and_Kenkyou = 101,
        Uv_100_and_Kenkyou  = 102,
        Uv_50               = 103,
        Uv_50_and_Kenkyou   = 104,
        Uv_0                = 105,
        Uv_0_and_Kenkyou    = 106,
        MeasCondUV_BOTH     = 107,
    }

    /// <summary>
    /// 測定条件設定のUV条件を取得する為の読み替えデータ
    /// </summary>
    public enum MeasDataType
    {
        DTYPE_GLOSS = 0,

        DTYPE_SPEC = 1,
        /// <summary>
        /// DTYPE_SCI shares the value 1 with DTYPE_SPEC, so the two cannot be told apart at run
        /// time.
        /// </summary>
        DTYPE_SCI = 1,
        DTYPE_SCE = 2,

        /// <summary>
        /// The UV entries alternate SCI and SCE: the even value is SCI and the next odd value is
        /// SCE for the same UV state.
        /// </summary>
        DTYPE_SCI_UVFULL    = 10,
        DTYPE_SCE_UVFULL    = 11,
        DTYPE_SCI_UVCUT     = 12,
        DTYPE_SCE_UVCUT     = 13,
        DTYPE_SCI_UVADJ     = 14,
        DTYPE_SCE_UVADJ     = 15,
        /// <summary>
        /// DTYPE_TRA takes 16, the first value after the UV block. It is not part of the SCI/SCE
        /// pairing.
        /// </summary>
        DTYPE_TRA           = 16,
        /// <summary>
        /// These SPEC names are aliases of the SCI values 10, 12 and 14. Enum.ToString on such a
        /// value may return either name, and a switch cannot have case labels for both names.
        /// </summary>
        DTYPE_SPEC_UVFULL   = 10,
        DTYPE_SPEC_UVCUT    = 12,
        DTYPE_SPEC_UVADJ    = 14,

        /// <summary>
        /// The angle entries reuse the numbers 0 to 17 that the gloss and SCI/SCE entries also
        /// hold, so DTYPE_L_ANGLE_M15 equals DTYPE_GLOSS and DTYPE_DP_ANGLE_75 equals DTYPE_TRA.
        /// The meaning of a value depends on whether angle data is being read.
        /// </summary>
        DTYPE_L_ANGLE_M15   = 0,
        DTYPE_L_ANGLE_15    = 1,
        DTYPE_L_ANGLE_25    = 2,
        DTYPE_L_ANGLE_45    = 3,
        DTYPE_L_ANGLE_75    = 4,
        DTYPE_L_ANGLE_110   = 5,
        DTYPE_R_ANGLE_M15   = 6,
        DTYPE_R_ANGLE_15    = 7,
        DTYPE_R_ANGLE_25    = 8,
        /// <summary>
        /// DTYPE_R_ANGLE_45 is 9 because each direction block holds six angles in the order -15,
        /// 15, 25, 45, 75, 110; right starts at 6, so 6 + 3 = 9.
        /// </summary>
        DTYPE_R_ANGLE_45    = 9,
        DTYPE_R_ANGLE_75    = 10,
        DTYPE_R_ANGLE_110   = 11,
        DTYPE_DP_ANGLE_M15  = 12,
        DTYPE_DP_ANGLE_15   = 13,
        DTYPE_DP_ANGLE_25   = 14,
        DTYPE_DP_ANGLE_45   = 15,
        DTYPE_DP_ANGLE_75   = 16,
        DTYPE_DP_ANGLE_110  = 17,
    }

    /// <summary>
    /// EN用UV補正データタイプ
    /// </summary>
    public enum UvAdjustDataType
    {
        UVADJ_DATATYPE_SCI  = 0b000000,
        UVADJ_DATATYPE_SCE  = 0b000001,
        /// <summary>
        /// NONE is -1, so it can never be mistaken for the SCI 0 or SCE 1 selector.
        /// </summary>
        UVADJ_DATATYPE_NONE = -1,
    }

    /// <summary>
    /// 測定光入射角度(int)
    /// </summary>
    [Flags]
    public enum MeasAngle : int
    {
        /// <summary>
        /// These are single bits, one per angle, that can be OR-ed together. All six angles
        /// together give 0x3F = 63.
        /// </summary>
        MEAS_ANGLE_M15  = 0x0001,
        MEAS_ANGLE_15   = 0x0002,
        MEAS_ANGLE_25   = 0x0004,
        MEAS_ANGLE_45   = 0x0008,
        MEAS_ANGLE_75   = 0x0010,
        MEAS_ANGLE_110  = 0x0020,
        /// <summary>
        /// MEAS_ANGLE_NONE is -1, so every bit is set and HasFlag or a mask test on it succeeds for
        /// every angle. Compare against NONE before testing the individual bits.
        /// </summary>
        MEAS_ANGLE_NONE = -1,
        // Names that the wrapper reads (no counterpart above).
        Angle30         = 0x0040,
        Angle_45x0      = 0x0080,
    }

    /// <summary>
    /// 測定動作ステータス(int)
    /// </summary>
    public enum MeasStatus
    {
        /// <summary>
        /// Only two states are defined. Treat any other value as not covered by this enum.
        /// </summary>
        Idling = 0,
        Measuring = 1,
    }

    /// <summary>
    /// 正反射光受光(int)
    /// </summary>
    public enum MeasCondScie
    {
        SC_SCI  =  0,
        SC_SCE  =  1,
        /// <summary>
        /// SC_SCIE 2 is its own code for both components. It is not the OR of SC_SCI 0 and SC_SCE
        /// 1, which would give 1.
        /// </summary>
        SC_SCIE =  2,
        /// <summary>
        /// SC_NONE -1 lies outside the device range and means that no specular setting applies.
        /// </summary>
        SC_NONE = -1,
    }

    /// <summary>
    /// 上位I/Fでの測定モード設定用
    /// </summary>
    public enum MeasCondMode
    {
        /// <summary>
        /// These modes are the values of the host interface, separate from the device-level codes
        /// in MeasType and MeasCondScie.
        /// </summary>
        MeasModeColorAndGloss = 0,
        MeasModeColorOnly     = 1,
        MeasModeGlossOnly     = 2,
        MeasModeOpacity       = 3,
        // Name that the wrapper's target checks read (no counterpart above).
        MeasModeBackOnly      = 4,
    }

    /// <summary>
    /// 測定モード
    /// </summary>
    public enum MeasType
    {
        MEASTYPE_REF    = 0,
        MEASTYPE_TRA    = 1,
        /// <summary>
        /// NONE -1 is outside the device codes 0 and 1 and marks the mode as unset.
        /// </summary>
        MEASTYPE_NONE   = -1,
    }

    /// <summary>
    /// 判定基準タイプ
    /// </summary>
    [Flags]
    public enum DisplayType : Int32
    {
        /// <summary>
        /// Each display type has one bit, so several can be selected at once. For example ABS|DIF =
        /// 3, and all twelve bits set = 0xFFF = 4095.
        /// </summary>
        DISPTYPE_ABS        = 0b0000000000000000001,
        DISPTYPE_DIF        = 0b0000000000000000010,
        DISPTYPE_ABSDIF     = 0b0000000000000000100,
        DISPTYPE_CUSTOM     = 0b0000000000000001000,
        DISPTYPE_GRAPH_ABS  = 0b0000000000000010000,
        DISPTYPE_GRAPH_DIF  = 0b0000000000000100000,
        DISPTYPE_GRAPH_REF  = 0b0000000000001000000,
        DISPTYPE_PASS_FAIL  = 0b0000000000010000000,
        DISPTYPE_MI         = 0b0000000000100000000,
        DISPTYPE_GRAPH_LINE = 0b0000000001000000000,
        /// <summary>
        /// The last two entries use bits 10 and 11. A new type should take bit 12 (4096) so
        /// existing masks keep their meaning.
        /// </summary>
        DISPTYPE_AUDI2000_EC= 0b0000000010000000000,
        DISPTYPE_AUDI2000_EP= 0b0000000100000000000,
        // Name that the wrapper reads as its default display type (no counterpart above).
        DPTYPE_LabXYZ       = 0b0000001000000000000,
    }

    /// <summary>
    /// 色差計算式
    /// </summary>
    public enum Equation
    {
        /// <summary>
        /// The codes are contiguous from 0 to 8. Keep the numbers fixed when adding formulas,
        /// because they are exchanged as ints.
        /// </summary>
        EQUATION_DE1976 = 0,
        EQUATION_CMC    = 1,
        EQUATION_DE1994 = 2,
        EQUATION_DE2000 = 3,
        EQUATION_DEH    = 4,
        EQUATION_DEP    = 5,
        EQUATION_DEC    = 6,
        EQUATION_DE99o  = 7,
        EQUATION_FMC2   = 8,
    }

    /// <summary>
    /// フィルタ(ライブラリ型番号)
    /// </summary>
    public enum FilterIndex
    {
        /// <summary>
        /// OFF 0 means no filter. The other values pick which stored set the filter uses.
        /// </summary>
        OFF = 0,
        FILTER_SAVE = 1,
        FILTER_GROUP = 2,
    }

    /// <summary>
    /// オペレーションID（内容の詳細仕様に関してはコマンド表を参照ください）
    /// </summary>
    public enum FunctionId
    {
        // Calibration ////////////////////////////////////////////

        /// <summary>
        /// Calibration:ZeroCal
        /// </summary>
        FUNCID_ZEROCAL              = 1000, // ZeroCal

        /// <summary>
        /// Calibration:WhiteCal
        /// </summary>
        FUNCID_WHITECAL             = 1010, // WhiteCal

        /// <summary>
        /// Calibration:GlossCal
        /// </summary>
        FUNCID_GLOSSCAL             = 1020, // GlossCal

        /// <summary>
        /// Calibration:UserCal
        /// </summary>
        FUNCID_USERCAL              = 1030, // UserCal

        /// <summary>
        /// Calibration:WriteProtectWhite
        /// </summary>
        FUNCID_WRN_WHITE            = 1070, // WriteProtectWhite

        /// <summary>
        /// Calibration:WriteProtectAnnual
        /// </summary>
        FUNCID_WRN_ANNUAL           = 1071, // WriteProtectAnnual

        /// <summary>
        /// Calibration:UserCalEnable
        /// </summary>
        FUNCID_USER_ENABLE          = 1072, // UserCalEnable

        /// <summary>
        /// Calibration:SetWID
        /// </summary>
        FUNCID_SET_WID              = 1073, // SetWID

        /// <summary>
        /// Calibration:SetWhiteCalData
        /// </summary>
        FUNCID_SET_WDATA            = 1074, // SetWhiteCalData

        /// <summary>
        /// Calibration:SetGCalData
        /// </summary>
        FUNCID_SET_GID              = 1075, // SetGID

        /// <summary>
        /// Calibration:SetGlossCalData
        /// </summary>
        FUNCID_SET_GDATA            = 1076, // SetGlossCalData

        /// <summary>
        /// Calibration:SetUCalData
        /// </summary>
        FUNCID_SET_UID              = 1077, // SetUCalData

        /// <summary>
        /// Calibration:SetUserCalData
        /// </summary>
        FUNCID_SET_UDATA            = 1078, // SetUserCalData

        /// <summary>
        /// Calibration:ZeroCalSkip
        /// </summary>
        FUNCID_ZERO_CAL_SKIP        = 1079, // ZeroCalSkip

        // Condition //////////////////////////////////////////

        /// <summary>
        /// Condition:AreaMode
        /// </summary>
        FUNCID_COND_AREA            = 1100, // AreaMode

        /// <summary>
        /// Condition:SCIE
        /// </summary>
        FUNCID_COND_SCIE            = 1101, // SCIE

        /// <summary>
        /// Condition:MeasArea
        /// </summary>
        FUNCID_AUTOAVE              = 1102, // MeasArea

        /// <summary>
        /// Condition:ManualAve
        /// </summary>
        FUNCID_MANUAVE              = 1103, // ManualAve

        /// <summary>
        /// Condition:MeasureMode
        /// </summary>
        FUNCID_MODE                 = 1104, // MeasureMode

        /// <summary>
        /// Condition:ManualAveSave
        /// </summary>
        FUNCID_MANUAVE_SAVE         = 1105, // ManualAveSave

        /// <summary>
        /// Condition:UvCondition
        /// </summary>
        FUNCID_UV                   = 1106, // UvCondition

        /// <summary>
        /// Condition:SMXLAngle
        /// </summary>
        FUNCID_ANGLE                = 1107, // SMXLAngle

        /// <summary>
        /// Condition:TilitDetection
        /// </summary>
        FUNCID_TILTDETECTION        = 1108, // TilitDetection

        /// <summary>
        /// Condition:Type
        /// </summary>
        FUNCID_TYPE               = 1109, // Type

        /// <summary>
        /// Condition:ManualAverageSMC
        /// </summary>
        FUNCID_MANUAVE_SMC          = 1110, // ManualAverageSMC

        // Target /////////////////////////////////////////////

        /// <summary>
        /// Target:Measurement
        /// </summary>
        FUNCID_TARGET_MEAS          = 1201, // Measurement

        /// <summary>
        /// Target:Delete
        /// </summary>
        FUNCID_TARGET_DELETE        = 1202, // Delete

        /// <summary>
        /// Target:DeleteAll
        /// </summary>
        FUNCID_TARGET_DELETEALL     = 1203, // DeleteAll

        /// <summary>
        /// Target:Name
        /// </summary>
        FUNCID_TARGET_NAME          = 1204, // Name

        /// <summary>
        /// Target:Print
        /// </summary>
        FUNCID_TARGET_PRINT         = 1205, // Print

        /// <summary>
        /// Target:Set
        /// </summary>
        FUNCID_TARGET_SET           = 1206, // Set

        /// <summary>
        /// Target:Protect
        /// </summary>
        FUNCID_TARGET_PROTECT       = 1207, // Protect

        /// <summary>
        /// Target:Filter
        /// </summary>
        FUNCID_TARGET_FILTER        = 1208, // Filter

        /// <summary>
        /// Target:Tolerance
        /// </summary>
        FUNCID_TARGET_TOLERANCE     = 1209, // Tolerance

        /// <summary>
        /// Target:Parametric
        /// </summary>
        FUNCID_TARGET_PARAMETRIC    = 1210, // Parametric

        /// <summary>
        /// Target:Group
        /// </summary>
        FUNCID_TARGET_GROUP         = 1211, // Group

        /// <summary>
        /// Target:Jump
        /// </summary>
        FUNCID_TARGET_JUMP          = 1212, // Jump

        /// <summary>
        /// Target:Ref.Data入力
        /// </summary>
        FUNCID_TARGET_INPUT_DATA    = 1213, // Ref.Data入力

        /// <summary>
        /// Target:InputColor
        /// </summary>
        FUNCID_TARGET_INPUT_COLOR   = 1214, // InputColor

        /// <summary>
        /// Target:ToleranceSel
        /// </summary>
        FUNCID_TARGET_TOLERANCE_SEL = 1216, // ToleranceSel


        // Sample /////////////////////////////////////////////

        /// <summary>
        /// Sample:Measurement
        /// </summary>
        FUNCID_SAMPLE_MEAS      = 1301, // Measurement

        /// <summary>
        /// Sample:Delete
        /// </summary>
        FUNCID_SAMPLE_DELETE    = 1302, // Delete

        /// <summary>
        /// Sample:DeleteAll
        /// </summary>
        FUNCID_SAMPLE_DELETEALL = 1303, //DeleteAll

        /// <summary>
        /// Sample:Name
        /// </summary>
        FUNCID_SAMPLE_NAME      = 1304, //Name

        /// <summary>
        /// Sample:Print
        /// </summary>
        FUNCID_SAMPLE_PRINT     = 1305, //Print

        /// <summary>
        /// Sample:Jump
        /// </summary>
        FUNCID_SAMPLE_JUMP      = 1306, //Jump

        /// <summary>
        /// Sample:Copy
        /// </summary>
        FUNCID_SAMPLE_COPY      = 1307, //Copy

        /// <summary>
        /// Sample:Relation
        /// </summary>
        FUNCID_SAMPLE_RELATION  = 1308, //Relation

        /// <summary>
        /// Sample:AutoMeas
        /// </summary>
        FUNCID_SAMPLE_AUTO      = 1310, //AutoMeas

        /// <summary>
        /// Sample:AutoMeasData
        /// </summary>
        FUNCID_SAMPLE_AUTODATA  = 1311, //AutoMeasData

        // Parameter //////////////////////////////////////////

        /// <summary>
        /// Parameter:Display Type
        /// </summary>
        FUNCID_COND_DISPTYPE    = 1400, //Display Type

        /// <summary>
        /// Parameter:Observer
        /// </summary>
        FUNCID_COND_OBSILL1     = 1401, //Observer

        /// <summary>
        /// Parameter:DE2000-Illuminant
        /// </summary>
        FUNCID_COND_OBSILL2     = 1402, //DE2000-Illuminant

        /// <summary>
        /// Parameter:Color System
        /// </summary>
        FUNCID_COND_COLOR       = 1403, //Color System

        /// <summary>
        /// Parameter:Equation
        /// </summary>
        FUNCID_COND_EQUATION    = 1404, //Equation

        /// <summary>
        /// Parameter:GIndex-Alarm
        /// </summary>
        FUNCID_COND_INDEX       = 1405, //GIndex-Alarm

        /// <summary>
        /// Parameter:Custom Measurement Label
        /// </summary>
        FUNCID_COND_CUSTOM      = 1406, //Custom Measurement Label

        /// <summary>
        /// Parameter:Equation Setting
        /// </summary>
        FUNCID_COND_USEREQU     = 1420, //Equation Setting

        /// <summary>
        /// Parameter:Read Switch
        /// </summary>
        FUNCID_COND_USERCLASS   = 1421, //Read Switch

        /// <summary>
        /// Parameter:Ill. Weight Setting
        /// </summary>
        FUNCID_COND_USERILL     = 1430, //Ill. Weight Setting

        /// <summary>
        /// Parameteres:Tolerance
        /// </summary>
        FUNCID_DATA_TOLERANCE   = 1500, //Tolerance

        /// <summary>
        /// Parameter:Parametric
        /// </summary>
        FUNCID_DATA_PARAMETRIC  = 1501, //Parametric

        /// <summary>
        /// Parameter:Warning Level
        /// </summary>
        FUNCID_DATA_WARNING_LEVEL = 1502,

        /// <summary>
        /// Parameter:ToleranceSel
        /// </summary>
        FUNCID_DATA_TOLERANCE_SEL = 1504,

        /// <summary>
        /// Parameter:Bluetooth
        /// </summary>
        FUNCID_COM_BLUETOOTH    = 1510,

        /// <summary>
        /// Parameter:PIN Number
        /// </summary>
        FUNCID_COM_PIN          = 1511,

        /// <summary>
        /// Parameter:Printer
        /// </summary>
        FUNCID_COM_PRINTER_ADDR = 1512,

        /// <summary>
        /// Parameter:Pir Number
        /// </summary>
        FUNCID_COM_PRINTER_PIN  = 1513,

        /// <summary>
        /// Parameter:Auto Print
        /// </summary>
        FUNCID_COM_AUTOPRINT    = 1514,

        /// <summary>
        /// Parameter:Scanner
        /// </summary>
        FUNCID_COM_SCANNER_ADDR = 1515,

        /// <summary>
        /// Parameter:Scanner Number
        /// </summary>
        FUNCID_COM_SCANNER_PIN  = 1516,

        /// <summary>
        /// Parameter:Screen Brightness
        /// </summary>
        FUNCID_SCREEN_BRIGHT    = 1520,

        /// <summary>
        /// Parameter:Screen Direction
        /// </summary>
        FUNCID_SCREEN_DIRECTION = 1521,

        /// <summary>
        /// Parameter:Sound
        /// </summary>
        FUNCID_SOUND            = 1530,

        /// <summary>
        /// Parameter:Date and Time Setting
        /// </summary>
        FUNCID_DATE_SET         = 1540,

        /// <summary>
        /// Parameter:Date Format
        /// </summary>
        FUNCID_DATE_FORMAT      = 1541,

        /// <summary>
        /// Parameter:Language
        /// </summary>
        FUNCID_LANGUAGE         = 1550,

        /// <summary>
        /// Parameter:Initialize
        /// </summary>
        FUNCID_INITIALIZE       = 1551,

        /// <summary>
        /// Parameteres:Group
        /// </summary>
        FUNCID_GROUP            = 1552,

        /// <summary>
        /// Parameter:Instrument Info
        /// </summary>
        FUNCID_INSTRUMENTINFO   = 1553,

        /// <summary>
        /// Parameter:Diagnosis Info
        /// </summary>
        FUNCID_DIAGNOSIS_INFO   = 1554,

        /// <summary>
        /// Parameter:Standby
        /// </summary>
        FUNCID_STANDBY          = 1555,

        /// <summary>
        /// Parameter:UserType
        /// </summary>
        FUNCID_USERTYPE         = 1556,

        /// <summary>
        /// Parameter:InstrumentMode
        /// </summary>
        FUNCID_INSTRUMENT_MODE  = 1557,

        /// <summary>
        /// Parameter:AdminPassword
        /// </summary>
        FUNCID_ADMIN_PASSWORD   = 1558,
    }

    /// <summary>
    /// Key Information
    /// </summary>
    public enum KeyInfo {
        /// <summary>POWER KEY</summary>       
        KEY_POW = 0,
        /// <summary>MEAS KEY</summary>
        KEY_MEAS = 1,
        /// <summary>MENU KEY</summary>       
        KEY_MENU = 2,
        /// <summary>ESC KEY</summary>
        KEY_ESC = 3,
        /// <summary>UP KEY</summary>       
        KEY_UP = 4,
        /// <summary>DOWN KEY</summary>
        KEY_DOWN = 5,
        /// <summary>LEFT KEY</summary>       
        KEY_LEFT = 6,
        /// <summary>RIGHT KEY</summary>
        KEY_RIGHT = 7,
        /// <summary>ENTER KEY</summary>       
        KEY_ETR = 8,
        /// <summary>SETTING KEY</summary>
        KEY_ST = 9,
        /// <summary>MEAS SWITCH</summary>
        KEY_MEASS = 10
    }


    /// <summary>
    /// 内蔵するMetricsID一覧
    /// </summary>
    public enum MetricsId
    {
        //主要処理///////////////////////////////////////////////
        /// <summary>
        /// 起動処理
        /// </summary>
        M_TIMES_START = 1,

        /// <summary>
        /// 基本測定
        /// </summary>
        M_TIMES_MEAS = 101,

        /// <summary>
        /// S/Lの㏍のﾃﾞｰﾀを同時に取得する
        /// </summary>
        M_TIMES_MEAS_L = 102,

        /// <summary>
        /// S/Mの㏍のﾃﾞｰﾀを同時に取得する
        /// </summary>
        M_TIMES_MEAS_M = 103,

        /// <summary>
        /// S/Sの㏍のﾃﾞｰﾀを同時に取得する
        /// </summary>
        M_TIMES_MEAS_S = 104,

        /// <summary>
        /// 通常測定
        /// </summary>
        M_TIMES_MEAS_TRIGGER = 105,

        /// <summary>
        /// Refﾓｰﾄﾞから透過ﾓｰﾄﾞ
        /// </summary>
        M_TIMES_MEAS_TRA = 106,

        /// <summary>
        /// GLOSSを同時に取得する
        /// </summary>
        M_TIMES_MEAS_GLOSS = 107,

        /// <summary>
        /// LとMﾃﾞｰﾀを同時取得する
        /// </summary>
        M_TIMES_MEAS_LM = 108,

        /// <summary>
        /// SCI計算
        /// </summary>
        M_TIMES_MEAS_SCI = 110,

        /// <summary>
        /// SCE計算
        /// </summary>
        M_TIMES_MEAS_SCE = 111,

        /// <summary>
        /// SCI＋SCE計算
        /// </summary>
        M_TIMES_MEAS_SCIE = 112,

        /// <summary>
        /// UVﾌﾙ
        /// </summary>
        M_TIMES_MEAS_UVFULL = 120,

        /// <summary>
        /// UVｶｯﾄ
        /// </summary>
        M_TIMES_MEAS_UVCUT = 121,

        /// <summary>
        /// UV調整
        /// </summary>
        M_TIMES_MEAS_UVADJUST = 122,

        /// <summary>
        /// UV420ｶｯﾄ
        /// </summary>
        M_TIMES_MEAS_UV420CUT = 123,

        /// <summary>
        /// 測定ｴﾘｱ動作試験
        /// </summary>
        M_TIMES_AREA = 201,

        /// <summary>
        /// 測定ﾌｧｲﾝﾀﾞｰ動作試験
        /// </summary>
        M_TIMES_FINDER = 202,

        /// <summary>
        /// 角度動作試験
        /// </summary>
        M_TIMES_ANGLE = 203,

        /// <summary>
        /// 透過動作試験
        /// </summary>
        M_TIMES_TRAP = 204,

        /// <summary>
        /// 大面積光量計算
        /// </summary>
        M_TIMES_GAREA = 205,

        /// <summary>
        /// 測定光照射(-15°)
        /// </summary>
        M_TIMES_LIGHTC_1 = 301,

        /// <summary>
        /// 測定光照射λ列(-15°)
        /// </summary>
        M_TIMES_LIGHTC_2 = 302,

        /// <summary>
        /// 測定光照射ｶｯﾄλ列(-15°)
        /// </summary>
        M_TIMES_LIGHTC_3 = 303,

        /// <summary>
        /// 測定光照射(0/45°)
        /// </summary>
        M_TIMES_LIGHTC_4 = 304,

        /// <summary>
        /// 光沢計算
        /// </summary>
        M_TIMES_GLOSSC = 305,

        /// <summary>
        /// 合否判定
        /// </summary>
        M_TIMES_NE = 306,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾎﾟｳﾞﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_POW = 401,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾒｯﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_MEAS = 402,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾒﾆｭﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_MENU = 403,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのｴｽｹｰﾌﾟﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_ESC = 404,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのｱｯﾌﾟﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_UP = 405,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾀﾞｳﾝﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_DOWN = 406,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾚﾌﾄﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_LEFT = 407,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのﾗｲﾄﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_RIGHT = 408,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのｴﾝﾀｰﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_ETR = 409,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのｾｯﾃｨﾝｸﾞﾎﾞﾀﾝ割り込み
        /// </summary>
        M_TIMES_KEY_ST = 410,

        /// <summary>
        /// ﾒｯｾｰｼﾞでのｺﾒﾝﾄﾞ割り込み
        /// </summary>
        M_TIMES_KEY_MEASS = 411,

        // Calibration /////////////////////////////////////////

        /// <summary>
        /// Calibration:ZeroCal
        /// </summary>
        M_TIMES_FUNC_ZEROCAL = 1000, // ZeroCal

        /// <summary>
        /// Calibration:WhiteCal
        /// </summary>
        M_TIMES_FUNC_WHITECAL = 1010, // WhiteCal

        /// <summary>
        /// Calibration:GlossCal
        /// </summary>
        M_TIMES_FUNC_GLOSSCAL = 1020, // GlossCal

        /// <summary>
        /// Calibration:UserCal
        /// </summary>
        M_TIMES_FUNC_USERCAL = 1030, // UserCal

        /// <summary>
        /// Calibration:WriteProtectWhite
        /// </summary>
        M_TIMES_FUNC_WRN_WHITE = 1070, // WriteProtectWhite

        /// <summary>
        /// Calibration:WriteProtectAnnual
        /// </summary>
        M_TIMES_FUNC_WRN_ANNUAL = 1071, // WriteProtectAnnual

        /// <summary>
        /// Calibration:UserCalEnable
        /// </summary>
        M_TIMES_FUNC_USER_ENABLE = 1072, // UserCalEnable

        /// <summary>
        /// Calibration:SetWID
        /// </summary>
        M_TIMES_FUNC_SET_WID = 1073, // SetWID

        /// <summary>
        /// Calibration:SetWhiteCalData
        /// </summary>
        M_TIMES_FUNC_SET_WDATA = 1074, // SetWhiteCalData

        /// <summary>
        /// Calibration:SetGCalData
        /// </summary>
        M_TIMES_FUNC_SET_GID = 1075, // SetGID

        /// <summary>
        /// Calibration:SetGlossCalData
        /// </summary>
        M_TIMES_FUNC_SET_GDATA = 1076, // SetGlossCalData

        /// <summary>
        /// Calibration:SetUCalData
        /// </summary>
        M_TIMES_FUNC_SET_UID = 1077, // SetUCalData

        /// <summary>
        /// Calibration:SetUserCalData
        /// </summary>
        M_TIMES_FUNC_SET_UDATA = 1078, // SetUserCalData

        // Condition ////////////////////////////////////////////

        /// <summary>
        /// Condition:AreaMode
        /// </summary>
        M_TIMES_FUNC_COND_AREA = 1100, // AreaMode

        /// <summary>
        /// Condition:SCIE
        /// </summary>
        M_TIMES_FUNC_COND_SCIE = 1101, // SCIE

        /// <summary>
        /// Condition:MeasArea
        /// </summary>
        M_TIMES_FUNC_AUTOAVE = 1102, // MeasArea

        /// <summary>
        /// Condition:ManualAve
        /// </summary>
        M_TIMES_FUNC_MANUAVE = 1103, // ManualAve

        /// <summary>
        /// Condition:MeasureMode
        /// </summary>
        M_TIMES_FUNC_MODE = 1104, // MeasureMode

        /// <summary>
        /// Condition:ManualAveSave
        /// </summary>
        M_TIMES_FUNC_MANUAVE_SAVE = 1105, // ManualAveSave

        /// <summary>
        /// Condition:UvCondition
        /// </summary>
        M_TIMES_FUNC_UV = 1106, // UvCondition

        /// <summary>
        /// Condition:SMXLAngle
        /// </summary>
        M_TIMES_FUNC_ANGLE = 1107, // SMXLAngle

        /// <summary>
        /// Condition:TilitDetection
        /// </summary>
        M_TIMES_FUNC_TILTDETECTION = 1108, // TilitDetection

        /// <summary>
        /// Condition:Type
        /// </summary>
        M_TIMES_FUNC_TYPE = 1109, // Type

        /// <summary>
        /// Condition:ManualAverageSMC
        /// </summary>
        M_TIMES_FUNC_MANUAVE_SMC = 1110, // ManualAverageSMC

        // Target ///////////////////////////////////////////////

        /// <summary>
        /// Target:Active
        /// </summary>
        M_TIMES_FUNC_TARGET_ACTIVE = 1200, // Active

        /// <summary>
        /// Target:Measurement
        /// </summary>
        M_TIMES_FUNC_TARGET_MEAS = 1201, // Measurement

        /// <summary>
        /// Target:Delete
        /// </summary>
        M_TIMES_FUNC_TARGET_DELETE = 1202, // Delete

        /// <summary>
        /// Target:DeleteAll
        /// </summary>
        M_TIMES_FUNC_TARGET_DELETEALL = 1203, // DeleteAll

        /// <summary>
        /// Target:Name
        /// </summary>
        M_TIMES_FUNC_TARGET_NAME = 1204, // Name

        /// <summary>
        /// Target:Print
        /// </summary>
        M_TIMES_FUNC_TARGET_PRINT = 1205, // Print

        /// <summary>
        /// Target:Set
        /// </summary>
        M_TIMES_FUNC_TARGET_SET = 1206, // Set

        /// <summary>
        /// Target:Protect
        /// </summary>
        M_TIMES_FUNC_TARGET_PROTECT = 1207, // Protect

        /// <summary>
        /// Target:Filter
        /// </summary>
        M_TIMES_FUNC_TARGET_FILTER = 1208, // Filter

        /// <summary>
        /// Target:Tolerance
        /// </summary>
        M_TIMES_FUNC_TARGET_TOLERANCE = 1209, // Tolerance

        /// <summary>
        /// Target:Parametric
        /// </summary>
        M_TIMES_FUNC_TARGET_PARAMETRIC = 1210, // Parametric

        /// <summary>
        /// Target:Group
        /// </summary>
        M_TIMES_FUNC_TARGET_GROUP = 1211, // Group

        /// <summary>
        /// Target:Jump
        /// </summary>
        M_TIMES_FUNC_TARGET_JUMP = 1212, // Jump

        /// <summary>
        /// Target:InputColor
        /// </summary>
        M_TIMES_FUNC_TARGET_INPUT_COLOR = 1213, // InputColor

        /// <summary>
        /// Target:InputData
        /// </summary>
        M_TIMES_FUNC_TARGET_INPUT_DATA = 1214, // InputData


        /// <summary>
        /// Target:ToleranceSel
        /// </summary>
        M_TIMES_FUNC_TARGET_TOLERANCE_SEL = 1216, // ToleranceSel

        // Sample ///////////////////////////////////////////////

        /// <summary>
        /// Sample:Active
        /// </summary>
        M_TIMES_FUNC_SAMPLE_ACTIVE = 1300, // Active

        /// <summary>
        /// Sample:Measurement
        /// </summary>
        M_TIMES_FUNC_SAMPLE_MEAS = 1301, // Measurement

        /// <summary>
        /// Sample:Delete
        /// </summary>
        M_TIMES_FUNC_SAMPLE_DELETE = 1302, // Delete

        /// <summary>
        /// Sample:DeleteAll
        /// </summary>
        M_TIMES_FUNC_SAMPLE_DELETEALL = 1303, //DeleteAll

        /// <summary>
        /// Sample:Name
        /// </summary>
        M_TIMES_FUNC_SAMPLE_NAME = 1304, //Name

        /// <summary>
        /// Sample:Print
        /// </summary>
        M_TIMES_FUNC_SAMPLE_PRINT = 1305, //Print

        /// <summary>
        /// Sample:Jump
        /// </summary>
        M_TIMES_FUNC_SAMPLE_JUMP = 1306, //Jump

        /// <summary>
        /// Sample:Copy
        /// </summary>
        M_TIMES_FUNC_SAMPLE_COPY = 1307, //Copy

        /// <summary>
        /// Sample:Relation
        /// </summary>
        M_TIMES_FUNC_SAMPLE_RELATION = 1308, //Relation

        /// <summary>
        /// Sample:AutoMeas
        /// </summary>
        M_TIMES_FUNC_SAMPLE_AUTO = 1310, //AutoMeas

        /// <summary>
        /// Sample:AutoMeasData
        /// </summary>
        M_TIMES_FUNC_SAMPLE_AUTODATA = 1311, //AutoMeasData

        ////// Parameter //////////////////////////////////////////

        /// <summary>
        /// Parameter:Display Type
        /// </summary>
        M_TIMES_FUNC_COND_DISPTYPE = 1400, //Display Type

        /// <summary>
        /// Parameter:Observer
        /// </summary>
        M_TIMES_FUNC_COND_OBSILL1 = 1401, //Observer

        /// <summary>
        /// Parameter:DE2000-Illuminant
        /// </summary>
        M_TIMES_FUNC_COND_OBSILL2 = 1402, //DE2000-Illuminant

        /// <summary>
        /// Parameter:Color System
        /// </summary>
        M_TIMES_FUNC_COND_COLOR = 1403, //Color System

        /// <summary>
        /// Parameter:Equation
        /// </summary>
        M_TIMES_FUNC_COND_EQUATION = 1404, //Equation

        /// <summary>
        /// Parameter:GIndex-Alarm
        /// </summary>
        M_TIMES_FUNC_COND_INDEX = 1405, //GIndex-Alarm

        /// <summary>
        /// Parameter:Custom Measurement Label
        /// </summary>
        M_TIMES_FUNC_COND_CUSTOM = 1406, //Custom Measurement Label

        /// <summary>
        /// Parameter:Equation Setting
        /// </summary>
        M_TIMES_FUNC_COND_USEREQU = 1420, //Equation Setting

        /// <summary>
        /// Parameter:Read Switch
        /// </summary>
        M_TIMES_FUNC_COND_USERCLASS = 1421, //Read Switch

        /// <summary>
        /// Parameter:Ill. Weight Setting
        /// </summary>
        M_TIMES_FUNC_COND_USERILL = 1430, //Ill. Weight Setting

        /// <summary>
        /// Parameteres:Tolerance
        /// </summary>
        M_TIMES_FUNC_DATA_TOLERANCE = 1500, //Tolerance

        /// <summary>
        /// Parameter:Parametric
        /// </summary>
        M_TIMES_FUNC_DATA_PARAMETRIC = 1501, //Parametric

        /// <summary>
        /// Parameter:Warning Level
        /// </summary>
        M_TIMES_FUNC_DATA_WARNING_LEVEL = 1502,

        /// <summary>
        /// Parameter:ToleranceSel
        /// </summary>
        M_TIMES_FUNC_DATA_TOLERANCE_SEL = 1504,

        /// <summary>
        /// Parameter:Bluetooth
        /// </summary>
        M_TIMES_FUNC_COM_BLUETOOTH = 1510,

        /// <summary>
        /// Parameter:PIN Number
        /// </summary>
        M_TIMES_FUNC_COM_PIN = 1511,

        /// <summary>
        /// Parameter:Printer
        /// </summary>
        M_TIMES_FUNC_COM_PRINTER_ADDR = 1512,

        /// <summary>
        /// Parameter:Pir Number
        /// </summary>
        M_TIMES_FUNC_COM_PRINTER_PIN = 1513,

        /// <summary>
        /// Parameter:Auto Print
        /// </summary>
        M_TIMES_FUNC_COM_AUTOPRINT = 1514,

        /// <summary>
        /// Parameter:Scanner
        /// </summary>
        M_TIMES_FUNC_COM_SCANNER_ADDR = 1515,

        /// <summary>
        /// Parameter:Scanner Number
        /// </summary>
        M_TIMES_FUNC_COM_SCANNER_PIN = 1516,

        /// <summary>
        /// Parameter:Screen Brightness
        /// </summary>
        M_TIMES_FUNC_SCREEN_BRIGHT = 1520,

        /// <summary>
        /// Parameter:Screen Direction
        /// </summary>
        M_TIMES_FUNC_SCREEN_DIRECTION = 1521,

        /// <summary>
        /// Parameter:Sound
        /// </summary>
        M_TIMES_FUNC_SOUND = 1530,

        /// <summary>
        /// Parameter:Date and Time Setting
        /// </summary>
        M_TIMES_FUNC_DATE_SET = 1540,

        /// <summary>
        /// Parameter:Date Format
        /// </summary>
        M_TIMES_FUNC_DATE_FORMAT = 1541,

        /// <summary>
        /// Parameter:Language
        /// </summary>
        M_TIMES_FUNC_LANGUAGE = 1550,

        /// <summary>
        /// Parameter:Initialize
        /// </summary>
        M_TIMES_FUNC_INITIALIZE = 1551,

        /// <summary>
        /// Parameteres:Group
        /// </summary>
        M_TIMES_FUNC_GROUP = 1552,

        /// <summary>
        /// Parameter:Instrument Info
        /// </summary>
        M_TIMES_FUNC_INSTRUMENTINFO = 1553,

        /// <summary>
        /// Parameter:Diagnosis Info
        /// </summary>
        M_TIMES_FUNC_DIAGNOSIS_INFO = 1554,

        /// <summary>
        /// Parameter:Standby
        /// </summary>
        M_TIMES_FUNC_STANDBY = 1555,

        /// <summary>
        /// Parameter:UserType
        /// </summary>
        M_TIMES_FUNC_USERTYPE = 1556,

        /// <summary>
        /// Parameter:InstrumentMode
        /// </summary>
        M_TIMES_FUNC_INSTRUMENT_MODE = 1557,

        /// <summary>
        /// Parameter:AdminPassword
        /// </summary>
        M_TIMES_FUNC_ADMIN_PASSWORD = 1558,
    }

    /// <summary>
    /// ユーザ種別(int)
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// ADMIN is 0, so a zero-initialized field reads as the admin type.
        /// </summary>
        USERTYPE_ADMIN = 0x00,
        USERTYPE_WORKER = 0x01,
    }

    /// <summary>
    /// 保存モード(int)
    /// </summary>
    public enum SaveMode
    {
        /// <summary>
        /// AUTO is 0, so a zero-initialized field reads as automatic saving.
        /// </summary>
        SAVEMODE_AUTO = 0x00,
        SAVEMODE_MANUAL = 0x01,
    }
}

namespace Dradevio.CMMISDK.API
{
	/// <summary>
    /// Adホック情報(使用例はコマンド表参照)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_AdHocInfo
    {
        /// <summary>
        /// IPアドレス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] IpAddress;

        /// <summary>
        /// セキュリティ種別
        /// </summary>
        public Int32 SecuritType;

        /// <summary>
        /// 暗号化キー
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
        public Byte[] PassKey;
    }

     /// <summary>
    /// インフラ(無線LAN)情報(使用例はコマンド表参照)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_InfrastructureInfo
    {
        /// <summary>
        /// DHCP or Static
        /// </summary>
        public Int32 DHCP;

        /// <summary>
        /// IPアドレス(通常は0,0,0,0指定固定)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] IpAddress;

        /// <summary>
        /// サブネットマスク(通常は0,0,0,0指定固定)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] SubnetMask;

        /// <summary>
        /// デフォルトゲートウェイ(通常は0,0,0,0指定固定)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] DefaultGateway;

        /// <summary>
        /// DNSサーバ(通常は0,0,0,0指定固定)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] DNSserver;

        /// <summary>
        /// SSID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        public Byte[] Ssid;

        /// <summary>
        /// 暗号化キー
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
        public Byte[] PassKey;
    }

    /// <summary>
    /// グループ(1グループ単位)(1グループ単位)(1グループ単位)(32byte)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Group
    {
        /// <summary>
        /// グループ名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] name;
    }
    /// <summary>
    /// グループ(全グループ分)(全グループ分)(全グループ分)(32byte)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_GroupAll
    {
        /// <summary>
        /// グループ名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (32 * 50))]
        public Byte[] name;
    }
    /// <summary>
    /// 選択されたグループの一覧
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_GroupList
    {
        /// <summary>
        /// グループリスト
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] group;
    }

    /// <summary>
    /// 画像情報(ジョブ用)(100×100想定)(32bit)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_JobImage
    {
        /// <summary>
        /// 画像の横の長さ
        /// </summary>
        public Int32 width;

        /// <summary>
        /// 画像の縦の長さ
        /// </summary>
        public Int32 height;

        /// <summary>
        /// 画像データ（画像サイズ300×512の計153600固定）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 153600)]
        public Int32[] data;

        /// <summary>
        /// 画像名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] name;
    }

    /// <summary>
    /// エラー（int）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_ErrorLog
    {
        /// <summary>
        /// 現在のログ番号
        /// </summary>
        public Int32 current_num;

        /// <summary>
        /// ログリスト
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public Int32[] list;
    }

    /// <summary>
    /// Capability（int）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_Capability
    {
        /// <summary>
        /// タイプ
        /// </summary>
        public Int32 cap_type;

        /// <summary>
        /// キャパシティ数
        /// </summary>
        public Int32 cap_size;

        /// <summary>
        /// 取得リスト
	    /// type 0 => エラー通知
	    /// type 1 => 設定種別項目
	    /// type 2 => 設定カテゴリ項目
	    /// type 3 => 設定値リスト
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public Int32[] list;
    }

    /// <summary>
    /// スマートモード専用：ハングオーバー判定用パラメータ(32bit)
    /// 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMMISDK_CondSMC
    {
        /// <summary>
        /// STON/STOFF
        /// </summary>
        public Int32 enable;

        /// <summary>
        /// 閾値
        /// </summary>
        public double threshold;

        /// <summary>
        /// 判定フレーム数
        /// </summary>
        public Int32 times;
    };
}
