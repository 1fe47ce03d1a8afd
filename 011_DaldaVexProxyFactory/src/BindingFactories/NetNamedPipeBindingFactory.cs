/*
 * Builds a named-pipe binding for same-machine calls, with every reader quota and the message size
 * limits raised to their maximum. It also supplies the suffix that Proxy places after the service
 * name in the endpoint address.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace DaldaVex.ProxyFactory.BindingFactories
{
    public class NetNamedPipeBindingFactory : IBindingFactory
    {
        public Binding GetBinding(
            TimeSpan? openTimeout = default,
            TimeSpan? closeTimeout = default,
            TimeSpan? sendTimeout = default,
            TimeSpan? receiveTimeout = default)
        {
            // This is a process-wide setting, so it also affects every other HTTP connection in
            // the process, and the factory whose GetBinding ran last decides its value.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            // A null timeout falls back to 15 minutes for close, 5 minutes for send and receive,
            // and 5 seconds for open.
            return new NetNamedPipeBinding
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
                OpenTimeout = openTimeout ?? TimeSpan.FromSeconds(5)
            };
        }

        public string GetSuffix()
        {
            // With a base address "base" and service name Orders, the endpoint becomes
            // base/Orders/pipe.
            return "/pipe";
        }
    }
}
