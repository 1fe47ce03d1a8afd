using Xunit;
using ZalterixDeviceServiceHost;

namespace Zalterix.Devices.Tests
{
    public class TDServiceTests
    {
        [Fact]
        public void InitialisesAgainstTheDeviceServiceAndReportsNoInstrument()
        {
            DeviceServiceHost host = new DeviceServiceHost();
            host.Start(20102);
            TDService service = new TDService();
            try
            {
                Assert.True(service.Initialize("telraLor", "127.0.0.1"));
                Assert.True(service.isInitialized());
                Assert.True(service.TDServiceConnection().Connected);
                Assert.False(service.TDServiceConnection().USBConnected);
                Assert.False(service.IsSpectroDensConnected);
                Assert.False(service.ConnectDevice(TDService.SpectroDensName));
            }
            finally
            {
                service.Close();
                host.Stop();
            }
        }

        [Fact]
        public void InitialiseFailsWithoutTheDeviceService()
        {
            TDService service = new TDService();
            Assert.False(service.Initialize("telraLor", "127.0.0.1"));
            Assert.False(service.isInitialized());
        }
    }
}
