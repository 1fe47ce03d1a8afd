using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DaldaVex.ProxyFactory.ExceptionInterceptors;
using Xunit;

namespace DaldaVex.ProxyFactory.Tests.EchoService
{
    [ServiceContract]
    public interface IEchoService
    {
        [OperationContract]
        string Echo(string text);
    }

    public class EchoService : IEchoService
    {
        public string Echo(string text) => text == "fail" ? throw new FaultException("refused") : "echo:" + text;
    }

    public class EchoServiceClient : ClientBase<IEchoService>, IEchoService
    {
        public EchoServiceClient(Binding binding, EndpointAddress address) : base(binding, address) { }

        public string Echo(string text) => Channel.Echo(text);
    }

    public class ProxyTests
    {
        [Fact]
        public void CallsTheServiceAtItsSvcEndpointAndHandsFaultsToInterceptors()
        {
            int port = new Random().Next(20000, 40000);
            string address = "http://127.0.0.1:" + port + "/";
            using (var host = new ServiceHost(typeof(EchoService)))
            {
                host.AddServiceEndpoint(typeof(IEchoService), new WSHttpBinding(SecurityMode.None, false), address + "EchoService.svc/Soap12");
                host.Open();
                var proxy = new Proxy<EchoServiceClient, IEchoService>(address, openTimeout: TimeSpan.FromSeconds(10));
                var intercepted = new List<Exception>();
                Exception reported = null;
                bool finished = false;
                var interceptor = new CallbackExceptionInterceptor(intercepted.Add);
                ProxyGlobals.AddExceptionInterceptor(interceptor);
                try
                {
                    Assert.Equal("echo:cyan", proxy.Invoke(client => client.Echo("cyan")));
                    Assert.Throws<FaultException>(() => proxy.Invoke(client => client.Echo("fail"), onError: e => reported = e, onFinally: () => finished = true));
                }
                finally
                {
                    ProxyGlobals.RemoveExceptionInterceptor(interceptor);
                }

                Assert.IsType<FaultException>(Assert.Single(intercepted));
                Assert.Same(intercepted[0], reported);
                Assert.True(finished);
            }
        }
    }
}
