using UnityEngine;
using PureMVC.Patterns;
using com.game.module.battle.nonbattle;
using game.controller;
using game.controller.net;
using game.facade;
using game.facade.app;
using game.facade.data;
using game.facade.net;
using game.facade.pop;

/// <summary>
/// The start class, on the first scene's one object. Awake builds the scene the start path
/// expects: the singletons whose Awake sets their statics, and the UI tree (UIRoot, from its
/// description in Resources, its art missing). Start runs the start: the built-in texts, the
/// version check, then the tables, the facades, the network, the popup layer and the login screen.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        gameObject.AddComponent<PlatformSelector>();
        gameObject.AddComponent<ResourceLoader>();
        gameObject.AddComponent<VersionControler>();
        gameObject.AddComponent<PublicBGCtroler>();
        gameObject.AddComponent<DelayManager>();
        gameObject.AddComponent<AssetBundleManager>();
        gameObject.AddComponent<ScreenlockControler>();
        GameObject ui = (GameObject)Instantiate(Resources.Load("UIRoot"));
        ui.name = "UI Root (2D)";
    }

    void Start()
    {
        InsideFountController.GetSelf().init(ConfigLoader.GetLoadInsideTxtChar("InsideFountInfo", '\n'));
        // The resource host (where version.txt is read) is the config host of IpConfig.
        IPConfig ip = IPConfig.getSelf();
        ip.init(ConfigLoader.GetLoadTxt("config/IpConfig"));
        ResourceLoader.instance.ResourceURL = "http://" + ip.loadconfgIp + ":" + ip.port + ip.loadConfigPath;
        VersionControler.Instance.checkTheBigVersion(OnVersionChecked);
    }

    void OnVersionChecked()
    {
        ConfigLoader.load();
        NetFacade.GetInstance();
        DataFacade.GetInstance();
        POPFacade.GetInstance();
        NetInitCommand.VersionID = VersionControler.Instance.currentLevel;
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.INIT_NET_C,
            new string[] { (Resources.Load("server") as TextAsset).text, (Resources.Load("action") as TextAsset).text });
        NetFacade.GetInstance().RegisterCommand("SERVERLIST", new ServerListController());
        NetFacade.GetInstance().RegisterCommand(ApplicationCMD.GET_GUAN_QIA_DATA_BACK, new GetGuanQiaBackCommand());
        NetFacade.GetInstance().RegisterCommand(ApplicationCMD.START_BATTLE, new StartBattleBackCommand());
        Facade.GetInstance(GameFacade.APPLICATION_FACADE).RegisterCommand(ApplicationCMD.CHANGE_TO_SELECT_ROLE, new CreatCommand());
        POPFacade.GetInstance().SendNotification(POPFacadeCMD.POP_INIT);
        // Hidden before InitPanel takes the snapshot that a return to the login screen restores.
        LoadingControler.getSelf().showSelf(false);
        GUIManage.Instance.InitPanel();
        GUIManage.Instance.ShowLayer(1);
    }
}
