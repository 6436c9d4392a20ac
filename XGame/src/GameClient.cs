/*
 * Maintains two TCP links, one to the game server and one to the room server, built on a single
 * message pool, and fetches the gate configuration over HTTP. Network callbacks can arrive off the
 * main thread. Received messages are queued under a lock, then moved and dispatched in OnUpdate
 * through handlers the pool finds by message id. Connect-success events go through reactive flags
 * observed on the main thread, which run one-shot callbacks. Init must run before any connect
 * because it builds the pool. Clear and OnQuit close both links.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using System.IO;
using System.Text;
using UniRx;
using UnityEngine;
using XNetwork;

public class GameClient : KernelSystem
{
    /// <summary>
    /// One-shot callbacks, cleared after they run, so each must be assigned again before the next
    /// connect.
    /// </summary>
    public Action mOnConnectGameSuccess;
    public Action mOnConnectRoomSuccess;

    /// <summary>
    /// Replaced on each Connect2Game; set to null by Disconnect2Game, or by its own disconnect
    /// callback if it is still the current client.
    /// </summary>
    private XAsyncTcpClient mGameClient = null;

    private XAsyncTcpClient mRoomClient = null;

    /// <summary>
    /// Built once in Init and passed to every TCP client, which uses it for message encoding;
    /// OnUpdate uses it to find handlers.
    /// </summary>
    private XMessagePool mMessagePool = null;

    /// <summary>
    /// Filled from network callbacks under lockObj and drained only in OnUpdate.
    /// </summary>
    private Queue<XDatagramMessage> mMessageQueue = new Queue<XDatagramMessage>();

    /// <summary>
    /// ReactiveProperty emits only when the value changes, so the subscriber sets it back to false
    /// to let the next success emit again.
    /// </summary>
    private UniRx.ReactiveProperty<bool> isOnConnectGameSuccess = new UniRx.ReactiveProperty<bool>(false);

    private UniRx.ReactiveProperty<bool> isOnConnectRoomSuccess = new UniRx.ReactiveProperty<bool>(false);

    public override bool Init()
    {
        InitMessagePool();

        // Where drops the reset to false, and ObserveOnMainThread moves the callback from the
        // network thread to Unity's thread.
        isOnConnectGameSuccess
		.Where(x=>x)
        .ObserveOnMainThread()
        .Subscribe(_ =>
        {
            mOnConnectGameSuccess?.Invoke();
			mOnConnectGameSuccess = null;
            isOnConnectGameSuccess.Value = false;
        });

        isOnConnectRoomSuccess
		.Where(x=>x)
        .ObserveOnMainThread()
        .Subscribe(_ =>
        {
            mOnConnectRoomSuccess?.Invoke();
			mOnConnectRoomSuccess = null;
            isOnConnectRoomSuccess.Value = false;
        });

        return true;
    }
    /// <summary>
    /// The queues are emptied after disconnecting, so messages received before the reset are
    /// dropped rather than handled afterwards.
    /// </summary>
    public override void Clear()
    {
        Disconnect2Room();

        Disconnect2Game();

        // Network threads may enqueue at the same time, so the shared queue is cleared under the
        // lock; tempQueue is used only on the main thread.
        lock (lockObj)
        {
            mMessageQueue.Clear();
        }

        tempQueue.Clear();
    }
    public override void OnQuit()
    {

        // Same count in three units: 2621440 B prints as 2560.00 KB and 2.50 MB.
        XDebug.Log("Traffic Statistics: " + mMessagePool.TrafficStatistics + "B");
        XDebug.Log("Traffic Statistics: " + (mMessagePool.TrafficStatistics / 1024.0) .ToString("F2") + "KB");
        XDebug.Log("Traffic Statistics: " + (mMessagePool.TrafficStatistics / 1024.0 / 1024.0).ToString("F2") + "MB");

        Disconnect2Room();

        Disconnect2Game();

        // Cleared only after both clients are dropped, since they were built on this pool.
        mMessagePool.Clear();
    }

    /// <summary>
    /// Main-thread staging queue, so handlers run without holding lockObj.
    /// </summary>
    private Queue<XDatagramMessage> tempQueue = new Queue<XDatagramMessage>();

    private XDatagramMessage tempMsg = null;
    private Action<XDatagramMessage> tempHandler = null;

    object lockObj = new object();

    /// <summary>
    /// Uses unscaled time, so the local server clock keeps pace with real time even when
    /// Time.timeScale changes.
    /// </summary>
    private float tick = 0f;

    public override void OnUpdate(float timespan)
    {
        tick += Time.unscaledDeltaTime;

        if (tick > 1f)
        {
            // Subtracting 1 instead of zeroing keeps the surplus: 1.03 becomes 0.03, so whole
            // seconds are not lost over time.
            tick--;

            // Local copy because a network-thread disconnect can set the field to null between the
            // check and the use.
            var gameClient = mGameClient;
            if (gameClient != null)
            {
                // Advances the server clock by one for each elapsed second between server updates.
                gameClient.ServerTime ++;
            }
        }

        // Count is checked without the lock as a cheap test; a message missed here is picked up
        // next frame.
        if (mMessageQueue.Count > 0)
        {
            lock (lockObj)
            {
                // Moves the whole batch while holding the lock only briefly, so network threads
                // never wait on a handler.
                while (mMessageQueue.Count > 0)
                {
                    tempQueue.Enqueue(mMessageQueue.Dequeue());
                }
            }
        }

        while (tempQueue.Count > 0)
        {
            tempMsg = tempQueue.Dequeue();
            GameApp.logger.Debug("OnRecvMessage:" + tempMsg.GetType().Name);
            tempHandler = mMessagePool.GetHandler(tempMsg.MessageId);

            // Messages with no registered handler are logged and then dropped.
            if (tempHandler != null && tempHandler.Method != null)
            {
                tempHandler.Invoke(tempMsg);
            }
        }
    }

    /// <summary>
    /// Blocking HTTP GET of the gate configuration. On any failure it returns false with table
    /// null; on success it returns the decoded JSON table.
    /// </summary>
    public bool Connect2Gate(out XTable table)
    {
        table = null;
		var url = CommonSettings.WebServer;

        if (Debug.isDebugBuild)
        {
            // Debug builds choose the URL from WebServers, keyed by the name of the Server value
            // set on GameApp.
            url = CommonSettings.WebServers[GameApp.Instance.Server.ToString()];
        }
		// The template receives the platform's numeric value, the app version and the channel type
		// as {0}, {1} and {2}.
		url = string.Format(url,(int) Application.platform, Application.version,SDKHelper.ChannelType);


        string cfg = string.Empty;

        HttpWebRequest webRequest = (HttpWebRequest) HttpWebRequest.Create(url);
        GameApp.logger.Debug("connect public:" + url);

        // Timeout is in milliseconds, so the call blocks for at most three seconds waiting on the
        // server.
        webRequest.Timeout = 3000;

        try
        {
            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        cfg = streamReader.ReadToEnd();
                    }
                }
            }
        }
        catch (WebException wexc)
        {
            XDebug.LogError(wexc.Message + "\n" + wexc.StackTrace);
            // An error response is logged and closed before returning false.
            WebResponse eResponse = wexc.Response;

            if (eResponse != null)
            {
                XDebug.LogError(eResponse.ContentType);
                XDebug.LogError(eResponse.ContentLength);
                eResponse.Close();
            }

            return false;
        }
        catch (Exception e)
        {
            XDebug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }

        webRequest.Abort();

        XDebug.Log("base64:" + cfg);

        // The response body is Base64 text holding UTF-8 JSON; a body that is not valid Base64
        // is a failed request.
        byte[] jsonBytes;
        try
        {
            jsonBytes =Convert.FromBase64String(cfg);
        }
        catch (FormatException e)
        {
            XDebug.LogError(e.Message);
            return false;
        }
        cfg = Encoding.UTF8.GetString(jsonBytes);
        XDebug.Log("json:" + cfg);

        // Body decoded from Base64 and then from UTF-8 is parsed as JSON.
        table = XDataExchange.Json.GetTable(cfg);

        return true;
    }

    /// <summary>
    /// Each call builds a fresh client wired to the game handlers; the captured local lets the
    /// disconnect handler tell this client apart from a later one.
    /// </summary>
    public void Connect2Game(string key, string ip, int port)
    {
        mGameClient = new XAsyncTcpClient(mMessagePool);

        mGameClient.OnConnSuccess += OnGameConnSuccess;
        mGameClient.OnConnFailure += OnGameConnFailure;
        mGameClient.OnSendFailure += OnGameSendFailure;
        mGameClient.OnSendMessage += OnGameSendMessage;
        mGameClient.OnRecvFailure += OnGameRecvFailure;
        mGameClient.OnRecvMessage += OnRecvMessage;
        var client = mGameClient;
        mGameClient.OnDisconnect += () => OnGameDisconnect(client);
        XDebug.Log(string.Format("Connect to Game with [key]:{0} [ip]:{1} [prot]:{2}", "***", ip, port));
        mGameClient.Connect(new ClientConfig(key, ip, port, 30));
    }

    /// <summary>
    /// roomToken is JSON that must hold at least three entries; pass, ip and port are read with
    /// defaults of empty and 0.
    /// </summary>
    public void Connect2Room(string roomToken)
    {
        XTable json = XDataExchange.Json.GetTable(roomToken);

        if (json == null || json.Count < 3)
        {
            XDebug.LogError("RoomToken parse error: " + roomToken);
            return;
        }

        mRoomClient = new XAsyncTcpClient(mMessagePool);

        mRoomClient.OnConnSuccess += OnRoomConnSuccess;
        mRoomClient.OnConnFailure += OnRoomConnFailure;
        mRoomClient.OnSendFailure += OnRoomSendFailure;
        mRoomClient.OnSendMessage += OnRoomSendMessage;
        mRoomClient.OnRecvFailure += OnRoomRecvFailure;
        mRoomClient.OnRecvMessage += OnRecvMessage;
        var client = mRoomClient;
        mRoomClient.OnDisconnect += () => OnRoomDisconnect(client);
        XDebug.Log(string.Format("Connect to Rome with [key]:{0} [ip]:{1} [prot]:{2}", "***", json.String("ip", string.Empty), json.Int("port", 0)));
        mRoomClient.Connect(new ClientConfig(json.String("pass", string.Empty), json.String("ip", string.Empty), json.Int("port", 0), 30));
    }

	/// <summary>
	/// Set only after a game connect succeeds, so a drop raises a notice while a deliberate
	/// Disconnect2Game does not.
	/// </summary>
	bool showDisconnectNotice = false;

    public void Disconnect2Game()
    {
		// Cleared before disconnecting, because the disconnect callback checks this flag.
		showDisconnectNotice = false;
        if (mGameClient != null)
        {
            mGameClient.Disconnect();
        }
        mGameClient = null;
    }

    public void Disconnect2Room()
    {
        if (mRoomClient != null)
        {
            mRoomClient.Disconnect();
        }
        mRoomClient = null;
    }

    public void Send2Game(XDatagramMessage msg)
    {
        // With no game client, the message is silently not sent; Send2Room behaves the same for
        // the room link.
        var gameClient = mGameClient;
        if (gameClient != null)
            gameClient.Send(msg);
    }

    public void Send2Room(XDatagramMessage msg)
    {
        var roomClient = mRoomClient;
        if (roomClient != null)
            roomClient.Send(msg);
    }

    /// <summary>
    /// Falls back to the local timestamp when there is no game client or it reports not connected.
    /// </summary>
    public long ServerTime
    {
        get
        {
            var gameClient = mGameClient;
            if (gameClient == null || gameClient.CheckConnect() == false)
            {
                return TimeUtility.GetTimestamp(DateTimeKind.Local);
            }

            return gameClient.ServerTime;
        }
    }

    /// <summary>
    /// Finds every type in this assembly whose interfaces include one named IMessagePool. It
    /// creates each type with its parameterless constructor and lets it register its messages into
    /// the shared pool.
    /// </summary>
    private void InitMessagePool()
    {
        mMessagePool = new XMessagePool();

        var type = typeof(IMessagePool).Name;
        var asm = Assembly.GetExecutingAssembly();
        var typeList = asm.GetTypes();

        for (int i = 0; i < typeList.Length; i++)
        {
            if (typeList[i].GetInterface(type) != null)
            {
                var pool =Activator.CreateInstance(typeList[i]) as IMessagePool;
                pool.Register(mMessagePool);
                GameApp.logger.Debug("//注册模块消息:" + typeList[i].Name);
            }
        }
    }

    /// <summary>
    /// Called from both clients' receive callbacks and from OnGameDisconnect; it only enqueues, and
    /// dispatch waits for OnUpdate.
    /// </summary>
    public void OnRecvMessage(XDatagramMessage message)
    {
        lock (lockObj)
        {
            mMessageQueue.Enqueue(message);
        }
    }

    private void OnGameRecvFailure(string error)
    {
        GameApp.logger.Debug("OnGameRecvFailure:" + error);
    }

    private void OnGameSendMessage(XDatagramMessage message)
    {
        GameApp.logger.Debug("OnGameSendMessage:" + message.GetType().Name);
    }

    private void OnGameSendFailure(string error)
    {
        GameApp.logger.Error("OnGameSendFailure:" + error);
    }

    private void OnGameConnFailure(string error)
    {
        GameApp.logger.Debug("OnConnFailure:" + error);
    }

    private void OnGameConnSuccess()
    {
        // May run on a network thread; the subscriber in Init moves the callback to the main
        // thread.
        isOnConnectGameSuccess.Value = true;
		showDisconnectNotice = true;
    }

    private void OnGameDisconnect(XAsyncTcpClient client)
    {
        GameApp.logger.Debug("OnGameDisconnect!!");
        if (showDisconnectNotice)
        {
			// Builds a notice message and sends it through the normal receive queue, so the
			// handler registered for that message type shows it on the main thread like a server
			// message.
			OnRecvMessage(new G2CsendNoticeMessage(){NoticeInfo=new NoticeInfo(){NoticeId = 6,NoticeType = 2,CustomContent = null,Params = new List<string>()}});
        }
        // Only this client is forgotten: a newer one made since stays.
        System.Threading.Interlocked.CompareExchange(ref mGameClient, null, client);
        // Reset so that a later successful connect emits again.
        isOnConnectGameSuccess.Value = false;
    }

    private void OnRoomRecvFailure(string error)
    {
        GameApp.logger.Error("OnRoomRecvFailure:" + error);
    }

    private void OnRoomSendMessage(XDatagramMessage message)
    {
        GameApp.logger.Debug("OnRoomSendMessage:" + message.GetType().Name);
    }

    private void OnRoomSendFailure(string error)
    {
        GameApp.logger.Error("OnRoomSendFailure:" + error);
    }

    private void OnRoomConnFailure(string error)
    {
        GameApp.logger.Error("OnConnFailure:" + error);
    }

    private void OnRoomConnSuccess()
    {
        isOnConnectRoomSuccess.Value = true;
    }

    private void OnRoomDisconnect(XAsyncTcpClient client)
    {
        GameApp.logger.Warning("OnRoomDisconnect!!");
        // Forgets the room client only if no newer one has replaced it.
        System.Threading.Interlocked.CompareExchange(ref mRoomClient, null, client);
        isOnConnectRoomSuccess.Value = false;
    }
}
