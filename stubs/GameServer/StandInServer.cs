// Stand-in for the game's gate, resource, game and room servers: a plain stand-in, not a game server (no game rules).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// Speaks the client's framing through the game's own XMessagePool and message classes, does the
    /// server side of the key exchange, answers heartbeats, prints every message it receives and sends
    /// what the script or the caller says. Listens on loopback only.
    /// </summary>
    public class StandInServer
    {
        public readonly XMessagePool Pool = new XMessagePool();
        public readonly Dictionary<string, Type> Types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        public Action<string> Output = Console.WriteLine;
        /// <summary>Every message received from a client, in order (key exchange and heartbeats included).</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<XDatagramMessage> Received = new System.Collections.Concurrent.ConcurrentQueue<XDatagramMessage>();
        readonly string pass;
        readonly JObject on;
        readonly Random random = new Random();
        Connection last;
        readonly Dictionary<string, Connection> lastOf = new Dictionary<string, Connection>();  // by label: game, room
        int count;

        class Connection
        {
            public string Name;
            public TcpClient Tcp;
            public int Expected;
        }

        /// <param name="script">{"on": {"TypeName or id": [{"send": "TypeName or id", "fields": {...}}]}}, or null.</param>
        public StandInServer(string pass, JObject script)
        {
            this.pass = pass ?? string.Empty;
            on = script?["on"] as JObject ?? new JObject();
            // Every message class of the game, registered by the id that an instance reports.
            var register = typeof(XMessagePool).GetMethod("RegisterMessage");
            foreach (var t in typeof(XMessagePool).Assembly.GetTypes())
            {
                if (t.IsAbstract || !t.IsSubclassOf(typeof(XDatagramMessage)) || t.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                short id = ((XDatagramMessage)Activator.CreateInstance(t)).MessageId;
                if (Pool.GetMessageType(id) != null)
                    Output($"note: id {id} is both {Pool.GetMessageType(id).Name} and {t.Name}; {t.Name} is used");
                register.MakeGenericMethod(t).Invoke(Pool, new object[] { id, null });
                Types[t.Name] = t;
                Types[id.ToString()] = t;
            }
        }

        /// <summary>Closes the last client's connection, as a server that stops does.</summary>
        public void Drop() => last?.Tcp.Close();

        /// <summary>Listens for game or room connections; port 0 picks a free port. Returns the port.</summary>
        public int ListenTcp(int port, string label)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var tcp = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(tcp, label, label + "#" + ++count));
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// HTTP: a path to a file in the resource folder serves the file; /gate answers the Base64 of the
        /// gate file; anything else is 404.
        /// </summary>
        public void ListenHttp(int port, string gateFile, string resFolder)
        {
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string root = Path.GetFullPath(resFolder ?? ".");
            Task.Run(async () =>
            {
                while (true)
                {
                    var ctx = await http.GetContextAsync();
                    try
                    {
                        string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                        string file = Path.GetFullPath(Path.Combine(root, path));
                        byte[] body;
                        if (resFolder != null && file.StartsWith(root) && File.Exists(file))
                            body = File.ReadAllBytes(file);
                        else if (path == "gate" && gateFile != null)
                            body = Encoding.ASCII.GetBytes(Convert.ToBase64String(File.ReadAllBytes(gateFile)));
                        else
                            { ctx.Response.StatusCode = 404; body = new byte[0]; }
                        Output($"http {ctx.Request.Url.PathAndQuery} -> {ctx.Response.StatusCode} ({body.Length} bytes)");
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    catch (Exception e) { Output("http error: " + e.Message); ctx.Response.StatusCode = 500; }
                    ctx.Response.Close();
                }
            });
        }

        /// <summary>Sends a message of a type (name or id) with field values to the last connected client.</summary>
        public void Send(string type, string fieldsJson)
        {
            if (last == null) { Output("no client connected"); return; }
            var m = Make(type, string.IsNullOrWhiteSpace(fieldsJson) ? null : JObject.Parse(fieldsJson));
            Send(To(m), m);
        }

        /// <summary>Sends a message to the last connected client; a room message (F2C...) over the last room connection.</summary>
        public void Send(XDatagramMessage message)
        {
            var c = To(message);
            if (c == null) throw new InvalidOperationException("no client connected");
            Send(c, message);
        }

        Connection To(XDatagramMessage m)
        {
            lock (lastOf)
                return lastOf.TryGetValue(m.GetType().Name.StartsWith("F2C") ? "room" : "game", out var c) ? c : last;
        }

        /// <summary>A script's string value "$Field" takes that field of the received message (e.g. the name the user typed).</summary>
        XDatagramMessage Make(string type, JObject fields, XDatagramMessage received = null)
        {
            if (!Types.TryGetValue(type, out var t))
                throw new ArgumentException("unknown message type " + type);
            var message = (XDatagramMessage)Activator.CreateInstance(t);
            if (fields != null && received != null)
            {
                fields = (JObject)fields.DeepClone();
                var from = JObject.FromObject(received);
                foreach (var v in fields.Descendants().OfType<JValue>().Where(v => v.Value is string s && s.StartsWith("$")).ToList())
                    if (from[((string)v.Value).Substring(1)] is JToken value) v.Replace(value.DeepClone());
            }
            if (fields != null)
                JsonConvert.PopulateObject(fields.ToString(), message);
            return message;
        }

        void Send(Connection c, XDatagramMessage message)
        {
            Output($"{c.Name} send {Describe(message)}");
            Pool.SerializeMessage(message, out byte[] bytes);
            lock (c)
                c.Tcp.GetStream().Write(bytes, 0, bytes.Length);
        }

        static string Describe(XDatagramMessage m) => $"{m.GetType().Name}({m.MessageId}) {JsonConvert.SerializeObject(m)}";

        async Task Serve(TcpClient tcp, string label, string name)
        {
            var c = new Connection { Name = name, Tcp = tcp, Expected = random.Next(1, int.MaxValue) };
            last = c;
            lock (lastOf) lastOf[label] = c;
            Output(name + " connected");
            var received = new MemoryStream();
            var chunk = new byte[8192];
            try
            {
                Send(c, new ResServerCypherMessage { Cypher = Encode(pass, c.Expected.ToString()) });
                int n;
                while ((n = await tcp.GetStream().ReadAsync(chunk, 0, chunk.Length)) > 0)
                {
                    received.Position = received.Length;
                    received.Write(chunk, 0, n);
                    received.Position = 0;
                    while (Pool.ReadingMessage(received, out byte[] frame))
                    {
                        try
                        {
                            Pool.DeserializeMessage(frame, out XDatagramMessage message);
                            OnMessage(c, message);
                        }
                        catch (Exception e) { Output($"{name} error: {e.Message}"); }
                    }
                    var rest = received.ToArray().Skip((int)received.Position).ToArray();
                    received.SetLength(0);
                    received.Write(rest, 0, rest.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
            tcp.Close();
            Output(name + " closed");
        }

        void OnMessage(Connection c, XDatagramMessage message)
        {
            Output($"{c.Name} recv {Describe(message)}");
            Received.Enqueue(message);
            if (message is ReqReturnCypherMessage answer)
            {
                if (answer.Cypher == c.Expected)
                    Send(c, new ResCypherMatchedMessage());
                else
                {
                    Output(c.Name + " wrong key: closing");
                    c.Tcp.Close();
                }
                return;
            }
            if (message is HeartClientMessage)
                Send(c, new HeartServerMessage { ServerTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            var actions = on[message.GetType().Name] ?? on[message.MessageId.ToString()];
            foreach (var action in actions ?? new JArray())
                Send(c, Make((string)action["send"], action["fields"] as JObject, message));
        }

        /// <summary>The counterpart of the game's SymmetricEncryptionUtil.Decode: AES-128-CBC, no padding,
        /// "$NN" = filler bytes to drop, URL-safe Base64 of IV + cipher text.</summary>
        public static string Encode(string password, string text)
        {
            var key = new byte[16];
            var keyBytes = Encoding.UTF8.GetBytes(password);
            Buffer.BlockCopy(keyBytes, 0, key, 0, Math.Min(16, keyBytes.Length));
            var plain = Encoding.UTF8.GetBytes(text);
            int fill = (16 - plain.Length % 16) % 16;
            Array.Resize(ref plain, plain.Length + fill);
            using var aes = Aes.Create();
            aes.Key = key;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.None;
            aes.GenerateIV();
            var cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            string token = Convert.ToBase64String(aes.IV.Concat(cipher).ToArray()).Replace('+', '-').Replace('/', '_').Replace('=', '.');
            return fill > 0 ? "$" + fill.ToString("00") + token : token;
        }
    }
}
