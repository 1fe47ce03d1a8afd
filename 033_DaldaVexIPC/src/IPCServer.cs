using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DaldaVex.IPC
{
    /// <summary>
    /// Lets a companion program on this machine talk to the application over HTTP on the given
    /// listener address (for example http://localhost:8733/ipc/). A peer POSTs "connect" and gets
    /// its connection id, then long-polls "poll?connection=id" for the events and requests sent
    /// to it, and POSTs the answer of a request to "reply?connection=id"; "disconnect" ends the
    /// connection. Every message is a JSON envelope whose Payload is the JSON of the message.
    /// </summary>
    public class IPCServer : IDisposable
    {
        [DataContract]
        public class Envelope
        {
            [DataMember] public string Id { get; set; }
            [DataMember] public string Command { get; set; }
            [DataMember] public string Payload { get; set; }
        }

        private class Connection
        {
            public readonly ConcurrentQueue<Envelope> Outbox = new ConcurrentQueue<Envelope>();
            public readonly SemaphoreSlim Pending = new SemaphoreSlim(0);
        }

        private static readonly TimeSpan PollWait = TimeSpan.FromSeconds(20);

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, Connection> _connections = new ConcurrentDictionary<string, Connection>();
        private readonly ConcurrentDictionary<string, TaskCompletionSource<string>> _waiting = new ConcurrentDictionary<string, TaskCompletionSource<string>>();

        /// <summary>Raised with the id of a peer that connected or disconnected.</summary>
        public event Action<string> Connected;
        public event Action<string> Disconnected;

        public IPCServer(string address)
        {
            _listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
        }

        /// <summary>Throws HttpListenerException when the address can't be listened on.</summary>
        public void Start()
        {
            _listener.Start();
            Task.Run(ListenAsync);
        }

        public void SendEvent<TEvent>(string connectionId, string command, TEvent message)
        {
            Enqueue(connectionId, new Envelope { Id = Guid.NewGuid().ToString(), Command = command, Payload = ToJson(message) });
        }

        /// <summary>Sends a request to one peer and waits for its answer, at most timeoutMs.</summary>
        public async Task<TResponse> SendRequest<TRequest, TResponse>(string connectionId, string command, TRequest request, int timeoutMs)
        {
            var envelope = new Envelope { Id = Guid.NewGuid().ToString(), Command = command, Payload = ToJson(request) };
            var answer = new TaskCompletionSource<string>();
            _waiting[envelope.Id] = answer;
            try
            {
                Enqueue(connectionId, envelope);
                if (await Task.WhenAny(answer.Task, Task.Delay(timeoutMs)).ConfigureAwait(false) != answer.Task)
                {
                    throw new TimeoutException($"No answer to {command} within {timeoutMs} ms");
                }
                return FromJson<TResponse>(answer.Task.Result);
            }
            finally
            {
                _waiting.TryRemove(envelope.Id, out _);
            }
        }

        public void Dispose()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }

        private void Enqueue(string connectionId, Envelope envelope)
        {
            if (connectionId == null || !_connections.TryGetValue(connectionId, out Connection connection))
            {
                throw new ArgumentException("No IPC connection " + connectionId, nameof(connectionId));
            }
            connection.Outbox.Enqueue(envelope);
            connection.Pending.Release();
        }

        private async Task ListenAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => HandleAsync(context));
            }
        }

        private async Task HandleAsync(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string action = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1].TrimEnd('/');
                string id = context.Request.QueryString["connection"];
                Connection connection = null;
                if (action != "connect" && (id == null || !_connections.TryGetValue(id, out connection)))
                {
                    response.StatusCode = 404;
                    return;
                }
                switch (action)
                {
                    case "connect":
                        id = Guid.NewGuid().ToString();
                        _connections[id] = new Connection();
                        Connected?.Invoke(id);
                        Write(response, id);
                        break;
                    case "poll":
                        if (await connection.Pending.WaitAsync(PollWait).ConfigureAwait(false) && connection.Outbox.TryDequeue(out Envelope next))
                        {
                            Write(response, ToJson(next));
                        }
                        else
                        {
                            response.StatusCode = 204;
                        }
                        break;
                    case "reply":
                        Envelope reply;
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        {
                            reply = FromJson<Envelope>(reader.ReadToEnd());
                        }
                        if (_waiting.TryGetValue(reply.Id ?? "", out TaskCompletionSource<string> answer))
                        {
                            answer.TrySetResult(reply.Payload);
                        }
                        response.StatusCode = 204;
                        break;
                    case "disconnect":
                        _connections.TryRemove(id, out _);
                        Disconnected?.Invoke(id);
                        response.StatusCode = 204;
                        break;
                    default:
                        response.StatusCode = 404;
                        break;
                }
            }
            catch (Exception)
            {
                response.StatusCode = 400;
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }

        private static void Write(HttpListenerResponse response, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static string ToJson<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static T FromJson<T>(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json ?? "null")))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
