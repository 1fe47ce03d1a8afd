/*
 * Simulates device connections and measurements through a small local HTTP server. A WebServer
 * thread accepts one request at a time and passes it to a dispatcher. The dispatcher finds the
 * WebHandlers method whose attribute matches the request path and HTTP method. WebHandlers tracks
 * a connected flag and raises Connect, Disconnect and MeasurementReceived events, which this
 * listener re-raises as DeviceAttached, DeviceRemoved and MeasurementReceived.
 */
namespace DaldaVex.OmniConnect.Devices;

using OmniConnect.ConnectionListeners;
using OmniConnect.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

public class OmniSimConnectionListener : IConnectionListener
{
    private readonly WebServer _webServer;
    private readonly WebHandlers _webHandlers;
    private readonly string _prefix;

    /// <summary>
    /// Dispatch uses reflection and takes the first matching method. When nothing matches, no body
    /// is written and the response closes with its default status. Errors thrown inside a handler
    /// arrive wrapped by reflection, so the 500 body carries the wrapper's message.
    /// </summary>
    private Action<HttpListenerContext> RequestHandler(WebHandlers webHandlers)
    {
        return (context) =>
        {
            try
            {
                var controllerMethod = typeof(WebHandlers)
                    .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.GetCustomAttributes<HttpRequestHandlerAttribute>().Any(a => a.IsMatch(context.Request)));

                controllerMethod?.Invoke(webHandlers, [context]);
            }
            catch (Exception e)
            {
                SetResponse(context.Response, HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                // Runs on every path, so each request is finished even when no handler wrote a
                // response.
                context.Response.Close();
            }
        };
    }

    /// <summary>
    /// The length is set before writing, and disposing the output stream sends the body; the later
    /// Close in the dispatcher then has nothing left to write.
    /// </summary>
    private static void SetResponse(HttpListenerResponse response, HttpStatusCode code, string content)
    {
        response.StatusCode = (int)code;
        var bytes = Encoding.UTF8.GetBytes(content);
        response.ContentLength64 = bytes.Length;
        using (var stream = response.OutputStream)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// Events are wired before the server starts, so the first request cannot reach WebHandlers
    /// before its subscribers exist.
    /// </summary>
    public OmniSimConnectionListener(string prefix = "http://localhost:8080/")
    {
        _prefix = prefix;
        _webHandlers = new();
        _webHandlers.Connect += WebHandlersOnConnect;
        _webHandlers.Disconnect += WebHandlersOnDisconnect;
        _webHandlers.MeasurementReceived += WebHandlersOnMeasurementReceived;
        _webServer = new(_prefix, RequestHandler(_webHandlers));
        _webServer.Start();
    }

    private void WebHandlersOnConnect(object? sender, EventArgs? e)
    {
        // "OmniSim" is the only path OmniSimFactory.IsSupported accepts, so a consumer can pass it
        // straight to Create.
        DeviceAttached?.Invoke(this, "OmniSim");
    }

    private void WebHandlersOnDisconnect(object? sender, EventArgs? e)
    {
        DeviceRemoved?.Invoke(this, "OmniSim");
    }

    private void WebHandlersOnMeasurementReceived(object? sender,
        ReadOnlyDictionary<MeasurementType, double[]> e)
    {
        MeasurementReceived?.Invoke(this, e);
    }

    public event EventHandler<string>? DeviceAttached;
    public event EventHandler<string>? DeviceRemoved;
    public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>>? MeasurementReceived;

    public void Dispose()
    {
        _webHandlers.Connect -= WebHandlersOnConnect;
        _webHandlers.Disconnect -= WebHandlersOnDisconnect;
        _webHandlers.MeasurementReceived -= WebHandlersOnMeasurementReceived;
        // Stop blocks until the listening thread has exited.
        _webServer.Stop();
    }

    /// <summary>
    /// AllowMultiple lets one method answer several path and method pairs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    private class HttpRequestHandlerAttribute(HttpRequestMethod method, string[] endpoints) : Attribute
    {
        private readonly HttpRequestMethod _method = method;
        private readonly string[] _endpoints = endpoints;

        public HttpRequestHandlerAttribute(HttpRequestMethod method, string endpoint) : this(method, [endpoint])
        {
        }

        /// <summary>
        /// The path must match one endpoint exactly, query string excluded. The HTTP method is
        /// parsed by name, so an unknown verb throws and becomes a 500. HasFlag lets one attribute
        /// accept a combination such as GET | HEAD.
        /// </summary>
        public bool IsMatch(HttpListenerRequest request)
        {
            return _endpoints.Contains(request.Url!.AbsolutePath)
                   && _method.HasFlag((HttpRequestMethod)Enum.Parse(typeof(HttpRequestMethod), request.HttpMethod));
        }
    }

    private class WebHandlers
    {
        /// <summary>
        /// Read and written only by handlers, which all run one at a time on the server thread.
        /// </summary>
        private bool _isConnected;
        public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>>? MeasurementReceived;
        public event EventHandler? Connect;
        public event EventHandler? Disconnect;

        /// <summary>
        /// Maps /send/m0 to m3 onto Me2, Me4, Me6 and Me8 in turn. For example, GET
        /// /send/m1?ref31=0.5,0.75 raises Me4 = [0.5, 0.75]. A value that fails to parse throws and
        /// yields a 500.
        /// </summary>
        [HttpRequestHandler(HttpRequestMethod.GET,
            ["/send/m0", "/send/m1", "/send/m2", "/send/m3"])]
        private void GetSendM0(HttpListenerContext context)
        {
            if (!_isConnected)
            {
                SetResponse(context.Response, HttpStatusCode.BadRequest,
                    "Error: Not connected");
                return;
            }

            // Comma separated values in the invariant culture; with no ref31 the response stays
            // empty.
            var reff = context.Request.QueryString.Get("ref31");
            if (reff is null)
            {
                return;
            }

            var doubles = reff.Split(',')
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture))
                .ToArray();

            switch (context.Request.Url!.AbsolutePath)
            {
                case "/send/m0":
                    MeasurementReceived?.Invoke(this,
                        new(new Dictionary<MeasurementType, double[]>
                        {
                            [MeasurementType.Me2] = doubles,
                        }));
                    break;
                case "/send/m1":
                    MeasurementReceived?.Invoke(this,
                        new(new Dictionary<MeasurementType, double[]>
                        {
                            [MeasurementType.Me4] = doubles,
                        }));
                    break;
                case "/send/m2":
                    MeasurementReceived?.Invoke(this,
                        new(new Dictionary<MeasurementType, double[]>
                        {
                            [MeasurementType.Me6] = doubles,
                        }));
                    break;
                case "/send/m3":
                    MeasurementReceived?.Invoke(this,
                        new(new Dictionary<MeasurementType, double[]>
                        {
                            [MeasurementType.Me8] = doubles,
                        }));
                    break;
            }

            SetResponse(
                context.Response,
                HttpStatusCode.OK,
                "OK");
        }

