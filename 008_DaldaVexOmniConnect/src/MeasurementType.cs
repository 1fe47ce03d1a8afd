namespace DaldaVex.OmniConnect
{
    /// <summary>
    /// Names are used as they stand, so suppression comments keep the naming inspection quiet for
    /// each value.
    /// </summary>
    public enum MeasurementType
    {
        // ReSharper disable once InconsistentNaming
        M0,
        // ReSharper disable once InconsistentNaming
        M1,
        // ReSharper disable once InconsistentNaming
        M2,
        // ReSharper disable once InconsistentNaming
        M3,
        // ReSharper disable once InconsistentNaming
        SCI,
        // ReSharper disable once InconsistentNaming
        SCE,
    }
}
