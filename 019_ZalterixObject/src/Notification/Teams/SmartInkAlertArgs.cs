using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.Notification.Teams
{
    /// <summary>
    /// An ink correction flagged for review: who sent it, for which account, and the user's note.
    /// The derived arguments add where the correction was made (standards, press or match).
    /// </summary>
    [DataContract]
    [KnownType(typeof(StandardsSmartInkAlertArgs))]
    [KnownType(typeof(PressSmartInkAlertArgs))]
    [KnownType(typeof(MatchSmartInkAlertArgs))]
    public class BaseSmartInkAlertArgs : EventArgs
    {
        [DataMember] public string CorrectionGuid { get; set; }
        [DataMember] public string Note { get; set; }
        [DataMember] public string AccountGuid { get; set; }
        [DataMember] public string CompanyName { get; set; }
        [DataMember] public string CustomerName { get; set; }
        [DataMember] public string StandardName { get; set; }
    }

    /// <summary>
    /// A correction made in the standards window, on a standard of a colour book.
    /// </summary>
    [DataContract]
    public class StandardsSmartInkAlertArgs : BaseSmartInkAlertArgs
    {
        [DataMember] public string LibraryName { get; set; }
        [DataMember] public string BookName { get; set; }
    }

    /// <summary>
    /// A correction made on press, on a scan of a job.
    /// </summary>
    [DataContract]
    public class PressSmartInkAlertArgs : BaseSmartInkAlertArgs
    {
        [DataMember] public string JobName { get; set; }
        [DataMember] public int ScanNumber { get; set; }
    }

    /// <summary>
    /// A correction made in a match job, on measurements of a measurement set.
    /// </summary>
    [DataContract]
    public class MatchSmartInkAlertArgs : BaseSmartInkAlertArgs
    {
        [DataMember] public string JobName { get; set; }
        [DataMember] public int MeasurementSet { get; set; }
        [DataMember] public int[] MeasurementNumbers { get; set; }
    }

    /// <summary>
    /// A colorant set validation flagged for review.
    /// </summary>
    [DataContract]
    public class ColorantSetValidationAlertArgs : EventArgs
    {
        [DataMember] public string LibraryName { get; set; }
        [DataMember] public string ColorantSetName { get; set; }
    }
}
