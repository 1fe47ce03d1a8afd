/// <summary>
/// One target colour for a patch, located by PatchIndex, with its allowed colour difference dE.
/// </summary>
public struct TargetLab
{
    public int PatchIndex;
    public double L;
    public double a;
    public double b;
    public double dE;
}

public enum AlignmentType
{
    Operator,
    Center,
    Gear
}

public enum Rotation
{
    Deg0,
    Deg90,
    Deg180,
    Deg270
}

/// <summary>
/// The numeric values are explicit, so keep them stable if states are stored or sent as integers.
/// </summary>
public enum TkState
{
    Undefined = -1,
    NeedCamera = 0,
    Idle = 1,
    Paused = 2,
    FindingRegion = 3,
    MovingCamera = 4,
    MeasuringRegion = 5,
    Running = 6,
    Inspecting = 7,
    FoundBarCode = 8,
    MeasuringOnTheFly = 9,
    Home = 10,
    MeasuringJobRegion = 11
}

public enum WebDirection
{
    Undefined = -1,
    CameraFirst = 0,
    SpectroFirst = 1
}
