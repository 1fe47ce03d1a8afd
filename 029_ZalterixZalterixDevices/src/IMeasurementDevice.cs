namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// A colour measuring device. The devices are used through their own classes; this
    /// interface marks them.
    /// </summary>
    public interface IMeasurementDevice
    {
    }
}
