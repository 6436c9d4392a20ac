// The game's own asynchronous TCP client.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace XNetwork
{
    /// <summary>
    /// One connection to a game or room server. Frames are XMessagePool's. The inner messages
    /// (InnerMessagePool) are handled here: the key exchange (1 → 2 → 3), the heartbeat (4) and the
    /// server time (5). Every event is raised on a network or timer thread.
    /// </summary>
    public class XAsyncTcpClient
    {
        public event Action OnConnSuccess;
        public event Action<string> OnConnFailure;
        public event Action<XDatagramMessage> OnSendMessage;
        public event Action<string> OnSendFailure;
        public event Action<XDatagramMessage> OnRecvMessage;
        public event Action<string> OnRecvFailure;
        public event Action OnDisconnect;

        /// <summary>Set by the server's heartbeat; GameClient counts it up between heartbeats.</summary>
        public long ServerTime { get; set; }

        private readonly XMessagePool mPool;
        private readonly SocketAsyncEventArgsPool mSendArgs = new SocketAsyncEventArgsPool(8);
        private readonly MemoryStream mReceived = new MemoryStream();
        private ClientConfig mConfig;
        private Socket mSocket;
        private Timer mHeartTimer;
        private volatile bool mOpen;     // the socket is connected and not yet closed
        private volatile bool mMatched;  // the key exchange has ended
        private int mClosed;

        public XAsyncTcpClient(XMessagePool pool)
        {
            mPool = pool;
        }

        public void Connect(ClientConfig config)
        {
            mConfig = config;
            try
            {
                IPAddress address;
                EndPoint end = IPAddress.TryParse(config.Ip, out address)
                    ? new IPEndPoint(address, config.Port) : (EndPoint)new DnsEndPoint(config.Ip, config.Port);
                mSocket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                var args = new SocketAsyncEventArgs { RemoteEndPoint = end };
                args.Completed += OnConnected;
                if (!mSocket.ConnectAsync(args))
                    OnConnected(mSocket, args);
            }
            catch (Exception e)
            {
                Fail(OnConnFailure, e.Message);
            }
        }

        /// <summary>True once the key exchange has ended, until the connection closes.</summary>
        public bool CheckConnect()
        {
            return mOpen && mMatched;
        }

        public void Send(XDatagramMessage message)
        {
            if (!mOpen)
            {
                Raise(OnSendFailure, "not connected: " + message.GetType().Name);
                return;
            }
            byte[] bytes;
            mPool.SerializeMessage(message, out bytes);
            var args = mSendArgs.Pop();
            // A new instance has no token yet: it gets the completion handler once and keeps it in the pool.
            if (args.UserToken == null)
                args.Completed += OnSent;
            args.UserToken = message;
            args.SetBuffer(bytes, 0, bytes.Length);
            try
            {
                if (!mSocket.SendAsync(args))
                    OnSent(mSocket, args);
            }
            catch (Exception e)
            {
                mSendArgs.Push(args);
                Raise(OnSendFailure, e.Message);
            }
        }

        public void Disconnect()
        {
            Close(null);
        }

        private void OnConnected(object sender, SocketAsyncEventArgs args)
        {
            if (args.SocketError != SocketError.Success)
            {
                Fail(OnConnFailure, args.SocketError.ToString());
                return;
            }
            mOpen = true;
            var recv = new SocketAsyncEventArgs();
            recv.SetBuffer(new byte[8192], 0, 8192);
            recv.Completed += OnReceived;
            Receive(recv);
        }

        private void Receive(SocketAsyncEventArgs args)
        {
            try
            {
                // A receive that completes at once is handled in this loop instead of its callback.
                while (mOpen && !mSocket.ReceiveAsync(args))
                {
                    if (!Received(args))
                        return;
                }
            }
            catch (Exception e)
            {
                Close(e.Message);
            }
        }

        private void OnReceived(object sender, SocketAsyncEventArgs args)
        {
            if (Received(args))
                Receive(args);
        }

        /// <summary>Adds the bytes to what is kept, handles every whole frame and keeps the rest.</summary>
        private bool Received(SocketAsyncEventArgs args)
        {
            if (args.SocketError != SocketError.Success || args.BytesTransferred == 0)
            {
                Close(args.SocketError == SocketError.Success ? "closed by the server" : args.SocketError.ToString());
                return false;
            }
            mReceived.Position = mReceived.Length;
            mReceived.Write(args.Buffer, args.Offset, args.BytesTransferred);
            mReceived.Position = 0;
            try
            {
                byte[] frame;
                while (mOpen && mPool.ReadingMessage(mReceived, out frame))
                {
                    XDatagramMessage message;
                    try
                    {
                        mPool.DeserializeMessage(frame, out message);
                    }
                    catch (Exception e)
                    {
                        Raise(OnRecvFailure, e.Message);
                        continue;
                    }
                    Handle(message);
                }
            }
            catch (Exception e)
            {
                // A broken length means the stream can no longer be framed.
                Raise(OnRecvFailure, e.Message);
                Close(e.Message);
                return false;
            }
            var rest = new byte[mReceived.Length - mReceived.Position];
            mReceived.Read(rest, 0, rest.Length);
            mReceived.SetLength(0);
            mReceived.Write(rest, 0, rest.Length);
            return mOpen;
        }

        private void Handle(XDatagramMessage message)
        {
            if (message is ResServerCypherMessage)
            {
                int cypher;
                try
                {
                    cypher = int.Parse(SymmetricEncryptionUtil.Decode(mConfig.Key, ((ResServerCypherMessage)message).Cypher));
                }
                catch (Exception e)
                {
                    Close("key exchange failed: " + e.Message);
                    return;
                }
                Send(new ReqReturnCypherMessage { Cypher = cypher });
            }
            else if (message is ResCypherMatchedMessage)
            {
                mMatched = true;
                int period = Math.Max(1, mConfig.HeartInterval) * 1000;
                mHeartTimer = new Timer(_ => { if (mOpen) Send(new HeartClientMessage()); }, null, 0, period);
                Raise(OnConnSuccess);
            }
            else if (message is HeartServerMessage)
            {
                ServerTime = ((HeartServerMessage)message).ServerTime;
            }
            else
            {
                Raise(OnRecvMessage, message);
            }
        }

        private void OnSent(object sender, SocketAsyncEventArgs args)
        {
            var message = (XDatagramMessage)args.UserToken;
            var error = args.SocketError;
            args.SetBuffer(null, 0, 0);
            mSendArgs.Push(args);
            if (error == SocketError.Success)
                Raise(OnSendMessage, message);
            else
                Raise(OnSendFailure, error + ": " + message.GetType().Name);
        }

        /// <summary>
        /// Closes once. A connection that ends before the key exchange has ended is a failed connect;
        /// one that had opened also reports OnDisconnect.
        /// </summary>
        private void Close(string reason)
        {
            if (Interlocked.Exchange(ref mClosed, 1) != 0)
                return;
            bool wasOpen = mOpen;
            mOpen = false;
            if (mHeartTimer != null)
                mHeartTimer.Dispose();
            try
            {
                if (wasOpen)
                    mSocket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception) { }
            if (mSocket != null)
                mSocket.Close();
            mSendArgs.Dispose();
            if (!mMatched && reason != null)
                Raise(OnConnFailure, reason);
            if (wasOpen)
                Raise(OnDisconnect);
        }

        private void Fail(Action<string> handler, string error)
        {
            Close(null);
            Raise(handler, error);
        }

        // A failing handler is logged; it does not break the connection.
        private static void Raise(Action handler)
        {
            try { if (handler != null) handler(); }
            catch (Exception e) { XDebug.LogError(e); }
        }

        private static void Raise<T>(Action<T> handler, T value)
        {
            try { if (handler != null) handler(value); }
            catch (Exception e) { XDebug.LogError(e); }
        }
    }
}
