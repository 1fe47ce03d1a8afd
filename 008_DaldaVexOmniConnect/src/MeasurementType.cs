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

        // The drivers and their readers name the same conditions in other words; each is the
        // value it stands for, so a reading stored under one name is found under the others.
        Me2 = M0,
        Me4 = M1,
        Me6 = M2,
        Me8 = M3,
        Ref31MeasurementNativeM0 = M0,
        Ref31MeasurementNativeM1 = M1,
        Ref31MeasurementNativeM2 = M2,
        Ref31MeasurementNativeM3 = M3,
        // ReSharper disable once InconsistentNaming
        UvIncluded_D50 = M0,
        // ReSharper disable once InconsistentNaming
        UvExcluded_D50 = M1,
        // ReSharper disable once InconsistentNaming
        UvCut_D50 = M2,
        // ReSharper disable once InconsistentNaming
        Polarized_D50 = M3,
        SpecularIncluded = SCI,
        SpecularExcluded = SCE,
        Ref31MeasurementSpecularIncludedSpectral = SCI,
        Ref31MeasurementSpecularExcludedSpectral = SCE,
        // ReSharper disable once InconsistentNaming
        Specular_Included_D50 = SCI,
        // ReSharper disable once InconsistentNaming
        Specular_Excluded_D50 = SCE,
        // ReSharper disable once InconsistentNaming
        XRite_Frame02_Specfx_SCIReferenceLabD50 = SCI,
        // ReSharper disable once InconsistentNaming
        XRite_Frame02_Specfx_SCEReferenceLabD50 = SCE,
    }
}
