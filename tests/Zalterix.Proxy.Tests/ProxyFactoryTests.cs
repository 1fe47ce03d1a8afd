using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using DaldaVex.Auth.WCF.Faults;
using Zalterix.Proxy.ProxyTools;
using Xunit;

namespace Zalterix.Proxy.Tests.LabelService
{
    [ServiceContract]
    public interface ILabelService
    {
        [OperationContract]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        string Label(string name);
    }

    public class LabelService : ILabelService
    {
        public string Label(string name) =>
            name == "intruder" ? throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault(), "session expired") : "label:" + name;
    }

    public class LabelServiceClient : ClientBase<ILabelService>, ILabelService
    {
        public LabelServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress address) : base(binding, address) { }

        public string Label(string name) => Channel.Label(name);
    }

    public class ProxyFactoryTests
    {
        [Fact]
        public void ClientTalksToTheSvcEndpointAndIsSecureOnlyForHttps()
        {
            var factory = new ProxyFactory<LabelServiceClient, ILabelService>();

            LabelServiceClient plain = factory.CreateClient("http://127.0.0.1:8080/app");
            LabelServiceClient secure = factory.CreateClient("HTTPS://example.test/app/");

            Assert.Equal("http://127.0.0.1:8080/app/LabelService.svc/Soap12", plain.Endpoint.Address.Uri.ToString());
            Assert.Equal(SecurityMode.None, ((WSHttpBinding)plain.Endpoint.Binding).Security.Mode);
            Assert.False(((WSHttpBinding)plain.Endpoint.Binding).ReliableSession.Enabled);
            Assert.Equal("https://example.test/app/LabelService.svc/Soap12", secure.Endpoint.Address.Uri.ToString());
            Assert.Equal(SecurityMode.Transport, ((WSHttpBinding)secure.Endpoint.Binding).Security.Mode);
        }

        [Fact]
        public void ABookWrittenToAZipFileIsReadBackFromThePathTheCallerChose()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                string filePath = System.IO.Path.Combine(folder, "export.zip");
                var book = new Zalterix.Object.ColorBook { Name = "Brand inks" };
                book.AddColorObject(new Zalterix.Object.ColorObject { Name = "Cyan" });

                Assert.True(ColorBookProxy.WriteBookToZipFile(book, filePath));
                Zalterix.Object.ColorBook back = ColorBookProxy.ReadBookFromZipFile(filePath);

                Assert.Equal("Brand inks", back.Name);
                Assert.Equal("Cyan", back.Colors.Single().Name);
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UnauthorizedFaultIsShownToTheUserAndRethrown()
        {
            string address = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            using (var host = new ServiceHost(typeof(LabelService)))
            {
                host.AddServiceEndpoint(typeof(ILabelService), new WSHttpBinding(SecurityMode.None, false), address + "LabelService.svc/Soap12");
                host.Open();
                var shown = new List<string>();
                var closer = new System.Threading.Timer(_ =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        box.BeginInvoke((Action)(() => { shown.Add(box.Text); box.Close(); }));
                    }
                }, null, 500, 500);
                var factory = new ProxyFactory<LabelServiceClient, ILabelService>();
                bool finished = false;
                try
                {
                    LabelServiceClient client = factory.CreateClient(address, TimeSpan.FromSeconds(20));
                    Assert.Equal("label:cyan", factory.Invoke(() => client.Label("cyan"), new Dictionary<string, string>()));

                    client = factory.CreateClient(address, TimeSpan.FromSeconds(20));
                    var fault = Assert.Throws<FaultException<UnauthorizedAccessFault>>(() =>
                        factory.Invoke(() => client.Label("intruder"), new Dictionary<string, string>(), () => finished = true));

                    Assert.Equal("session expired", fault.Message);
                }
                finally
                {
                    closer.Dispose();
                }

                Assert.Contains("Unauthorized", shown);
                Assert.True(finished);
            }
        }
    }
}
