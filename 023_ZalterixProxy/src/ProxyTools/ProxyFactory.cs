namespace Zalterix.Proxy.ProxyTools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DaldaVex.Auth.WCF.Faults;

    /// <summary>
    /// Proxy factory used for client creation and method invocation
    /// </summary>
    /// <typeparam name="TClient">client type</typeparam>
    /// <typeparam name="TChannel">channel type</typeparam>
    public class ProxyFactory<TClient, TChannel>
        where TClient : ClientBase<TChannel>
        where TChannel : class
    {
        /// <summary>
        /// Response headers sent from the server
        /// </summary>
        public WellKnownHeaders IncomingHeaders { get; } = new WellKnownHeaders();

        /// <summary>
        /// This holds the client from the last CreateClient. Invoke uses it, so CreateClient must
        /// be called first.
        /// </summary>
        private TClient _client;

        /// <summary>
        /// Create an endpoint address
        /// </summary>
        /// <param name="address">the remote address</param>
        /// <returns>endpoint address</returns>
        private static EndpointAddress GetEndpointAddress(string address)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(address);
            // A slash is appended only when missing, to avoid a double slash.
            if (!address.EndsWith("/"))
            {
                sb.Append("/");
            }

            // The service name is the last segment of the contract namespace. For example, a base
            // ending in "/app" plus the namespace Zalterix.Proxy.WebAnalyticsUserService gives
            // ".../app/WebAnalyticsUserService.svc/Soap12".
            var serviceName = typeof(TChannel).Namespace?.Split('.').Last();

            if (serviceName == null)
            {
                throw new ArgumentException("Service name could not be determined");
            }

            sb.Append(serviceName);
            sb.Append(".svc/Soap12");
            return new EndpointAddress(sb.ToString());
        }

        /// <summary>
        /// Create a web binding
        /// </summary>
        /// <param name="isSecure">is ssl</param>
        /// <param name="timeout">connection timeout</param>
        /// <returns>WSHttpBinding</returns>
        private static WSHttpBinding GetBinding(bool isSecure, TimeSpan? timeout = null)
        {
            // Transport security is used only for https addresses. The second argument turns
            // reliable sessions off. A supplied timeout replaces all four timeout defaults.
            var binding = new WSHttpBinding(isSecure ? SecurityMode.Transport : SecurityMode.None, false)
            {
                ReaderQuotas =
                {
                    MaxDepth = Int32.MaxValue,
                    MaxStringContentLength = Int32.MaxValue,
                    MaxArrayLength = Int32.MaxValue,
                    MaxBytesPerRead = Int32.MaxValue,
                    MaxNameTableCharCount = Int32.MaxValue,
                },

                CloseTimeout = timeout ?? TimeSpan.FromMinutes(15),
                SendTimeout = timeout ?? TimeSpan.FromMinutes(5),
                ReceiveTimeout = timeout ?? TimeSpan.FromMinutes(5),
                OpenTimeout = timeout ?? TimeSpan.FromMinutes(0),

                MaxBufferPoolSize = 2147483647,
                MaxReceivedMessageSize = 2147483647,
            };

            return binding;
        }

        /// <summary>
        /// Create a client proxy object
        /// </summary>
        /// <param name="address">address of the wcs service</param>
        /// <param name="timeout">optional timeout</param>
        /// <param name="methodName">calling method</param>
        /// <returns></returns>
        public TClient CreateClient(string address, TimeSpan? timeout = null, [CallerMemberName]string methodName = null)
        {
            // This sets TLS 1.2 for the whole process, so it also affects other HTTP traffic in
            // the application.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                throw new Exception("No network connection");
            }

            // CallerMemberName fills this in; it is null only when a caller passes null
            // explicitly.
            if (methodName == null)
            {
                throw new ArgumentException("Invalid methodName", nameof(methodName));
            }

            // The scheme check ignores case. Any address that does not start with https gets an
            // unsecured binding.
            bool isSecure = address.ToLower().StartsWith("https");

            // TClient needs a public constructor taking a binding and an endpoint address, or
            // Activator throws.
            _client = (TClient)Activator.CreateInstance(typeof(TClient), GetBinding(isSecure, timeout), GetEndpointAddress(address));
            return _client;
        }

        /// <summary>
        /// Read incoming headers
        /// </summary>
        private void ReadIncomingHeaders()
        {
            // This must run inside the OperationContextScope, because OperationContext.Current
            // then refers to the reply of the call. Only headers with an empty namespace are read.
            // Values that are absent keep their previous values.
            // Mono's WCF client leaves the reply's headers off the operation context: nothing to
            // read then.
            if (OperationContext.Current.IncomingMessageHeaders == null)
            {
                return;
            }

            if (OperationContext.Current.IncomingMessageHeaders.FindHeader("Authentication", string.Empty) != -1)
            {
                IncomingHeaders.Authentication = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>("Authentication", string.Empty);
            }

            if (OperationContext.Current.IncomingMessageHeaders.FindHeader("Registration", string.Empty) != -1)
            {
                IncomingHeaders.Registration = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>("Registration", string.Empty);
            }
        }

        /// <summary>
        /// Show unauthorized error 
        /// </summary>
        /// <param name="ex">exception</param>
        private static void ShowUnauthorizedMessage(Exception ex)
        {
            MessageBox.Show("Access is unauthorized.\nPlease speak to your supervisor or contact DaldaVex\nReason: " + ex.Message, "Unauthorized", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Show forbidden error 
        /// </summary>
        /// <param name="ex">exception</param>
        private static void ShowForbiddenMessage(Exception ex)
        {
            MessageBox.Show("Access is forbidden.\nPlease speak to your supervisor or contact DaldaVex\nReason: " + ex.Message, "Forbidden", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Makes the call without the caller's synchronization context. Mono's web requests
        /// resume on that context, so a call from a Windows Forms thread, which waits there for
        /// the reply, would wait for ever.
        /// </summary>
        private static T WithoutSynchronizationContext<T>(Func<T> method)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return method();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// Invoke WCF proxy
        /// </summary>
        /// <param name="method">method to invoke</param>
        /// <param name="headers">headers to send</param>
        /// <param name="onFinally">callback method when complete</param>
        /// <param name="methodName">calling method</param>
        /// <typeparam name="T">return type</typeparam>
        /// <returns>T</returns>
        public T Invoke<T>(Func<T> method, Dictionary<string, string> headers, Action onFinally = null, [CallerMemberName]string methodName = null)
        {
            if (methodName == null)
            {
                throw new ArgumentException("Invalid methodName", nameof(methodName));
            }

            try
            {
                // The scope attaches the outgoing properties to the call made inside it. The
                // headers travel as HTTP request headers, not as SOAP headers.
                using (new OperationContextScope(_client.InnerChannel))
                {
                    var requestMessage = new HttpRequestMessageProperty();

                    foreach (string header in headers.Keys)
                    {
                        requestMessage.Headers.Add(header, headers[header]);
                    }

                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestMessage;
                    var result = WithoutSynchronizationContext(method);

                    ReadIncomingHeaders();

                    return result;
                }
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                _client.Abort();
                Console.WriteLine(ex);
                ShowUnauthorizedMessage(ex);
                throw;
            }
            catch (FaultException<ForbiddenAccessFault> ex)
            {
                _client.Abort();
                Console.WriteLine(ex);
                ShowForbiddenMessage(ex);
                throw;
            }
            catch (Exception ex)
            {
                _client.Abort();
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                // Abort leaves the client Closed, so this Close only runs after a successful call.
                if (_client.State != CommunicationState.Closed && _client.State != CommunicationState.Faulted)
                {
                    _client.Close();
                }

                // onFinally runs after the close on every path, success or failure.
                onFinally?.Invoke();
            }
        }

        /// <summary>
        /// Invoke WCF proxy
        /// </summary>
        /// <param name="method">method to invoke</param>
        /// <param name="headers">headers to send</param>
        /// <param name="onFinally">callback method when complete</param>
        public void Invoke(Action method, Dictionary<string, string> headers, Action onFinally = null)
        {
            try
            {
                using (new OperationContextScope(_client.InnerChannel))
                {
                    var requestMessage = new HttpRequestMessageProperty();

                    foreach (string header in headers.Keys)
                    {
                        requestMessage.Headers.Add(header, headers[header]);
                    }

                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestMessage;
                    WithoutSynchronizationContext(() => { method(); return 0; });

                    ReadIncomingHeaders();
                }
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                _client.Abort();
                Console.WriteLine(ex);
                ShowUnauthorizedMessage(ex);
                throw;
            }
            catch (FaultException<ForbiddenAccessFault> ex)
            {
                _client.Abort();
                Console.WriteLine(ex);
                ShowForbiddenMessage(ex);
                throw;
            }
            catch (Exception)
            {
                _client.Abort();
                throw;
            }
            finally
            {
                if (_client.State != CommunicationState.Closed && _client.State != CommunicationState.Faulted)
                {
                    _client.Close();
                }

                onFinally?.Invoke();
            }
        }

        /// <summary>
        /// These values hold the headers from the latest reply read by this factory.
        /// </summary>
        public class WellKnownHeaders
        {
            public string Registration { get; set; }

            public string Authentication { get; set; }
        }
    }
}
