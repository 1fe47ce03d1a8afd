using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using DaldaVex.IPC;
using Xunit;

namespace DaldaVex.IPC.Tests
{
    public class WeightRequest { public string Name { get; set; } }

    public class WeightResponse { public decimal WeightKg { get; set; } }

    public class IPCServerTests
    {
        private static string Json<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static T Parse<T>(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }

        [Fact]
        public async Task PeerConnectsReceivesEventsAndAnswersRequests()
        {
            string address = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/ipc/";
            var connections = new List<string>();
            using (var server = new IPCServer(address))
            using (var peer = new HttpClient())
            {
                server.Connected += connections.Add;
                server.Start();

                string id = await (await peer.PostAsync(address + "connect", null)).Content.ReadAsStringAsync();
                Assert.Equal(new[] { id }, connections);

                server.SendEvent(id, "/smartink/send-job-color-names/all", new WeightRequest { Name = "Cyan" });
                var notice = Parse<IPCServer.Envelope>(await peer.GetStringAsync(address + "poll?connection=" + id));
                Assert.Equal("/smartink/send-job-color-names/all", notice.Command);
                Assert.Equal("Cyan", Parse<WeightRequest>(notice.Payload).Name);

                Task<WeightResponse> asked = server.SendRequest<WeightRequest, WeightResponse>(id, "/smartink/get-current-weight/by-color-name", new WeightRequest { Name = "Magenta" }, 5000);
                var request = Parse<IPCServer.Envelope>(await peer.GetStringAsync(address + "poll?connection=" + id));
                decimal weight = Parse<WeightRequest>(request.Payload).Name == "Magenta" ? 2.5m : 0m;
                string reply = Json(new IPCServer.Envelope { Id = request.Id, Payload = Json(new WeightResponse { WeightKg = weight }) });
                await peer.PostAsync(address + "reply?connection=" + id, new StringContent(reply));

                Assert.Equal(2.5m, (await asked).WeightKg);
            }
        }

        [Fact]
        public async Task RequestsFailForAnUnknownPeerOrWithoutAnAnswer()
        {
            string address = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/ipc/";
            using (var server = new IPCServer(address))
            using (var peer = new HttpClient())
            {
                server.Start();
                string id = await (await peer.PostAsync(address + "connect", null)).Content.ReadAsStringAsync();

                await Assert.ThrowsAsync<ArgumentException>(() => server.SendRequest<WeightRequest, WeightResponse>("nobody", "/x", new WeightRequest(), 100));
                await Assert.ThrowsAsync<TimeoutException>(() => server.SendRequest<WeightRequest, WeightResponse>(id, "/x", new WeightRequest(), 200));
            }
        }
    }
}
