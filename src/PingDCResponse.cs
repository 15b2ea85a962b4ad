/*
 * Detects a lost game-server connection by counting pings that get no reply, then drives
 * reconnection with a one-second timer. run is called for each ping and raises pingNum, and
 * onSuccess lowers it for each reply. Once three pings are outstanding, showTishi starts the retry
 * timer. Each timer tick then either asks to connect again, waits, or stops, after success or
 * after more than 240 attempts. The one shared instance comes from getSelf, and the flags it reads
 * and writes live in the Login, Sysstatus and CodeKitService singletons, which the join responses
 * also change.
 */
using com.game.net;
using com.game.net.game.controller.gamerun;
using game.facade;
using game.facade.net;
using game.log;
using game.model.net;
using game.model.proxy;
using game.model.proxy.app;
using game.model.proxy.roles;
using game.model.proxy.status;
using game.model.service.codeKit;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Timers;

public class PingDCResponse : BaseResponse
{
    public PingDCResponse()
    {
        Log.log(new object[] { "PingDCResponse---->>>init" });
    }

    /// <summary>
    /// When false, run stops counting pings, so no disconnect can be detected; reset and the
    /// join-back response set it to true again.
    /// </summary>
    public static bool ListenFlag = true;
    private static PingDCResponse ping;

    /// <summary>
    /// Count of pings with no reply: run raises it, onSuccess lowers it, and detection and reset
    /// return it to zero.
    /// </summary>
    private int pingNum;
    public int newConnectNum;
    private bool HadBegan;
    private Timer dt;
    private bool _isDinghao;
    private bool _isJoinGameBackDCFault;

    public static PingDCResponse getSelf()
    {
        if (ping == null)
        {
            ping = new PingDCResponse();
        }
        return ping;
    }

    public GameConnectServer getConnect()
    {
        return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
    }

    /**显示断线提示*/
    public void showTishi()
    {
        pingNum = 0;
        Login.getInstance().ishuanCamp = false;
        Login.getInstance().ishuanLine = false;
        INotifier _nfc = Facade.GetInstance(GameFacade.POP_FACADE);
        _nfc.SendNotification("TEST_MSG", "断线提示");
        // A retry is only tried when the connection flag equals CONNECT_GAME_SERVER (3). With any
        // other value, including the default 2, connections 1 and 2 are closed and no timer
        // starts.
        if (Sysstatus.getInstance().CONNECTOFLAG != Sysstatus.CONNECT_GAME_SERVER)
        {
            Sysstatus.getInstance().isBackLogin = true;
            getConnect().close(1u);
            getConnect().close(2u);
            Log.log(new object[] { "断线重连异常 " + Sysstatus.getInstance().CONNECTOFLAG });
            return;
        }
        LanguageData re = new LanguageData();
        re.contLast = "与服务器断开连接！";
        Log.log(new object[] { "++++++++++++++++++++++++++++++++++++开始断线重新连接1111" });
        // isNewConnect true together with NewConnectionSucess false is the state the timer tick
        // reads as a reconnect still in progress.
        Sysstatus.getInstance().isBackLogin = true;
        Login.getInstance().isNewConnect = true;
        CodeKitService.NewConnectionSucess = false;
        INotifier _nfc1 = Facade.GetInstance(GameFacade.POP_FACADE);
        _nfc1.SendNotification(" SHOW_LOADING_CONNECT_AGAIN ");
        //start new connect
        if (dt == null)
        {
            // This block runs only when no timer exists, so repeated disconnect prompts do not
            // start a second retry loop.
            newConnectNum = 0;
            dt = new Timer(1000d);
            dt.Elapsed += new ElapsedEventHandler(sendTheDuanXIanChongLian);
            dt.AutoReset = true;
            dt.Start();
        }
        Log.log(new object[] { "断线重连-->> " + dt });
    }

    private void DuanXianChongLian()
    {
        Log.log(new object[] { "DuanXianChongLian" });
        ConnectServerAgainCommand.Debug();
        if ((!Login.getInstance().isNewConnect) && (CodeKitService.NewConnectionSucess))
        {
            Log.log(new object[] { "我已经连接成功了，不用在连接了 PINGDCresponse" });
            Log.log(new object[] { "到连接成功 一共连接了的次数 " + newConnectNum });
            INotifier _pop1 = Facade.GetInstance(GameFacade.POP_FACADE);
            _pop1.SendNotification("HIDE_LOADING_CONNET_AGAIN");
            reset();
            return;
        }
        else if (!CodeKitService.NewConnectionSucess)
        {
            Log.log(new object[] { "当前重现连接的次数〉〉〉〉〉〉" + newConnectNum });
            newConnectNum++;
            INotifier _notifier = Facade.GetInstance(GameFacade.NET_FACADE);
            _notifier.SendNotification(NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, null);
        }
        else
        {
            Log.log(new object[] { "差屁股代码！已经收到服务器回信，虽然还没登陆成功，但已经不用断线重联！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！" });
        }
    }

