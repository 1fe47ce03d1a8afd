namespace DaldaVex.OmniConnect.Interfaces
{
    /// <summary>
    /// Device with 0/45 geometry; it reports its readings per measurement condition M0 to M3.
    /// </summary>
    public interface IZeroFortyFiveDevice : IDevice
    {
    }
}
