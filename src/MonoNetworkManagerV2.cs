/*
 * Runs one persistent network connection. Awake builds a socket client whose callbacks are
 * registered with CALLBACK_NEW_THREAD, and those callbacks only change fields. Update reads the
 * same fields, with no locks, to send keep-alives and to show or remove the connection and error
 * dialogs. A session has two phases. Connect reaches the default host, OnConnected asks for
 * connection-server info, and SetNetAddrPort stores the answer and sets hasConnInfo; a later
 * Connect and OnConnected then send the login. SendPack gates each packet on this state, packs it
 * and stamps a time-and-CRC check, which OnReceive verifies before dispatch.
 */
using System;
using System.Collections;
using System.Net;
using UnityEngine;
using ZYZ.SystemEx.NetEx.SocketsEx;

namespace QuavaVan
{
  public class MonoNetworkManagerV2 : MonoBehaviour
  {
    private string serverAddress;
    private int serverPort;
    private SocketClient socketClient;
    private MonoNetworkManagerV2.CONNECTION_STATUS connectionStatus;
    /// <summary>
    /// Set once SetNetAddrPort stores a server-supplied address. It picks Connect's target, the CRC
    /// seed variant, and whether OnConnected requests info or logs in.
    /// </summary>
    private bool hasConnInfo;
    private bool isLoggedIn;
    /// <summary>
    /// Set when a logged-in packet goes out and cleared by most replies. While it is set and the
    /// link is connected, Update treats the link as busy and shows the connection dialog.
    /// </summary>
    private bool isSending;
    private EncryptType encryptType;
    private CompressionType compressionType;
    /// <summary>
    /// lastKeepAliveTime, lastStatusCheckTime and connectingStartTime hold
    /// GlobalVars.GetCurrentUnixTimestamp values. A connectingStartTime of 0 means no connection
    /// timer is running.
    /// </summary>
    private int lastKeepAliveTime;
    private int lastStatusCheckTime;
    private string uuid;
    private string spInfo;
    private byte platformType;
    private short clientVersion;
    private string deviceModel;
    /// <summary>
    /// Text shown by the error dialog. An empty value makes Update use its generic message IDs.
    /// </summary>
    private string errorCode;
    private bool autoLogin;
    private int connectingStartTime;
    /// <summary>
    /// The first two values go to the socket client. _keepAliveInterval, _checkStatusInterval and
    /// _connectingStatLimitTime are compared against timestamp deltas in Update.
    /// </summary>
    public int _IdleCheckInterval = 15000;
    public int _IdleTimeOutValue = 40000;
    public int _ReconnectAttempts = 10;
    public int _ReconnectAttemptInterval = 1000;
    public int _checkStatusInterval = 1;
    public int _keepAliveInterval = 30;
    public int _connectingStatLimitTime = 40;