    private void dxchlCallback(IAsyncResult result)
    {
    }

    /// <summary>
    /// Runs on each one-second tick of dt; System.Timers.Timer raises Elapsed on a thread-pool
    /// thread, not on the thread that started it.
    /// </summary>
    private void sendTheDuanXIanChongLian(object source, ElapsedEventArgs e)
    {
        Log.log(new object[] { "当前重现连接的次数〉〉〉〉〉〉" + newConnectNum });
        // After 240 counted attempts, the next tick gives up, about four minutes after the timer
        // started: the timer is stopped, the reconnect flags are cleared and CONNECTION_OUTERTIME
        // is sent.
        if (newConnectNum > 240)
        {
            this.reset();
            newConnectNum = 0;
            if (dt != null)
            {
                dt.Stop();
                dt.Dispose();
                dt = null;
            }
            Login.getInstance().isNewConnect = false;
            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
            CodeKitService.NewConnectionSucess = true;
            INotifier _noti = Facade.GetInstance(GameFacade.POP_FACADE);
            _noti.SendNotification("CONNECTION_OUTERTIME", null);
            return;
        }
        ConnectServerAgainCommand.Debug();
        // The connection is up and no longer marked as reconnecting, which the join-back response
        // clears once joining finishes. The loading panel is hidden and reset stops the timer.
        if ((!Login.getInstance().isNewConnect) && (CodeKitService.NewConnectionSucess))
        {
            Log.RuntimeLog(new object[] { "我已经连接成功了，不用在连接了 PINGDCresponse" });
            Log.RuntimeLog(new object[] { "到连接成功 一共连接了的次数 " + newConnectNum });
            INotifier _pop1 = Facade.GetInstance(GameFacade.POP_FACADE);
            _pop1.SendNotification("HIDE_LOADING_CONNET_AGAIN");
            reset();
            return;
        }
        else if (!CodeKitService.NewConnectionSucess)
        {
            // Not yet connected: one more attempt is counted and the net facade is asked to
            // connect again; this repeats every tick until another branch applies.
            Log.log(new object[] { "当前重现连接的次数〉〉〉〉〉〉" + newConnectNum });
            newConnectNum++;
            INotifier _notifier1 = Facade.GetInstance(GameFacade.NET_FACADE);
            _notifier1.SendNotification(NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, null);
        }
        else
        {
            // Connected but still marked as reconnecting: the tick only logs and waits for a later
            // tick.
            Log.log(new object[] { "差屁股代码！已经收到服务器回信，虽然还没登陆成功，但已经不用断线重联！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！" });
        }
    }

    public void dinghao()
    {
        _isDinghao = true;
    }

    public void backFault()
    {
        _isJoinGameBackDCFault = true;
    }

    public void run(GameClientConnect gameClientConnect)
    {
        // Locks on the shared instance so that concurrent run calls change pingNum one at a time.
        lock (getSelf())
        {
            //如果监听为全开的状态下
            if (ListenFlag)
            {
                pingNum++;
            }
            // Example: three run calls with no onSuccess in between take pingNum from 0 to 3,
            // which passes this test. Pinging stops and, unless a reconnect is already under way,
            // showTishi starts one.
            if (pingNum > 2)
            {
                gameClientConnect.StopPing();
                pingNum = 0;
                //此时需要开始重连
                if (!Login.getInstance().isNewConnect)
                {
                    showTishi();
                }
            }
        }
    }

    /// <summary>
    /// Returns detection and retry state to idle: listening is on, both counters are zero, and the
    /// timer is stopped and released.
    /// </summary>
    public void reset()
    {
        ListenFlag = true;
        //监听玩家是否断线的核心代码reset为0
        pingNum = 0;
        Log.RuntimeLog(new object[] { "PingDCResponse reset" });
        //断线重连的次数
        newConnectNum = 0;
        if (dt != null)
        {
            dt.Stop();
            dt.Close();
            dt = null;
        }
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log(new object[] { "退出游戏 error:" });
    }

    public override void onSuccess(IByteBuffer data)
    {
        // Each ping reply cancels one count that run added.
        pingNum--;
    }

    public virtual void update()
    {
    }

    public delegate void dxchl();
}
