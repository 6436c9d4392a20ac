// The game's own connection settings for XAsyncTcpClient.

namespace XNetwork
{
    /// <summary>
    /// Where and how to connect: the key of the key exchange, the server address and the heartbeat
    /// interval in seconds.
    /// </summary>
    public class ClientConfig
    {
        public readonly string Key;
        public readonly string Ip;
        public readonly int Port;
        public readonly int HeartInterval;

        public ClientConfig(string key, string ip, int port, int heartInterval)
        {
            Key = key;
            Ip = ip;
            Port = port;
            HeartInterval = heartInterval;
        }
    }
}
