/*
 * Extends the device contract with a black-trap calibration call alongside the white-tile one.
 */
namespace DaldaVex.OmniConnect.Interfaces
{
    public interface ISphericalDevice : IDevice
    {
        void DoBlackTrapCalibration();
    }
}