        [HttpRequestHandler(HttpRequestMethod.GET, "/connected")]
        private void GetIsConnected(HttpListenerContext context)
        {
            // The body is "True" or "False".
            SetResponse(context.Response, HttpStatusCode.OK, _isConnected.ToString());
        }

        [HttpRequestHandler(HttpRequestMethod.GET, "/connect")]
        private void GetConnect(HttpListenerContext context)
        {
            // Connect and disconnect must alternate; repeating either one returns 400 and raises
            // no event.
            if (_isConnected)
            {
                SetResponse(context.Response, HttpStatusCode.BadRequest, "Error: Already connected");
                return;
            }

            _isConnected = true;
            Connect?.Invoke(this, null);
            SetResponse(context.Response, HttpStatusCode.OK, "OK");
        }

        [HttpRequestHandler(HttpRequestMethod.GET, "/disconnect")]
        private void GetDisconnect(HttpListenerContext context)
        {
            if (!_isConnected)
            {
                SetResponse(context.Response, HttpStatusCode.BadRequest, "Error: Not connected");
                return;
            }

            _isConnected = false;
            Disconnect?.Invoke(this, null);
            SetResponse(context.Response, HttpStatusCode.OK, "OK");
        }
    }

    /// <summary>
    /// The values are single bits so that handler attributes can combine methods; GET is 2.
    /// </summary>
    [Flags]
    private enum HttpRequestMethod
    {
        GET = 1 << 1,
        HEAD = 1 << 2,
        POST = 1 << 3,
        PUT = 1 << 4,
        DELETE = 1 << 5,
        CONNECT = 1 << 6,
        OPTIONS = 1 << 7,
        TRACE = 1 << 8,
        PATCH = 1 << 9
    }

    /// <summary>
    /// Runs an HttpListener on a dedicated thread and handles requests one after another on it.
    /// </summary>
    private class WebServer(string urlPrefix, Action<HttpListenerContext> requestHandler)
    {
        private readonly Action<HttpListenerContext> _requestHandler = requestHandler;
        private readonly string _urlPrefix = urlPrefix;
        private HttpListener? _listener;
        private Thread? _serverThread;
        private bool _isRunning;

        public void Start()
        {
            // Repeated Start calls are ignored while the server runs.
            if (_isRunning) return;
            _isRunning = true;
            _serverThread = new Thread(Listen);
            _serverThread.Start();
        }

        public void Stop()
        {
            if (!_isRunning) return;
            _isRunning = false;
            // Stopping the listener makes the blocking GetContext throw HttpListenerException,
            // which ends the loop so Join can return.
            _listener?.Stop();
            _serverThread?.Join();
        }

        private void Listen()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(_urlPrefix);
            try
            {
                _listener.Start();
            }
            catch (Exception e) when (e is HttpListenerException || e is System.Net.Sockets.SocketException)
            {
                // If the prefix cannot be bound, the thread ends quietly with _isRunning reset and
                // no requests are served.
                _isRunning = false;
                return;
            }

            while (_isRunning)
            {
                try
                {
                    _requestHandler(_listener.GetContext());
                }
                catch (HttpListenerException)
                {
                    // Listener stopped
                    break;
                }
            }
        }
    }
}
