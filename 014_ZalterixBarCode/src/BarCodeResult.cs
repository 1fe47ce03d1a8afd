/*
 * Holds everything known about one decoded barcode: its identity and geometry, raw ISO 15416
 * values, and 0 to 4 grades as filled in by BarCode.grade1DBarCode. The scoring methods combine
 * these into an overall score with a letter grade, or fall back to pass/fail from confidence and
 * the expected value when no quality result exists. For Intelligent Mail barcodes, the decoded
 * digits are split into fields at fixed positions and joined back into a formatted string. Because
 * this is a struct, a copy taken from an array changes independently of the array element.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Zalterix.BarCode
{
    public struct BarCodeResult
    {
        public int Index;
        public string LocalImagePath;
        public bool IsProduction;

        /// <summary>
        /// Nullable, so a default struct has no timestamp at all rather than DateTime.MinValue.
        /// </summary>
        private DateTime? clientLastModified;
        public DateTime? ClientLastModified
        {
            get { return this.clientLastModified; }
            set { this.clientLastModified = value; }
        }

        public string Type;
        public string DecodedValue;
        public string ExpectedDecodedValue;
        public double Confidence;
        public double ReadingQuality;
        public Rectangle Region;
        public double Angle;
        public double Width_inches;
        public double Height_inches;
        /// <summary>
        /// True only when an ISO 15416 test produced a profile; together with SymbolContrastScore
        /// it decides CanGrade.
        /// </summary>
        public bool HasISOQualityResult;
        public double MinReflectanceValue;
        public double MaxReflectanceValue;
        public double SymbolContrastValue;
        public double GlobalThresholdValue;
        public double MinEdgeContrastValue;
        public double ModulationValue;
        public double DecodabilityValue;
        public double DefectsValue;
        /// <summary>
        /// Grades run from 4 (A) down to 0 (F), with -1 for an unrecognised grade; they stay 0 when
        /// no quality test ran.
        /// </summary>
        public double MinReflectanceScore;
        public double MinEdgeContrastScore;
        public double SymbolContrastScore;
        public double ModulationScore;
        public double DefectsScore;
        public double DecodabilityScore;
        public double DecodeScore;
        public double OverallScore;

        /// <summary>
        /// Indicates the grade of this bar code as a string: the overall score followed by
        /// its letter grade (i.e. "A" or "A-" or "B+" ... or "F").
        /// 
        /// If this BarCodeResult is not graded (because there are no ISO quality results then the
        /// grade will be determined by Confidence.  If it is con fidence is 100% or is equal to the
        /// ExpectedDecodedValue, the grade will be a "Pass", otherwise it will be a "Fail".
        /// </summary>
        public string Grade
        {
            // A gradable result is shown as the score to two decimals followed by its letter, for
            // example "3.00 (B)"; otherwise the result is "Pass" or "Fail" from calcPassFail.
            get
            {
                string grade = string.Empty;
                if (this.CanGrade())
                {
                    grade = Math.Round(this.OverallScore, 2).ToString("F2") + " (" + BarCode.ScoreToGrade(this.OverallScore) + ")";
                }
                else
                {
                    grade = this.calcPassFail() ? "Pass" : "Fail";
                }

                return grade;
            }
        }

        /// <summary>
        /// Returns true of the grade of this barcode is greater than or equal to the
        /// specified grade.
        /// </summary>
        /// <param name="minPassingGrade"></param>
        /// <returns></returns>
        public bool DidPass(float minPassingGrade)
        {
            // The score is rounded to two decimals before comparing, so 2.496 becomes 2.5 and
            // passes a minimum of 2.5.
            if (this.CanGrade())
            {
                return Math.Round(this.OverallScore, 2) >= minPassingGrade;
            }
            else
            {
                return this.calcPassFail();
            }
        }

        /// <summary>
        /// Without quality grades, confidence is scaled to 0 to 4, so 75 gives 3.0, and values
        /// above 100 are capped at 4. A non-empty expected value that differs from the decoded
        /// value returns 0 straight away, even for gradable results; a match sets 4. When CanGrade
        /// is true, that starting value is thrown away and the overall score is the lowest included
        /// grade, for example 4, 3, 4, 2, 4, 4, 4 gives 2.
        /// </summary>
        public double CalcOverallScore()
        {
            // the lowest possible "grade" is the confidence, scaled appropriately,
            // so if confidence is 100 or expected result == decoded result then we
            // start with 4 otherwise start with something less depending on the confidence.
            double result = 4 * Math.Min(100, this.Confidence) / 100;

            if (!string.IsNullOrEmpty(this.ExpectedDecodedValue))
            {
                if (this.DecodedValue != this.ExpectedDecodedValue)
                {
                    return 0;
                }
                else
                {
                    result = 4;
                }
            }
            if (this.CanGrade())
            {
                result = Math.Min(this.MinReflectanceScore, this.MinEdgeContrastScore);
                result = Math.Min(result, this.SymbolContrastScore);
                result = Math.Min(result, this.ModulationScore);
                if (!BarCode.OmitDecodabilityGrade)
                {
                    result = Math.Min(result, this.DecodabilityScore);
                }
                if (!BarCode.OmitDecodeGrade)
                {
                    result = Math.Min(result, this.DecodeScore);
                }
                result = Math.Min(result, this.DefectsScore);
            }

            return result;
        }

        /// <summary>
        /// Raises a below-4 decode grade to 4 only when quality grades exist and either the
        /// expected value matches, or no expected value was given and confidence is at least 100. A
        /// mismatching expected value leaves the grade as it is, whatever the confidence.
        /// </summary>
        public double CorrectDecodeScore()
        {
            double result = this.DecodeScore;
            double minPassingConfidence = 100;

            if (this.CanGrade())
            {
                if (result < 4)
                {
                    if (!string.IsNullOrEmpty(this.ExpectedDecodedValue))
                    {
                        if (this.ExpectedDecodedValue == this.DecodedValue)
                        {
                            result = 4;
                        }
                    }
                    else if (this.Confidence >= minPassingConfidence)
                    {
                        result = 4;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With quality grades and a confidence of at least 100, a decodability grade is raised to
        /// the lowest of the other grades, never above it; for example, decodability 1 with the
        /// others' minimum at 3 becomes 3. It reads DecodeScore, so it has to run after
        /// CorrectDecodeScore.
        /// </summary>
        public double CorrectDecodabilityScore()
        {
            double toReturn = this.DecodabilityScore;
            double minPassingConfidence = 100;

            if (this.CanGrade())
            {
                double maxDecodablity = Math.Min(this.MinReflectanceScore, this.MinEdgeContrastScore);
                maxDecodablity = Math.Min(maxDecodablity, this.SymbolContrastScore);
                maxDecodablity = Math.Min(maxDecodablity, this.ModulationScore);
                maxDecodablity = Math.Min(maxDecodablity, this.DecodeScore);
                maxDecodablity = Math.Min(maxDecodablity, this.DefectsScore);
                if (toReturn < maxDecodablity)
                {
                    if (this.Confidence >= minPassingConfidence)
                    {
                        toReturn = maxDecodablity;
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Any one of these is enough to pass: an overall score of 4, confidence of at least 100,
        /// or a non-empty expected value equal to the decoded value.
        /// </summary>
        private bool calcPassFail()
        {
            return (this.OverallScore >= 4) || this.Confidence >= 100 || (!string.IsNullOrEmpty(this.ExpectedDecodedValue) && (this.DecodedValue == this.ExpectedDecodedValue));
        }

        /// <summary>
        /// Indicates weather this BarCodeResult has an actual grade (i.e. if Vintasoft
        /// provided quality results).
        /// </summary>
        /// <returns></returns>
        public bool CanGrade()
        {
            // A positive symbol contrast grade also counts as gradable, even if
            // HasISOQualityResult was never set.
            return this.HasISOQualityResult || this.SymbolContrastScore > 0;
        }

        /// <summary>
        /// Compared with the string that grade1DBarCode stores from the reader's BarcodeType.
        /// </summary>
        public bool IsIntelligentMail { get { return this.Type == "IntelligentMail"; } }

        /// <summary>
        /// Takes the first two characters as the barcode identifier once at least two are present;
        /// otherwise it returns an empty string.
        /// </summary>
        public string IntelMailBarCodeId
        {
            get
            {
                string barCodeId = string.Empty;
                if (this.IsIntelligentMail && (this.DecodedValue.Length >= 2))
                {
                    barCodeId = this.DecodedValue.Substring(0, 2);
                }
                return barCodeId;
            }
        }

        /// <summary>
        /// Takes the three characters at positions 2 to 4 once at least five characters are
        /// present.
        /// </summary>
        public string IntelMailServiceTypeId
        {
            get
            {
                string serviceTypeId = string.Empty;
                if (this.IsIntelligentMail && (this.DecodedValue.Length >= 5))
                {
                    serviceTypeId = this.DecodedValue.Substring(2, 3);
                }
                return serviceTypeId;
            }
        }

        /// <summary>
        /// The mailer field starts at position 5; a leading '9' marks a 9-digit mailer, otherwise
        /// it is 6 digits. Both cases need at least 15 characters.
        /// </summary>
        public string IntelMailMailerId
        {
            get
            {
                string mailerId = string.Empty;
                if (this.IsIntelligentMail && (this.DecodedValue.Length >= 15))
                {
                    if (this.DecodedValue[5] == '9')
                    {
                        mailerId = this.DecodedValue.Substring(5, 9);
                    }
                    else
                    {
                        mailerId = this.DecodedValue.Substring(5, 6);
                    }
                }
                return mailerId;
            }
        }

        /// <summary>
        /// The sequence always ends at position 20: 6 digits after a 9-digit mailer (14 + 6) or 9
        /// digits after a 6-digit mailer (11 + 9), so the two mailer layouts line up at the same
        /// routing start.
        /// </summary>
        public string IntelMailSequenceNum
        {
            get
            {
                string sequenceNum = string.Empty;
                if (this.IsIntelligentMail && (this.DecodedValue.Length >= 20))
                {
                    if (this.DecodedValue[5] == '9')
                    {
                        sequenceNum = this.DecodedValue.Substring(14, 6);
                    }
                    else
                    {
                        sequenceNum = this.DecodedValue.Substring(11, 9);
                    }
                }
                return sequenceNum;
            }
        }

        /// <summary>
        /// The routing digits after position 20 are split into a 5-digit ZIP, a 4-digit extension
        /// and a 2-digit delivery point, each taken only when the value is long enough to hold it.
        /// </summary>
        public string IntelMailZipCode
        {
            get
            {
                string zipMain = string.Empty;
                string zipPlus4 = string.Empty;
                string zipDelPt = string.Empty;
                if (this.IsIntelligentMail)
                {
                    if (this.DecodedValue.Length >= 25)
                    {
                        zipMain = this.DecodedValue.Substring(20, 5);
                    }
                    if (this.DecodedValue.Length >= 29)
                    {
                        zipPlus4 = this.DecodedValue.Substring(25, 4);
                    }
                    if (this.DecodedValue.Length >= 31)
                    {
                        zipDelPt = this.DecodedValue.Substring(29, 2);
                    }
                }
                // Parts are joined as "12345-6789 01"; the separator is added only when that part
                // exists, so a 25-character value gives just "12345".
                StringBuilder sb = new StringBuilder();
                if (zipMain != string.Empty)
                {
                    sb.Append(zipMain);
                }
                if (zipPlus4 != string.Empty)
                {
                    sb.Append('-');
                    sb.Append(zipPlus4);
                }
                if (zipDelPt != string.Empty)
                {
                    sb.Append(' ');
                    sb.Append(zipDelPt);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// For Intelligent Mail the fields are joined as id-service-mailer-sequence followed by a
        /// space and the ZIP, leaving out empty parts; every other type returns DecodedValue
        /// unchanged.
        /// </summary>
        public string FormattedDecodedValue
        {
            get
            {
                if (this.IsIntelligentMail)
                {
                    string barCodeId = this.IntelMailBarCodeId;
                    string serviceTypeId = this.IntelMailServiceTypeId;
                    string mailerId = this.IntelMailMailerId;
                    string sequenceNum = this.IntelMailSequenceNum;
                    string zip = this.IntelMailZipCode;
                    StringBuilder sb = new StringBuilder();
                    if (barCodeId != string.Empty)
                    {
                        sb.Append(barCodeId);
                    }
                    if (serviceTypeId != string.Empty)
                    {
                        sb.Append('-');
                        sb.Append(serviceTypeId);
                    }
                    if (mailerId != string.Empty)
                    {
                        sb.Append('-');
                        sb.Append(mailerId);
                    }
                    if (sequenceNum != string.Empty)
                    {
                        sb.Append('-');
                        sb.Append(sequenceNum);
                    }
                    if (zip != string.Empty)
                    {
                        sb.Append(' ');
                        sb.Append(zip);
                    }
                    return sb.ToString();
                }
                return this.DecodedValue;
            }
        }
    }
}
