namespace Zalterix.Object
{
    /// <summary>
    /// The type of color patch.
    /// </summary>
    public enum PatchType
    {
        /// <summary>
        /// An undefined patch type.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// A solid CMYK solid patch type.
        /// </summary>
        PATCH_TYPE_SOLIDS = 1,

        /// <summary>
        /// A halftone tint patch type.
        /// </summary>
        PATCH_TYPE_TINTS,

        /// <summary>
        /// An overprint patch type.
        /// </summary>
        PATCH_TYPE_OVERPRINTS,

        /// <summary>
        /// A CMY gray balance patch type. Note, the target positions for 
        /// the gray balance patches are expected to be at 25%, 50%, 75%, and 100%
        /// for the C, M, and Y channels.
        /// </summary>
        PATCH_TYPE_GRAYBAL,

        /// <summary>
        /// A CMY gray balance (G7 patch). Note, the target positions for 
        /// the gray balance patches are expected to be at 25%, 50%, 75%, and 100%
        /// for the C, M, and Y channels, respecitvely.
        /// </summary>
        PATCH_TYPE_G7,

        /// <summary>
        /// An unprinted substrate patch type.
        /// </summary>
        PATCH_TYPE_SUBSTRATE,

        /// <summary>
        /// QR mark artifact (PDF418 barcode)
        /// </summary>
        PATCH_TYPE_QRMARK,

        /// <summary>
        /// An unmeasurable spacer artifact between patches. 
        /// </summary>
        PATCH_TYPE_SPACER,

        /// <summary>
        /// A control patch; PQX exports mark its reference measurement with status 242.
        /// </summary>
        Control
    }



}
