namespace Zalterix.Object
{
    /// <summary>
    /// The chroma-qa product type.
    /// </summary>
    public enum ChromaProductType
    {
        /// <summary>
        /// The Chroma_QA product.
        /// </summary>
        ChromaQA = 0,
        /// <summary>
        /// The Lite product.
        /// </summary>
        Lite,
        /// <summary>
        /// The Ink product.
        /// </summary>
        Ink,
        /// <summary>
        /// The Ink product in view only mode.
        /// </summary>
        Ink_ViewOnly,
        /// <summary>
        /// UNUM database API product for Brand Connector 2.0
        /// </summary>
        BrandConnector
    }
}
