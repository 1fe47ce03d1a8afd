/*
 * Uploads a file through a streamed service call after passing ProxyGlobals a binding factory
 * whose security mode follows the location's scheme. UploadFile sets that factory, starts the
 * global time logger, builds a proxy for the location and sends the bucket name, file name and
 * data. The logger is stopped in the onFinally callback. The nested factory builds a streamed MTOM
 * basic HTTP binding with 1 GB limits.
 */
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.S3UploadService;
using Zalterix.Proxy.Tools;
using DaldaVex.ProxyFactory;
using DaldaVex.ProxyFactory.BindingFactories;

namespace Zalterix.Proxy
{
    public static class S3UploadProxy
    {
        private static void SetBindingFactory(string location)
        {
            ProxyGlobals.SetBindingFactory<StreamedFileUploadBindingFactory>(new StreamedFileUploadBindingFactory(
                location.StartsWith("https", System.StringComparison.OrdinalIgnoreCase)
                    ? BasicHttpSecurityMode.Transport
                    : BasicHttpSecurityMode.None));
        }

        public static void UploadFile(ChromaQA myChromaQa, FileUploadRequest request)
        {
            SetBindingFactory(myChromaQa.Location);

            TimeLogger.GlobalTimeLogger.Start();
            var proxy = new Proxy<S3UploadServiceClient, IS3UploadService>(myChromaQa.Location);
            
            proxy.Invoke(client => client.UploadFile(request.BucketName, request.FileName, request.FileData), 
                Globals.Headers, onFinally: () => TimeLogger.GlobalTimeLogger.Stop());
        }

        private class StreamedFileUploadBindingFactory : IBindingFactory
        {
            private readonly SecurityProtocolType _securityProtocol;
            private readonly BasicHttpSecurityMode _securityMode;


            public StreamedFileUploadBindingFactory(BasicHttpSecurityMode securityMode)
            {
                _securityMode = securityMode;
                // Transport pins TLS 1.2 and None leaves the system default. Any other mode, such
                // as Message, throws ArgumentException, so only these two can reach GetBinding.
                switch (securityMode)
                {
                    case BasicHttpSecurityMode.Transport:
                        _securityProtocol = SecurityProtocolType.Tls12;
                        break;

                    case BasicHttpSecurityMode.None:
                        _securityProtocol = SecurityProtocolType.SystemDefault;
                        break;

                    default:
                        throw new System.ArgumentException("Invalid security mode", nameof(securityMode));
                }
            }
            
            public Binding GetBinding(System.TimeSpan? openTimeout = null, System.TimeSpan? closeTimeout = null,
                System.TimeSpan? sendTimeout = null,
                System.TimeSpan? receiveTimeout = null)
            {
                // ServicePointManager.SecurityProtocol is process-wide, so each binding built here
                // changes the protocol for every other HTTP connection too.
                ServicePointManager.SecurityProtocol = _securityProtocol;

                var result = new BasicHttpBinding(_securityMode)
                {
                    TransferMode = TransferMode.Streamed,

                    // This is fairly arbitrary but 1 gb should be enough
                    MaxReceivedMessageSize = 1073741824L,

                    MessageEncoding = WSMessageEncoding.Mtom,

                    ReaderQuotas = new XmlDictionaryReaderQuotas
                    {        
                        // 1 gb
                        MaxArrayLength = 1073741824
                    }
                };

                // Timeouts left null default to 15 minutes for close, 5 minutes each for send and
                // receive, and zero for open.
                result.CloseTimeout = closeTimeout ?? new System.TimeSpan(0, 15, 0);
                result.SendTimeout = sendTimeout ?? new System.TimeSpan(0, 5, 0);
                result.ReceiveTimeout = receiveTimeout ?? new System.TimeSpan(0, 5, 0);
                result.OpenTimeout = openTimeout ?? new System.TimeSpan(0, 0, 0);

                return result;
            }

            public string GetSuffix() => ".svc/Soap12";
        }
    }
}
