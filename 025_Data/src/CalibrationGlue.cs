public enum SpectroState
{
    undefined = -1,
    idle = 0,
    warming = 1,
    warm = 2,
    cooling = 3
};

public enum CalibrateSpectroReadyState
{
    Ready,
    SpectroNotConnected,
    VisionSystemNotIdle,
    SpectroNotIdle,
    PendingPulseForSpectro,
};

/// <summary>
/// Passed is 0 and the failures are positive, so a negative value means no scan result yet.
/// </summary>
public enum ScanResult
{
    None = -1,
    Passed = 0,
    FailedTargetDE = 1,
    FailedPrevScanDE = 2,
    FailedPulseStartedEarly = 3,
    FailedPulseStartedLate = 4
};
