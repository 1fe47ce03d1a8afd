public enum PrintDirectionType
{
    Up,
    Right,
    Down,
    Left
}

/// <summary>
/// Undefined is first, so a default-initialised value reads as not set.
/// </summary>
public enum DistanceAndSpeedUnitsType
{
    Undefined,
    US,
    Metric,
}

public enum MeasureFrequencyType
{
    Undefined,
    Impressions,
    Meters,
    Feet,
    Minutes,
}
