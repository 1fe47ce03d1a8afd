/*
 * Runs one WCF service call on a freshly built client. The client is created from the global
 * binding factory and from an address derived from the contract's namespace. An operation context
 * is then opened, so outgoing HTTP headers can be attached and reply headers read, and the
 * caller's delegate runs inside it. On failure, every global interceptor and then onError see the
 * exception, the client is aborted and the exception is rethrown. In every case a still-open
 * client is closed, and onFinally runs last. Each call gets its own client, so a Proxy keeps only
 * an address and timeouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using DaldaVex.ProxyFactory.ExceptionInterceptors;

namespace DaldaVex.ProxyFactory
{
    public class Proxy<TServiceClient, TService>
        where TServiceClient : ClientBase<TService>
        where TService : class
    {
        /// <summary>
        /// GetEndpointAddress builds on this base address by appending the service name and the
        /// binding suffix.
        /// </summary>
        private readonly string _address;
        /// <summary>
        /// A null timeout leaves the binding factory's default for that timeout in place.
        /// </summary>
        private readonly TimeSpan? _openTimeout;
        private readonly TimeSpan? _closeTimeout;
        private readonly TimeSpan? _sendTimeout;
        private readonly TimeSpan? _receiveTimeout;

        public Proxy(
            string address,
            TimeSpan? openTimeout = default,
            TimeSpan? closeTimeout = default,
            TimeSpan? sendTimeout = default,
            TimeSpan? receiveTimeout = default)
        {
            _address = address;
            _openTimeout = openTimeout;
            _closeTimeout = closeTimeout;
            _sendTimeout = sendTimeout;
            _receiveTimeout = receiveTimeout;
        }

        /// <summary>
        /// Returns the delegate's result. The header handlers run after the call but inside the
        /// same scope, so they read the reply's headers.
        /// </summary>
        public T Invoke<T>(
            Func<TServiceClient, T> method,
            Dictionary<string, string> httpHeaders = default,
            Action<Exception> onError = default,
            Action onFinally = default,
            Dictionary<string, Action<string>> headerHandlers = default)
        {
            var client = CreateClient();

            try
            {
                // The scope makes OperationContext.Current refer to this client's channel, and
                // both SetHttpHeaders and the header reading below depend on that.
                using (new OperationContextScope(client.InnerChannel))
                {
                    if (httpHeaders != null)
                        SetHttpHeaders(httpHeaders);

                    var result = method.Invoke(client);

                    if (headerHandlers != null)
                    {
                        var incomingHeaders = OperationContext.Current.IncomingMessageHeaders;

                        foreach (var header in headerHandlers.Keys)
                        {
                            IgnoreErrors(() =>
                            {
                                // Only headers in the empty namespace match. A missing header
                                // gives an index below zero, and its handler then receives an
                                // empty string instead of being skipped. Each handler runs inside
                                // its own IgnoreErrors, so a failing handler does not stop the
                                // others.
                                var headerIndex = incomingHeaders.FindHeader(header, string.Empty);
                                var headerValue = headerIndex < 0 ? string.Empty : incomingHeaders.GetHeader<string>(headerIndex);
                                headerHandlers[header].Invoke(headerValue);
                            });
                        }
                    }

                    return result;
                }
            }
            catch (Exception exception)
            {
                // The interceptors run under the shared lock, so the list cannot change while they
                // are being notified. The whole loop sits in a single IgnoreErrors, so one
                // interceptor that throws skips the rest.
                IgnoreErrors(() =>
                {
                    lock (ProxyGlobals.ExceptionInterceptorsLock)
                    {
                        foreach (var interceptor in ProxyGlobals.ExceptionInterceptors)
                            interceptor.OnException(exception);
                    }
                });

                IgnoreErrors(() => onError?.Invoke(exception));
                // Abort runs only after both callbacks have seen the exception, and the bare throw
                // keeps the original stack trace.
                client.Abort();
                throw;
            }
            finally
            {
                // After Abort the client is already Closed, so Close runs only on the success
                // path. onFinally runs after it without a wrapper, so any exception it throws
                // propagates.
                if (client.State != CommunicationState.Closed && client.State != CommunicationState.Faulted)
                    client.Close();

                onFinally?.Invoke();
            }
        }

        /// <summary>
        /// Follows the same flow as the generic overload, for delegates that return nothing.
        /// </summary>
        public void Invoke(
            Action<TServiceClient> method,
            Dictionary<string, string> httpHeaders = default,
            Action<Exception> onError = default,
            Action onFinally = default,
            Dictionary<string, Action<string>> headerHandlers = default)
        {
            var client = CreateClient();

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    if (httpHeaders != null)
                        SetHttpHeaders(httpHeaders);

                    method.Invoke(client);

                    if (headerHandlers != null)
                    {
                        var incomingHeaders = OperationContext.Current.IncomingMessageHeaders;

                        foreach (var header in headerHandlers.Keys)
                        {
                            IgnoreErrors(() =>
                            {
                                var headerIndex = incomingHeaders.FindHeader(header, string.Empty);
                                var headerValue = headerIndex < 0 ? string.Empty : incomingHeaders.GetHeader<string>(headerIndex);
                                headerHandlers[header].Invoke(headerValue);
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                IgnoreErrors(() =>
                {
                    lock (ProxyGlobals.ExceptionInterceptorsLock)
                    {
                        foreach (var interceptor in ProxyGlobals.ExceptionInterceptors)
                            interceptor.OnException(exception);
                    }
                });

                IgnoreErrors(() => onError?.Invoke(exception));
                client.Abort();
                throw;
            }
            finally
            {
                if (client.State != CommunicationState.Closed && client.State != CommunicationState.Faulted)
                    client.Close();

                onFinally?.Invoke();
            }
        }

        /// <summary>
        /// Per-call headers are added first, then the global headers whose keys the caller did not
        /// supply, so per-call values win. It writes to OperationContext.Current and so must run
        /// inside an OperationContextScope.
        /// </summary>
        internal void SetHttpHeaders(Dictionary<string, string> headers = default)
        {
            var requestProperty = new HttpRequestMessageProperty();

            if (headers != null)
            {
                foreach (var key in headers.Keys)
                {
                    // Removing the name before adding it keeps a single value per name instead of
                    // appending a second one.
                    requestProperty.Headers.Remove(key);
                    requestProperty.Headers.Add(key, headers[key]);
                }
            }

            foreach (var key in ProxyGlobals.GlobalHeaders.Keys)
            {
                if (headers == null || !headers.ContainsKey(key))
                {
                    // TryGetValue covers a key that was removed from the concurrent dictionary
                    // after the enumeration saw it.
                    if (ProxyGlobals.GlobalHeaders.TryGetValue(key, out var value))
                    {
                        requestProperty.Headers.Remove(key);
                        requestProperty.Headers.Add(key, value);
                    }
                }
            }

            OperationContext
                .Current
                .OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestProperty;
        }

        internal EndpointAddress GetEndpointAddress()
        {
            var builder = new StringBuilder();
            // The service name is the last segment of the contract's namespace; for example,
            // namespace A.B.Orders gives Orders. A contract in the global namespace has a null
            // Namespace and leads to the exception below.
            var serviceName = typeof(TService).Namespace?.Split('.')?.Last();

            if (serviceName == null)
                throw new ArgumentException("Service name could not be determined");

            builder.Append(_address);

            if (!_address.EndsWith("/"))
                builder.Append("/");

            builder.Append(serviceName);
            builder.Append(ProxyGlobals.BindingFactory.GetSuffix());

            return new EndpointAddress(builder.ToString());
        }

        internal TServiceClient CreateClient()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                throw new Exception("No network connection");

            // The binding is fetched from the current global factory on every call, so a factory
            // change affects only clients created afterwards. TServiceClient needs a public
            // constructor that takes a Binding and an EndpointAddress.
            return Activator.CreateInstance(
                typeof(TServiceClient),
                ProxyGlobals.BindingFactory.GetBinding(_openTimeout, _closeTimeout, _sendTimeout, _receiveTimeout),
                GetEndpointAddress()
            ) as TServiceClient;
        }

        /// <summary>
        /// Swallows any exception from the callback, so that callbacks and handlers cannot replace
        /// the call's own result or exception.
        /// </summary>
        internal void IgnoreErrors(Action callback)
        {
            try { callback.Invoke(); }
            catch { }
        }
    }
}
