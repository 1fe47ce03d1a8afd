/*
 * Builds a WS-HTTP binding with transport security (HTTPS), raising every reader quota and the
 * message size limits to their maximum. It also supplies the endpoint suffix that Proxy appends
 * after the service name.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace DaldaVex.ProxyFactory.BindingFactories
{
    public class SecureWsHttpBindingFactory : IBindingFactory
    {
        public Binding GetBinding(
            TimeSpan? openTimeout = default,
            TimeSpan? closeTimeout = default,
            TimeSpan? sendTimeout = default,
            TimeSpan? receiveTimeout = default)
        {
            // Forces TLS 1.2 for the whole process, replacing the SystemDefault value that the
            // other factories set whenever they build a binding.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // A null open timeout becomes zero here, unlike the pipe factory's five seconds. A
            // null close timeout becomes 15 minutes, and null send and receive timeouts become 5
            // minutes.
            return new WSHttpBinding(SecurityMode.Transport)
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
            // The unsecured factory uses the same suffix, so switching between the two changes
            // only the security mode, not the endpoint path.
            return ".svc/Soap12";
        }
    }
}
