/*
 * Builds a WS-HTTP binding with SecurityMode.None, so neither transport nor message security
 * applies, and raises every reader quota and the message size limits to their maximum. It also
 * supplies the endpoint suffix that Proxy appends after the service name.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace DaldaVex.ProxyFactory.BindingFactories
{
    public class WsHttpBindingFactory : IBindingFactory
    {
        public Binding GetBinding(
            TimeSpan? openTimeout = default,
            TimeSpan? closeTimeout = default,
            TimeSpan? sendTimeout = default,
            TimeSpan? receiveTimeout = default)
        {
            // Resets the process-wide protocol choice to the system default, which undoes a TLS
            // 1.2 setting left by the secure factory.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            // A null open timeout becomes zero; close defaults to 15 minutes and send and receive
            // to 5 minutes. With base "base" and service Orders, the address is
            // base/Orders.svc/Soap12.
            return new WSHttpBinding(SecurityMode.None)
            {
                ReaderQuotas = new XmlDictionaryReaderQuotas
                {
                    MaxDepth = int.MaxValue,
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue,
                    MaxNameTableCharCount = int.MaxValue,
                },
                MaxBufferPoolSize = 2147483647,
                MaxReceivedMessageSize = 2147483647,
                CloseTimeout = closeTimeout ?? TimeSpan.FromMinutes(15),
                SendTimeout = sendTimeout ?? TimeSpan.FromMinutes(5),
                ReceiveTimeout = receiveTimeout ?? TimeSpan.FromMinutes(5),
                OpenTimeout = openTimeout ?? TimeSpan.Zero
            };
        }

        public string GetSuffix()
        {
            return ".svc/Soap12";
        }
    }
}