    public void Awake()
    {
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Network Module Start!!!");
      this.serverAddress = ServerGeneralLogic.getServerHost();
      this.serverPort = ServerGeneralLogic.aqrw();
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, string.Format("Default server address :{0},port:{1}", (object) this.serverAddress, (object) this.serverPort));
      this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.UNINITIALIZE;
      this.hasConnInfo = false;
      this.isLoggedIn = false;
      this.isSending = false;
      this.autoLogin = true;
      this.encryptType = EncryptType.ENCRYPT_NONE;
      this.compressionType = CompressionType.COMPRESSION_NONE;
      this.socketClient = (SocketClient) null;
      PacketCallbackManager.aftz().arjo();
      // Keeps this manager across scene loads, so one connection outlives level changes.
      UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object) this);
      NetworkCallbackService ServiceCallback = new NetworkCallbackService();
      ServiceCallback.FOnRecvDelegate = new NetworkCallbackService.OnRecvDelegate(this.OnReceive);
      ServiceCallback.FOnConnectedDelegate = new NetworkCallbackService.OnConnectedDelegate(this.OnConnected);
      ServiceCallback.FOnSendDelegate = new NetworkCallbackService.OnSendDelegate(this.OnSend);
      ServiceCallback.FOnDisconnectDelegate = new NetworkCallbackService.OnDisconnectDelegate(this.OnDisconnect);
      ServiceCallback.FOnExceptionDelegate = new NetworkCallbackService.OnExceptionDelegate(this.OnException);
      // The delegates are set before the service is handed to the client. No connector exists yet;
      // Connect adds it, so no socket is opened here.
      this.socketClient = new SocketClient(CallbackThreadType.CALLBACK_NEW_THREAD, (ISocketService) ServiceCallback, DelimiterType.DELIMITER_FIXED_NUMBER, (byte[]) null, 8192, 131072);
      this.socketClient.IdleCheckInterval = this._IdleCheckInterval;
      this.socketClient.IdleTimeOutValue = this._IdleTimeOutValue;
      this.lastKeepAliveTime = GlobalVars.GetCurrentUnixTimestamp();
      this.lastStatusCheckTime = GlobalVars.GetCurrentUnixTimestamp();
      this.uuid = PlayerGeneralLogicV2.aqpp();
      this.spInfo = string.Empty;
      this.errorCode = string.Empty;
      ProtocolHead.aeqc = PlayerGeneralLogicV2.aqoz();
      this.platformType = (byte) GlobalVars.auy();
      this.clientVersion = GlobalVars.apce();
      this.deviceModel = SystemInfo.deviceModel;
    }

    public void Start()
    {
    }

    /// <summary>
    /// Keep-alive and status checks compare GlobalVars.GetCurrentUnixTimestamp() deltas against intervals in the same
    /// unit, so changing one unit means changing both.
    /// </summary>
    public void Update()
    {
      int tickCount = GlobalVars.GetCurrentUnixTimestamp();
      PacketCallbackManager.aftz().afua();
      // The comparison is strict: with an interval of 30 and the last send at 100, a keep-alive
      // goes at 131 but not at 130. No keep-alive is sent unless IsLogin is true.
      if (this.IsLogin() && tickCount - this.lastKeepAliveTime > this._keepAliveInterval)
      {
        this.lastKeepAliveTime = tickCount;
        this.SendPack((BaseNormalPacket) new KeepLivePacket());
      }
      // Dialog checks run at most once per _checkStatusInterval; all dialog work is skipped in
      // between.
      if (tickCount - this.lastStatusCheckTime <= this._checkStatusInterval)
        return;
      this.lastStatusCheckTime = tickCount;
      // && binds tighter than ||, so this reads as (hasConnInfo and CONNECTING) or (CONNECTED and
      // isSending): a second-phase connect in progress, or a request awaiting its reply.
      if (this.hasConnInfo && this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTING || this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED && this.isSending)
      {
        // The timer starts only when this code creates the connection dialog. Started at 100 with
        // a limit of 40, the session is dropped through Logout at 141 and the dialog is removed.
        if (this.connectingStartTime != 0 && tickCount - this.connectingStartTime > this._connectingStatLimitTime)
        {
          this.Logout();
          this.connectingStartTime = 0;
          if ((UnityEngine.Object) GameObject.FindWithTag("ConnectionDialog") != (UnityEngine.Object) null && GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().IsActive())
            GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().Destroy();
        }
        else if ((UnityEngine.Object) GameObject.FindWithTag("ConnectionDialog") == (UnityEngine.Object) null && !(bool) ((UnityEngine.Object) GameObject.FindWithTag("BasicLevel")))
        {
          // No dialog appears on a level tagged BasicLevel. The timer starts with the dialog, so
          // each spinner appearance gets its own _connectingStatLimitTime window.
          UnityEngine.Object connectionDialog = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/ConnectionDialog"));
          connectionDialog.name = "ConnectionDialog";
          this.connectingStartTime = tickCount;
        }
        // A busy connection replaces any open error dialog.
        if ((UnityEngine.Object) GameObject.FindWithTag("ErrorDialog") != (UnityEngine.Object) null && GameObject.FindWithTag("ErrorDialog").GetComponent<MonoErrorDialog>().IsActive())
          GameObject.FindWithTag("ErrorDialog").GetComponent<MonoErrorDialog>().Destroy();
      }
      else if (this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED && !this.isSending)
      {
        // The link is connected and idle, so the timer and both dialogs are cleared.
        this.connectingStartTime = 0;
        if ((UnityEngine.Object) GameObject.FindWithTag("ConnectionDialog") != (UnityEngine.Object) null && GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().IsActive())
          GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().Destroy();
        if ((UnityEngine.Object) GameObject.FindWithTag("ErrorDialog") == (UnityEngine.Object) null || !GameObject.FindWithTag("ErrorDialog").GetComponent<MonoErrorDialog>().IsActive())
          return;
        GameObject.FindWithTag("ErrorDialog").GetComponent<MonoErrorDialog>().Destroy();
      }
      else
      {
        // This branch needs ERROR, or UNINITIALIZE with isLoggedIn still true, which OnDisconnect
        // leaves after a logged-in session drops.
        if (this.connectionStatus != MonoNetworkManagerV2.CONNECTION_STATUS.ERROR && (!this.isLoggedIn || this.connectionStatus != MonoNetworkManagerV2.CONNECTION_STATUS.UNINITIALIZE))
          return;
        if ((UnityEngine.Object) GameObject.FindWithTag("ConnectionDialog") != (UnityEngine.Object) null && GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().IsActive())
          GameObject.FindWithTag("ConnectionDialog").GetComponent<MonoConnectionDialog>().Destroy();
        // At most one error dialog exists, and none is created on a BasicLevel scene.
        if ((UnityEngine.Object) GameObject.FindWithTag("ErrorDialog") != (UnityEngine.Object) null || (bool) ((UnityEngine.Object) GameObject.FindWithTag("BasicLevel")))
          return;
        GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/ErrorDialog")) as GameObject;
        gameObject.name = "ErrorDialog";
        // The dialog's retry action is Connect, which accepts the ERROR and UNINITIALIZE states
        // this branch handles.
        gameObject.GetComponent<MonoErrorDialog>().Init(this.errorCode, new System.Action(this.Connect));
        // An empty code comes from SendPack's not-connected path or from a drop after login. It
        // gets fixed message IDs, unless the scene is IndexMenu or a GeneralSingleButtonDialog is
        // open; then the dialog stays without them.
        if (this.errorCode.Length == 0)
        {
          if (UnityEngine.Application.loadedLevelName == "IndexMenu" || (UnityEngine.Object) GameObject.FindWithTag("GeneralSingleButtonDialog") != (UnityEngine.Object) null)
            return;
          gameObject.GetComponent<MonoErrorDialog>().SetTitleID(10261);
          gameObject.GetComponent<MonoErrorDialog>().SetDespID(0);
          gameObject.GetComponent<MonoErrorDialog>().SetErrorCodeText(10260);
        }
        // Cleared so a later failure without its own code falls back to the generic text.
        this.errorCode = string.Empty;
      }
    }

    public void Destory()
    {
      // Does nothing before Awake has run. Errors from Stop or Dispose are logged, not thrown.
      if (this.socketClient == null)
        return;
      try
      {
        this.socketClient.Stop();
        this.socketClient.Dispose();
      }
      catch (System.Exception ex)
      {
        SuperDebug.LogError(SuperDebug.SECTION.NETWORK, ex.Message + "\n" + ex.StackTrace);
      }
    }

    public void Connect()
    {
      try
      {
        if (this.socketClient == null)
        {
          SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Begin Connect while SocketClient not init!");
        }
        else
        {
          // Refuses while CONNECTING or CONNECTED, so repeated retry clicks add no second
          // connector.
          if (this.connectionStatus != MonoNetworkManagerV2.CONNECTION_STATUS.UNINITIALIZE && this.connectionStatus != MonoNetworkManagerV2.CONNECTION_STATUS.ERROR)
          {
            SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Begin Connect while now state is connecting or connected!");
            return;
          }
          // Set before DNS lookup and connector setup, so a re-entrant call is rejected. Any
          // exception below moves the state to ERROR.
          this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTING;
          // Until the server names the connection server, the setting GlobalVars.SERVER_HOST ("host"
          // or "host:port") says where to connect.
          string[] host = ((this.hasConnInfo ? this.serverAddress : GlobalVars.SERVER_HOST) + ":" + this.serverPort).Split(':');
          // With hasConnInfo, host hostA and port 9000, the split gives [hostA, 9000]. With a
          // SERVER_HOST of hostB:7000 it gives [hostB, 7000, serverPort], and only index 1 is used
          // as the port. Only the first resolved address is tried.
          IPAddress ipAddress1 = Dns.GetHostAddresses(host[0])[0];
          IPEndPoint localEndPoint = new IPEndPoint(ipAddress1, int.Parse(host[1]));
          // This name must match the one SendPack passes to SendTo.
          SocketConnector connector = this.socketClient.AddConnector("Connector Main", localEndPoint);
          connector.CompressionType = this.compressionType;
          connector.EncryptType = this.encryptType;
          connector.ReconnectAttempts = this._ReconnectAttempts;
          connector.ReconnectAttemptInterval = this._ReconnectAttemptInterval;
          this.socketClient.Start();
          SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Begin Connect! ip= " + (object) ipAddress1 + ", port=" + (object) this.serverPort);
        }
      }
      catch (System.Exception ex)
      {
        // DNS, parse and start failures end here, and Update then shows an error dialog with this
        // text.
        this.errorCode = "CONNECT FAILED";
        this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.ERROR;
        SuperDebug.LogError(SuperDebug.SECTION.NETWORK, ex.Message + "\n" + ex.StackTrace);
      }
    }

    private void StopClient()
    {
      this.socketClient.Stop();
    }

    public bool IsConnected()
    {
      // A socket-level connection alone is not enough; hasConnInfo is also required. So during the
      // info-only phase, IsConnected and IsLogin stay false and Update sends no keep-alive.
      if (this.socketClient != null && this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED)
        return this.hasConnInfo;
      return false;
    }

    public bool IsSending()
    {
      if (this.socketClient != null && this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED)
        return this.isSending;
      return false;
    }

    public bool IsLogin()
    {
      if (this.IsConnected())
        return this.isLoggedIn;
      return false;
    }

    public void OnReceive(byte[] data)
    {
      // Runs on the socket client's callback thread, so the thread is attached to JNI around the
      // work.
      AndroidJNI.AttachCurrentThread();
      BaseNormalPacket baseNormalPacket = NetworkOperation.Unpack(data);
      if (baseNormalPacket == null)
        return;
      // Type 1 marks login, type 6 leaves isSending as it is, and every other type ends the busy
      // state. This happens before the check below, so packets that the check drops still change
      // these flags.
      switch (baseNormalPacket.adhh)
      {
        case 1:
          this.isLoggedIn = true;
          break;
        case 6:
          break;
        default:
          this.isSending = false;
          break;
      }
      try
      {
        ulong receivedCheck = Convert.ToUInt64(baseNormalPacket.aeqb);
        // Zeroes the check field in data before the CRC is recomputed. This mirrors SendPack,
        // which computes its CRC before writing the check.
        ProtocolHead.aeqn(data, 0L);
        // Before conn info the CRC starts from uint.MaxValue, and afterwards the other overload is
        // used. Sender and receiver pick the variant from hasConnInfo, and aept bytes are covered.
        ulong computedCheck = !this.hasConnInfo ? Convert.ToUInt64(CRC32.Compute(uint.MaxValue, data, baseNormalPacket.aept)) : Convert.ToUInt64(CRC32.Compute(data, baseNormalPacket.aept));
        // A packet whose check differs is dropped without logging.
        if (receivedCheck == computedCheck)
          PacketCallbackManager.aftz().aftz(baseNormalPacket);
      }
      catch (System.Exception ex)
      {
        SuperDebug.LogError(SuperDebug.SECTION.NETWORK, ex.Message + "\n" + ex.StackTrace);
      }
      AndroidJNI.DetachCurrentThread();
    }

    public bool SetNetAddrPort(string addr, int port)
    {
      // Port 0 counts as a failed info reply and puts the manager in ERROR with its own code.
      // Otherwise, the stored address becomes the target of the next Connect.
      if (port == 0)
      {
        this.errorCode = "GETCONNINFO FAILED";
        this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.ERROR;
        return false;
      }
      this.serverAddress = addr;
      this.serverPort = port;
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, string.Format("Set server address :{0},port:{1}", (object) this.serverAddress, (object) port));
      this.hasConnInfo = true;
      return true;
    }

    public void OnConnected()
    {
      AndroidJNI.AttachCurrentThread();
      this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED;
      // The first phase asks for connection-server info and sends the uuid only when autoLogin is
      // on. The second phase logs in only when autoLogin is set; otherwise the link stays
      // connected and idle.
      if (!this.hasConnInfo)
      {
        this.spInfo = SPGeneralLogic.aqrg();
        BaseNormalPacket apack = !this.autoLogin ? (BaseNormalPacket) new GetConnSvrInfoWritePacket(string.Empty, this.spInfo) : (BaseNormalPacket) new GetConnSvrInfoWritePacket(this.uuid, this.spInfo);
        this.SendPack(apack);
      }
      else if (this.autoLogin)
      {
        this.SendPack((BaseNormalPacket) new PlayerLoginPacket(this.uuid, this.platformType, this.clientVersion, this.deviceModel, AccountGeneralLogic.apve(), GlobalVars.GetMACAddress()));
        SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Begin Login uuid=" + this.uuid);
      }
      AndroidJNI.DetachCurrentThread();
    }

    public void OnSend()
    {
    }

    public void OnDisconnect()
    {
      RequestStatusManager.ResetAllRequest();
      // After a logged-in session drops, the default server is restored and hasConnInfo is
      // cleared. isLoggedIn stays true because the next check then fails, and with UNINITIALIZE
      // this makes Update show the error dialog.
      if (this.isLoggedIn)
      {
        this.serverAddress = ServerGeneralLogic.getServerHost();
        this.serverPort = ServerGeneralLogic.aqrw();
        this.hasConnInfo = false;
        this.isSending = false;
      }
      // Only a drop before login reaches this with hasConnInfo set.
      if (this.hasConnInfo)
        this.isLoggedIn = false;
      this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.UNINITIALIZE;
    }

    public void OnException(string type)
    {
      RequestStatusManager.ResetAllRequest();
      this.serverAddress = ServerGeneralLogic.getServerHost();
      this.serverPort = ServerGeneralLogic.aqrw();
      this.hasConnInfo = false;
      this.isLoggedIn = false;
      this.isSending = false;
      this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.ERROR;
      // Unlike OnDisconnect, this resets every flag. The code keeps the text after the last dot,
      // so System.Net.Sockets.SocketException becomes SocketException; a name without a dot is
      // kept whole.
      this.errorCode = type.LastIndexOf(".") == -1 ? type : type.Substring(type.LastIndexOf(".") + 1);
    }

    /// <summary>
    /// Returns true as soon as the coroutine starts. The delayed SendPack's own result is
    /// discarded, and the send never happens if this component is destroyed first.
    /// </summary>
    public bool SendPack(float delayTime, BaseNormalPacket aoPack)
    {
      this.StartCoroutine(this.SendPackDelayed(delayTime, aoPack));
      return true;
    }

    private IEnumerator SendPackDelayed(float delayTime, BaseNormalPacket aoPack)
    {
      yield return (object) new WaitForSeconds(delayTime);
      this.SendPack(aoPack);
    }

    public bool SendPack(BaseNormalPacket aoPack)
    {
      // Null packets and the CONNECTING state are refused silently, without setting ERROR.
      if (aoPack == null || this.connectionStatus == MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTING)
        return false;
      // Sending while not connected sets ERROR with an empty code, which Update shows as the
      // generic error dialog.
      if (this.socketClient == null || this.connectionStatus != MonoNetworkManagerV2.CONNECTION_STATUS.CONNECTED)
      {
        this.errorCode = string.Empty;
        this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.ERROR;
        SuperDebug.Log(SuperDebug.SECTION.NETWORK, "请检查网络连接，稍后再试~");
        return false;
      }
      // Types 6 and 1 skip these gates. Other types need hasConnInfo unless they are type 5, and
      // are refused silently without it. They then need login unless they are type 3, and fail
      // with LOGIN FAILED without it.
      if (aoPack.adhh != (byte) 6 && aoPack.adhh != (byte) 1)
      {
        if (!this.hasConnInfo && aoPack.adhh != (byte) 5)
          return false;
        if (!this.isLoggedIn && !this.isLoggedIn && aoPack.adhh != (byte) 3)
        {
          this.errorCode = "LOGIN FAILED";
          this.connectionStatus = MonoNetworkManagerV2.CONNECTION_STATUS.ERROR;
          SuperDebug.Log(SuperDebug.SECTION.NETWORK, "登录失败，请检查网络连接，稍后再试~ ERROR CODE:" + this.errorCode);
          return false;
        }
      }
      // The buffer is one byte larger than the 32767 limit passed to Pack.
      byte[] data = new byte[32768];
      int length = new GeneralPackage(aoPack).Pack(data, 32767);
      // Pack returns -1 on failure, so a non-positive length means nothing is sent.
      if (length <= 0)
      {
        SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Error Pack PackType: " + (object) aoPack.adhh);
        return false;
      }
      // Ticks are 100 ns units, so dividing by 10000 gives milliseconds and dividing by 1000 again
      // gives seconds. Only the low 32 bits of timeInSec survive the shift: timeInSec 0x10 with
      // crc 0xABCD gives check 0x100000ABCD.
      ulong timeMs = (ulong) DateTime.Now.Ticks / 10000UL;
      ulong timeInSec = timeMs / 1000UL;
      // Uses the same seed choice as OnReceive, keyed on hasConnInfo.
      ulong crc = !this.hasConnInfo ? Convert.ToUInt64(CRC32.Compute(uint.MaxValue, data, length)) : Convert.ToUInt64(CRC32.Compute(data, length));
      ulong check = timeInSec << 32 | crc;
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, "time=" + string.Format("{0:x}", (object) timeMs));
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, "timeInSec=" + string.Format("{0:x}", (object) timeInSec));
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, "CRC32 Check=" + string.Format("{0:x}", (object) check));
      ProtocolHead.aeqn(data, (long) check);
      // isSending is set only after login and never for type 5, so packets sent before login never
      // bring up the connection dialog.
      if (aoPack.adhh != (byte) 5 && this.isLoggedIn)
        this.isSending = true;
      this.socketClient.SendTo(data, length, "Connector Main");
      SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Send Pack ENU_PACKET_TYPE=" + (object) aoPack.adhh);
      return true;
    }

    public void SetAutoLoginFlag(bool flag)
    {
      this.autoLogin = flag;
    }

    public void SetUUIDOnly(string uuid)
    {
      this.uuid = uuid;
    }

    /// <summary>
    /// Unlike SetUUIDOnly, this clears session state and re-enables autoLogin, so the next
    /// connection starts from the info phase. It does not stop the socket client.
    /// </summary>
    public void SetUUID(string uuid)
    {
      this.uuid = uuid;
      this.serverAddress = ServerGeneralLogic.getServerHost();
      this.serverPort = ServerGeneralLogic.aqrw();
      this.hasConnInfo = false;
      this.isLoggedIn = false;
      this.isSending = false;
      this.autoLogin = true;
    }

    /// <summary>
    /// Resets to the default server and stops the client. connectionStatus is left unchanged here.
    /// </summary>
    public void Logout()
    {
      this.serverAddress = ServerGeneralLogic.getServerHost();
      this.serverPort = ServerGeneralLogic.aqrw();
      this.hasConnInfo = false;
      this.isLoggedIn = false;
      this.isSending = false;
      this.autoLogin = true;
      this.StopClient();
    }

    /// <summary>
    /// With clearFlag false, only the client stops; the address, flags and autoLogin are kept.
    /// </summary>
    public void Logout(bool clearFlag)
    {
      if (clearFlag)
      {
        this.serverAddress = ServerGeneralLogic.getServerHost();
        this.serverPort = ServerGeneralLogic.aqrw();
        this.hasConnInfo = false;
        this.isLoggedIn = false;
        this.isSending = false;
        this.autoLogin = true;
      }
      this.StopClient();
    }

    /// <summary>
    /// Looks up the manager by the NetworkManagerV2 tag. Each call that finds none instantiates a
    /// new manager from the prefab.
    /// </summary>
    public static MonoNetworkManagerV2 GetInstance()
    {
      GameObject gameObject = GameObject.FindWithTag("NetworkManagerV2");
      if ((bool) ((UnityEngine.Object) gameObject))
      {
        return gameObject.GetComponent<MonoNetworkManagerV2>();
      }
      GameObject component = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Network/NetworkManagerV2")) as GameObject;
      component.name = "NetworkManagerV2";
      return component.GetComponent<MonoNetworkManagerV2>();
    }

    /// <summary>
    /// Connect accepts only UNINITIALIZE and ERROR; callbacks and SendPack move the manager between
    /// these states.
    /// </summary>
    public enum CONNECTION_STATUS
    {
      UNINITIALIZE = 0,
      CONNECTING = 1,
      CONNECTED = 2,
      ERROR = 3,
    }
  }
}
