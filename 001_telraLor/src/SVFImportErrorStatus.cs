/*
 * Defines SVF import error codes, None as 0 followed by six failure kinds, and a struct pairing a
 * print unit with its color type and target Lab values.
 */
using System;

namespace telraLor
{
    public enum SVFError
    {
        None = 0,
        SystemError,
        MismatchedJobName,
        MismatchedInkCount,
        MismatchedInkValues,
        MissingPatch,
        BadFormat
    }

    public struct SVFPrintUnitColor
    {
        public int PrintUnit;
        public Zalterix.Object.ColorCMYKPlusN.ColorType ColorType;
        public double[] TargetLab;
    }

}
