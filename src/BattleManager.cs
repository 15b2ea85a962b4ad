/*
 * Plays back a battle whose actions and outcome arrive up front, in a 2D UI scene. initData
 * (server data) or viRtualBattleInit (config-driven turns) places roles on a nine-slot grid per
 * side, builds the combat HUD, queues one BaseCommand per action and starts an opening fade.
 * Commands run one at a time, and each receives doBattleNext as its completion delegate, which
 * runs the next command, advances the turn or ends the battle. A server battle where both sides
 * still have living roles ends in a juezhan phase that Update drains frame by frame.
 * delayDoBattleOver then shows a result screen by battle type, and onExitBattle, onReplay or
 * doOver release the shared maps, lists and UI references.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using game.facade;






public class BattleManager : MonoBehaviour
{
	/// <summary>
	/// viRtualBattleInit and initData set this, not creation, so getSelf returns null until one of
	/// them has run. SpawnRole and preload reach back through getSelf, so the assignment has to
	/// come before any role is spawned.
	/// </summary>
	private static BattleManager instance;
	
	public static BattleManager getSelf ()
	{
		return instance;
	}

	/// <summary>
	/// Holds every spawned BattleRole from both sides, in spawn order. The opening fades,
	/// living-role counts, the juezhan setup, the shakes and the pet effects all iterate it.
	/// onReplay and doOver clear it, and doOver also sets it to null.
	/// </summary>
	private ArrayList roleList;
	/// <summary>
	/// Keyed by grid slot: "row_col" for left roles and "1_row_col" for right roles. getBattleRole
	/// reaches it through idPositionMap. A later role spawned into an occupied slot replaces the
	/// earlier entry here, while both stay in roleList.
	/// </summary>
	private Dictionary<string, BattleRole> roleDic;
	/// <summary>
	/// Maps a grid key to an area number. For example, "1_2" gives A4, which is 4. It turns a
	/// server role's groupX and groupY into an area.
	/// </summary>
	private Dictionary<string, int> positionMap;
	/// <summary>
	/// Maps an area number back to its grid key; for example, area 5 gives "1_1". GetAreaPos, jiFei
	/// and the juezhan layout read it. Area 3 maps to "2_0", which has no coordinate in either
	/// battle grid dictionary.
	/// </summary>
	private Dictionary<int, string> positionMapInverse;
	/// <summary>
	/// Maps an action id to a roleDic key. Left ids are row*10+col (0..22) and right ids add 100;
	/// for example, 112 gives "1_1_2".
	/// </summary>
	private Dictionary<int, string> idPositionMap;
	/// <summary>
	/// Maps an action id to the base grid coordinate of its slot. Ids 20 and 120 have no entry, so
	/// getThePosition returns Vector3.zero for them.
	/// </summary>
	private Dictionary<int, Vector3> idToPosition;

	/// <summary>
	/// Area numbers 1 to 9, used as dictionary keys. setthePosition reads their current values each
	/// time it builds the maps, while getTheArea and convertTheWeizhi hard-code the same 1..9
	/// numbering.
	/// </summary>
	public static int A1 = 1;
	public static int A2 = 2;
	public static int A3 = 3;
	public static int A4 = 4;
	public static int A5 = 5;
	public static int A6 = 6;
	public static int A7 = 7;
	public static int A8 = 8;
	public static int A9 = 9;

	/// <summary>
	/// setthePosition fills TiaoYueAnchor and baseOffset from the grid. With the default base,
	/// TiaoYueAnchor is (0, 99) and baseOffset is (103, 72), which are the column and row steps of
	/// the left grid. This class does not write startskillPoint.
	/// </summary>
	public static Vector2 startskillPoint = Vector2.zero;
	public static Vector2 TiaoYueAnchor = Vector2.zero;
	public static Vector2 baseOffset = Vector2.zero;

	private Dictionary<string, Vector3> positionMapInitLeft;
	private Dictionary<string, Vector3> positionMapInitRight;
	/// <summary>
	/// Model names substituted for server roles when the resource loader's check-model flag is on.
	/// createRole picks pool[id % 7], so id 10 gives index 3, "guai4", and id 14 gives index 0,
	/// "guai1".
	/// </summary>
	private static string[] pool = new string[]
	{
		"guai1",
		"guai2",
		"guai3",
		"guai4",
		"guai5",
		"guai6",
		"guai9"
	};

	private EffectManager effectManager;
	private GameObject battleUI;
	public int curStarLv = 0;


	/// <summary>
	/// onReplay sets this to true; nothing in this class resets or reads it.
	/// </summary>
	public static bool RelayFlag = false;
	
	public BattleManager ()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// Receives press messages through the screen-sized BoxCollider that initData adds or
	/// re-enables. Each release flips skipVisible, shows or hides the skip button to match, and
	/// refreshes its enabled look. Before a skip button exists, presses do nothing.
	/// </summary>
	void OnPress (bool isDown)
	{
		if (!isDown)
		{
			if (skilBtn != null)
			{
				skipVisible = !skipVisible;
				skilBtn.SetActive (skipVisible);
				doCheckSkip ();
			}
		}
	}

	private bool skipVisible = false;

	/// <summary>
	/// 是否可以跳过动画
	/// </summary>
	private bool canSkipStart = false;
	/// <summary>
	/// 是否可以跳过第一帧
	/// </summary>
	private bool canSkipFirst = false;

	/// <summary>
	/// Chooses between the colored and gray sprites, and enables or disables the button, from
	/// canSkipStart alone. canSkipFirst takes effect only when updateUITurn copies it into
	/// canSkipStart after the first turn. Without a skip button this is a no-op.
	/// </summary>
	private void doCheckSkip ()
	{
		if (skilBtn == null)
		{
			return;
		}
		
		if (canSkipStart)
		{
			skipHui.SetActive (false);
			skipCai.SetActive (true);
			skipBtnn.isEnabled = true;
		}
		else
		{
			skipHui.SetActive (true);
			skipCai.SetActive (false);
			skipBtnn.isEnabled = false;
		}
	}

	/// <summary>
	/// Starts as the combat HUD's ButtonSkip. showJueZhan rebinds it, together with skipBtnn,
	/// skipHui and skipCai, to the juezhan UI's button, so later doCheckSkip calls update that one.
	/// </summary>
	private GameObject skilBtn;
	private StartBattleInfo _sbi;
	private Dictionary<string,Vector3> leftJueZhanPosition;
	private Dictionary<string,Vector3> rightJueZhanPosition;

	/// <summary>
	/// Screen-sized collider that lets OnPress receive taps during a server battle. doOver disables
	/// it, and the next initData re-enables it instead of adding a second one.
	/// </summary>
	private BoxCollider bc;

	/// <summary>
	/// Set by viRtualBattleInit and cleared by doOver or the COMMON branch of onExitBattle.
	/// doBattleNext and onTurnPlayOver branch on it.
	/// </summary>
	private bool virtrualBattleFlag;
	private com.game.common.config.configData.virtrualBattalConfig currentVirtualBattalConfigData;
	public bool isVirtualBattle
	{
		get 
		{
			return virtrualBattleFlag;
		}
	}


	private UIButton skipBtnn;
	private GameObject skipHui;
	private GameObject skipCai;
	private GameObject juezhanUI;
	public GameObject root;
	/// <summary>
	/// Starts a battle scripted by configuration. bigID picks the background, and smallGuanQia
	/// picks the music and the turn data. Only turn 0's roles are spawned and parsed here;
	/// doBattleNext spawns and parses each later turn when the queue empties. Turn 0 must list at
	/// least one left and one right role, since the header reads entry 0 of each list.
	/// </summary>
	public void viRtualBattleInit (int bigID,int smallGuanQia, StartBattleInfo sb)
	{
		_sbi = sb;

		isWin = sb.isWin;

        GuanQiaUIControl.IsWin = sb.isWin;
        vbSmallGuanQia = smallGuanQia;
        vbBigGuanQia = bigID;
        virtrualBattleFlag = true;
        // Assigned before any role is spawned, because SpawnRole parents its entrance effect to
        // getSelf().root.
        instance = this;
        canSkipFirst = false;
        canSkipStart = false;
        // The grid dictionaries must exist before createBattleRole, which looks up slot
        // coordinates and keys through them.
        setthePosition();
        effectManager = EffectManager.getSelf();
        // Fresh role containers for this battle; onReplay clears the old ones before calling back
        // in here.
        roleDic = new Dictionary<string, BattleRole>();
        roleList = new ArrayList();

        // Found by scene path. createRole parents every role to this object, and delayDoBattleOver
        // later destroys all its children, so everything built for the battle lives under it.
        string rootPath = "UI Root (2D)/Camera/Anchor/UI/battleUI";
        root = GameObject.Find(rootPath);

        PublicBGCtroler.instance.ShowTextureBG("Icons/scene/" + DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigID).fuBenIcon, false);
        XiaoGuanQiaData xgqd = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(smallGuanQia);
        MusicManger.getSelf().playMusic("scene/" + xgqd.yinXiao, false);

        com.game.common.config.configData.virtrualBattalConfig vbf = com.game.common.config.configData.virtrualBattalConfigData.getSelf().getThedata(smallGuanQia);

        currentVirtualBattalConfigData = vbf;
        // Roles must be in roleDic before parseBattleCommand(0), because a normal attack looks up
        // its source role to choose its effect name.
        createBattleRole(root, 0);
        // The chuzhan denominators come from turn 0 only. Roles added in later turns are counted
        // by updateUIChuzhan, but not by these maxima.
        maxSourceChuzhan = vbf.TurnInfos[0].LeftRoleInfos.Count;
        maxTargetChuzhan = vbf.TurnInfos[0].RightRoleInfos.Count;

        // Created inactive under root and moved to z -10. Only showJueZhan activates it, and
        // virtual battles do not reach showJueZhan.
        juezhanUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/JuezhanUI"));
        juezhanUI.transform.parent = root.transform;
        juezhanUI.SetActive(false);
        juezhanUI.transform.localScale = new Vector3(1, 1, 1);
        Vector3 tmpPosition = juezhanUI.transform.localPosition;
        tmpPosition.z = -10;
        juezhanUI.transform.localPosition = tmpPosition;

        battleUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/combatUI"));
        battleUI.transform.parent = root.transform;
        battleUI.transform.localScale = new Vector3(1, 1, 1);

        label_turn = battleUI.transform.Find("Label").GetComponent<UILabel>();
        //头像切入技能公共特效

        touXiangTeXiao = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/touXiangTexiao/TouXiangTeXiao"));

        // Parked off-screen at x -2000 and hidden. showBigUiEffect activates it and slides it in
        // from the attacker's side.
        touXiangTeXiao.transform.parent = GUIManage.Instance.transform;

        touXiangTeXiao.transform.localPosition = new Vector3(-2000, 0, -200);
        touXiangTeXiao.transform.localScale = Vector3.one;
        touXiangTeXiao.transform.localRotation = Quaternion.identity;

        touXiangTeXiao.SetActive(false);
        label_chuzhan_source = battleUI.transform.Find("Label3").GetComponent<UILabel>();
        label_chuzhan_target = battleUI.transform.Find("Label4").GetComponent<UILabel>();

        label_source_name = battleUI.transform.Find("Slot1/Label").GetComponent<UILabel>();
        label_target_name = battleUI.transform.Find("Slot2/Label").GetComponent<UILabel>();
        source_animation = battleUI.transform.Find("Slot1/Animate").gameObject;
        target_animation = battleUI.transform.Find("Slot2/Animate").gameObject;
        sourceTex = battleUI.transform.Find("Slot1/Animate/Texture").GetComponent<UITexture>();
        targetTex = battleUI.transform.Find("Slot2/Animate/Texture").GetComponent<UITexture>();

        UILabel sourceInfo = battleUI.transform.Find("Label1").GetComponent<UILabel>();
        UILabel targetInfo = battleUI.transform.Find("Label2").GetComponent<UILabel>();

        sourceInfo.text = KindUtil.GetHeroInfo().campName; //"我方";
        targetInfo.text = vbf.rightGroupName; //"敌方";

        // Passing the maxima as the current counts shows full bars; for example, three left roles
        // show "3/3".
        updateUIChuzhan(maxSourceChuzhan, maxTargetChuzhan);


        // Clicking ButtonSkip sends onSkip to this object. The button stays hidden until OnPress
        // toggles it, and doCheckSkip decides whether it is clickable.
        UIButtonMessage btnMessage = battleUI.transform.Find("ButtonSkip").gameObject.AddComponent<UIButtonMessage>();
        btnMessage.functionName = "onSkip";
        btnMessage.target = gameObject;
        skilBtn = btnMessage.gameObject;
        skipBtnn = skilBtn.GetComponent<UIButton>();
        skipHui = battleUI.transform.Find("ButtonSkip").Find("Background").gameObject;
        skipCai = battleUI.transform.Find("ButtonSkip").Find("Sprite (2)").gameObject;
        skilBtn.SetActive(false);

        // The turn label assumes five turns regardless of the data. updateUITurn(0) shows "5/5"
        // and sets tmpTurn to 0.
        maxTurn = 5;
        updateUITurn(0);

        parseBattleCommand(0);
        
        // An event at the end of the CombatZi clip calls onEffectOver on the
        // EffectUICompleteCallBack added below. That component is given callBack through
        // setHandle, so the opening fade starts when the clip finishes.
        combatZi = battleUI.transform.Find("CombatZi");
        AnimationEvent evt = new AnimationEvent();

        AnimationClip clip = combatZi.animation.clip;
        evt.time = clip.length * 1.0f;
        evt.functionName = "onEffectOver";
        clip.AddEvent(evt);
        EffectUICompleteCallBack effect = combatZi.gameObject.AddComponent<EffectUICompleteCallBack>();

        GameObject tmpRole = null;
        Role tmpRoleScript = null;
        // Opening sequence: left roles fade to full alpha over 0.1s. The last left tween then
        // starts the right fades, and the last right tween either opens the turn 0 dialog or calls
        // onTurnPlayOver directly. Since onTurnPlayOver is reached only through these final
        // tweens, a side with no roles in roleList leaves the battle waiting here.
        BaseCommand.RefUIEffectCompleteDelegate callBack = delegate
        {
            List<BattleRole> leftExceptRole = new List<BattleRole>();
            List<BattleRole> rightRole = new List<BattleRole>();
            for (int i = 0; i < roleList.Count; i++)
            {
                BattleRole br = (BattleRole)roleList[i];
                tmpRole = br.battleRole;
                tmpRoleScript = br.logicRole;

                if (!tmpRoleScript.isRight)
                {
                    leftExceptRole.Add(br);
                }
                else
                {
                    rightRole.Add(br);
                }
            }
            TweenAlpha leftAlpha = null;
            TweenAlpha rightAlpha = null;

            for (int i = 0; i < leftExceptRole.Count; i++)
            {
                // TweenAlpha.Begin returns the tween, so only the last left role's tween gets
                // onFinished. The earlier ones run in parallel with it.
                leftAlpha = TweenAlpha.Begin(leftExceptRole[i].battleRole, 0.1f, 1);
                if (i == leftExceptRole.Count - 1)
                {
                    leftAlpha.onFinished = delegate(UITweener tweenner)
                    {
                        for (int j = 0; j < rightRole.Count; j++)
                        {
                            rightAlpha = TweenAlpha.Begin(rightRole[j].battleRole, 0.1f, 1);
                            if (j == rightRole.Count - 1)
                            {
                                rightAlpha.onFinished = delegate(UITweener twneener)
                                {
                                    // A JuQingId other than -1 on turn 0 plays that dialog first;
                                    // the dialog controller is handed onTurnPlayOver to call when
                                    // it ends.
                                    if (shouldShowTheVirtualBattleJuQing(0))
                                    {
                                        GameObject zhandouneiJuqingPrefab = (GameObject)GameObject.Instantiate(Resources.Load("Juqing/juqingduihuaPrefab"));
                                        zhandouneiJuqingPrefab.transform.parent = GUIManage.Instance.transform.parent;
                                        zhandouneiJuqingPrefab.transform.localPosition = new Vector3(0, 0, -200);
                                        // Scales the dialog by the screen's ratio to a 960x640
                                        // layout; for example, a 1920x1080 screen gives (2,
                                        // 1.6875, 1).
                                        zhandouneiJuqingPrefab.transform.localScale = new Vector3(Screen.width / 960f, Screen.height / 640f, 1);
                                        zhandouneiJuqingPrefab.transform.localRotation = Quaternion.identity;
                                        
                                        zhandouneiJuqingControler zhandouneiJuqingController = zhandouneiJuqingPrefab.GetComponent<zhandouneiJuqingControler>();
                                        
                                        int zhandouneiId = currentVirtualBattalConfigData.TurnInfos[0].JuQingId;
                                        zhandouneiJuqingController.init(zhandouneiId, onTurnPlayOver, true);

                                    }
                                    else
                                    {
                                        onTurnPlayOver();
                                    }
                                };
                            }
                        }
                    };
                }
            }
        };
        effect.setHandle(callBack);

        combatZi.animation.Play();

		// Fills the header from the first right and the first left role of turn 0. Type 1 reads
		// the DiZi table and type 2 the GuaiWu table; any other type leaves both strings empty.
		int rSourceId = vbf.TurnInfos[0].RightRoleInfos[0].Id;
		int rSourceType = vbf.TurnInfos[0].RightRoleInfos[0].type;
		string rSourceName = string.Empty;
		string RSourceModelName = string.Empty;
		if (rSourceType == 1)
		{
			RSourceModelName = DiZiCofigData.getSelf().dataDic [rSourceId].showId;
			rSourceName = DiZiCofigData.getSelf().dataDic [rSourceId].name;
		}
		else if (rSourceType == 2)
		{
			RSourceModelName = GuaiWuConfigData.getSelf().getGuaiWuData (rSourceId).showId;
			rSourceName = GuaiWuConfigData.getSelf().getGuaiWuData (rSourceId).name;
		}		
		// Each call to this overload blanks the other slot's name label. After the right call and
		// then the left call, only the left name text remains, while both portraits and frames
		// stay set.
		updateUIBattleRoleName (rSourceName, RSourceModelName,
		                       true,rSourceId);
		int lSourceId = vbf.TurnInfos[0].LeftRoleInfos[0].Id;
		int lSourceType = vbf.TurnInfos[0].LeftRoleInfos[0].type;
		string lSourceName = string.Empty;
		string lSourceModelName = string.Empty;
		if (lSourceType == 1)
		{
			lSourceModelName = DiZiCofigData.getSelf().dataDic [lSourceId].showId;
			lSourceName = DiZiCofigData.getSelf().dataDic [lSourceId].name;
		}
		else if (lSourceType == 2)
		{
			lSourceModelName = GuaiWuConfigData.getSelf().getGuaiWuData (lSourceId).showId;
			lSourceName = GuaiWuConfigData.getSelf().getGuaiWuData (lSourceId).name;
		}		

		updateUIBattleRoleName (lSourceName, lSourceModelName,
		                       false,lSourceId);

        // Runs last, so the 3D effects are instantiated under root after the HUD and the roles.
        preload(root, vbf);

    }

    /// <summary>
    /// Starts a server-driven battle from sbi. The order matters: collider and per-type flags
    /// first, then the grid maps and instance, role spawning, the HUD, command parsing (which needs
    /// the spawned roles), and last the CombatZi animation whose end starts the fades. sbi.leftList
    /// and sbi.rightList must each hold at least one entry, since entry 0 of both fills the header.
    /// </summary>
    public void initData(StartBattleInfo sbi)
    {

		Debug_our.LogError("sbi>>>>>>>>LeftBattlePetListpetinfo"+sbi.LeftBattlePetList.Count);

		Debug_our.LogError("sbi>>>>>>>RightBattlePetListpetinfo"+sbi.RightBattlePetList.Count);
		
        // The first call adds a collider sized to the screen in pixels so OnPress catches taps. A
        // replay re-enables the one doOver disabled.
        bc = gameObject.GetComponent<BoxCollider>();

        if (bc == null)
        {
            bc = gameObject.AddComponent<BoxCollider>();
            Vector3 colliderSize = bc.size;
            colliderSize.x = Screen.width;
            colliderSize.y = Screen.height;
            bc.size = colliderSize;
        }
        else
        {
            bc.enabled = true;
        }
        _sbi = sbi;
        // Picks a random track from the stage music config. Only the type branches below that
        // invoke it change the music here.
        Action playYinYue = delegate()
        {
            string yinyue = XiaoGuanQiaConfigData.getSelf().getRandomYinYue();
            MusicManger.getSelf().playMusic("scene/" + yinyue, false);
        };
        // Each battle type hides its calling panel, picks music and sets the skip rule.
        // canSkipStart allows skipping at once; canSkipFirst allows it from turn 1 on. KuaFU sets
        // canSkipFirst but plays no music here. BuBai and QieCuo allow no skipping.
        if (_sbi.battleType == BattleType.LUN_JIAN_TIAO_ZHAN)
        {
            playYinYue.Invoke();
            game.log.Log.LogError(" >>>>>>>>>>>>>>BattleType.LUN_JIAN_TIAO_ZHAN<<<<<<<<<<<<<<<<<<<<<<");
            if (LunJianControl.Instance != null)
            {
                LunJianControl.Instance.isShow(false);
            }
            canSkipFirst = true;
        }
		else if(_sbi.battleType == BattleType.KuaFU)
		{
			if(KuaFuLunJianControl.Instance != null)
			{
				KuaFuLunJianControl.Instance.isShow(false);
			}
			canSkipFirst = true;
		}
		else if (_sbi.battleType == BattleType.LUN_JIAN_ZHAN_BAO)
        {
            playYinYue.Invoke();
			game.log.Log.LogError(" >>>>>>>>>>>>>>BattleType.LUN_JIAN_ZHAN_BAO<<<<<<<<<<<<<<<<<<<<<<");
			if(KuaFuLunJianControl.Instance != null)
			{
				KuaFuLunJianControl.Instance.isShow(false);
			}else if (LunJianControl.Instance != null)
            {
                LunJianControl.Instance.isShow(false);
            }
            canSkipStart = true;
        }
        else if (_sbi.battleType == BattleType.YONG_CHUANG)
        {
            playYinYue.Invoke();
            canSkipStart = true;
        }
        else if (_sbi.battleType == BattleType.Lve_Duo)
        {
			playYinYue.Invoke();
			if (GetRolesListControl.Instance != null)
				GetRolesListControl.Instance.DestroyUI();
            canSkipStart = true;
        }
        else if (_sbi.battleType == BattleType.protect)
        {
			playYinYue.Invoke();
            canSkipStart = true;
        }
        else if (_sbi.battleType == BattleType.dashe)
        {
			playYinYue.Invoke();
            canSkipStart = true;
			if (DashePanel.instance!=null && DashePanel.instance.gameObject.activeSelf)
			      DashePanel.instance.gameObject.SetActive(false);
		}
	    else if (_sbi.battleType == BattleType.BuBai)
	    {
				playYinYue.Invoke();
	    }
        else if (_sbi.battleType == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            playYinYue.Invoke();
            canSkipStart = true;
        }
		else if (_sbi.battleType == BattleType.QieCuo)
		{
			playYinYue.Invoke();
	    }
	    else if (sbi.gqData != null)
	    {
                // Reached only when the type matched none of the branches above. The stage
                // dictionary must hold "small" and "big". For a stage whose leiXing is 1, a starLv
                // of 3 or more allows skipping at once; 0 to 2 allows it after turn 1, but only
                // when both loader debug flags are on; a negative value allows neither.
                int smallId = Convert.ToInt32(((Dictionary<System.Object, System.Object>)sbi.gqData)["small"]);
                XiaoGuanQiaData xgqd = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(smallId);
                MusicManger.getSelf().playMusic("scene/" + xgqd.yinXiao, false);

            DaGuanQiaData dgqd = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(Convert.ToInt32(((Dictionary<System.Object, System.Object>)sbi.gqData)["big"]));

            GuanQiaUIControl.IsWin = _sbi.isWin;

            Debug_our.LogError("isWin>>>" + _sbi.isWin);

            if (dgqd.leiXing == 1)
            {
                
                Debug_our.LogError("进入战斗 的时候》》》" + ((Dictionary<System.Object, System.Object>)_sbi.gqData)["starLv"]);

                if (Convert.ToInt32(((Dictionary<System.Object, System.Object>)_sbi.gqData)["starLv"] ) >= 3)
                {
                    canSkipStart = true;
                }
                else if (Convert.ToInt32(((Dictionary<System.Object, System.Object>)_sbi.gqData)["starLv"] )>= 0)
                {
					if(ResourceLoader.instance.openTheDubug&&ResourceLoader.instance.canSkipDaguanqia)
                    canSkipFirst = true;
					else canSkipFirst=false;
                }
            }
        }
		
        // instance and root are set after the type branch but before spawning, because SpawnRole
        // reaches root through getSelf.
        instance = this;
        setthePosition();
        effectManager = EffectManager.getSelf();
        roleDic = new Dictionary<string, BattleRole>();
        roleList = new ArrayList();

        string rootPath = "UI Root (2D)/Camera/Anchor/UI/battleUI";
        root = GameObject.Find(rootPath);

        // The background choice checks in a different order from the type branch: YONG_CHUANG
        // first, then any battle carrying stage data, then KuaFU, then a default image.
        if (_sbi.battleType == BattleType.YONG_CHUANG)
        {
			PublicBGCtroler.instance.ShowTextureBG("Icons/scene/28", false);
        }
        else if (_sbi.gqData != null)
        {
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/" + DaGuanQiaConfigData.getSelf().getDaGuanQiaData(Convert.ToInt32(((Dictionary<System.Object, System.Object>)_sbi.gqData)["big"])).fuBenIcon, false);
        }
		else if ( _sbi.battleType == BattleType.KuaFU )
		{
			PublicBGCtroler.instance.ShowTextureBG("Icons/scene/1", "4");
		}
        else
        {
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/10", false);
        }

        MusicManger.getSelf().playAudio("fight/chuchang");
        
        // Index and total drive role names and draw depth, where depth is maxRoleCount - index -
        // 1. With 3 left and 2 right roles, the total is 5, the first left role gets depth 4 and
        // the last right role gets depth 0.
        int spawnIndex = roleList.Count;
        int maxRoleCount = sbi.leftList.Count + sbi.rightList.Count + roleList.Count;
        foreach (StartBattleData sbd in sbi.leftList)
        {
				SpawnRole(sbd, false, spawnIndex, maxRoleCount);
				spawnIndex++;
        }

        foreach (StartBattleData sbd in sbi.rightList)
        {
			SpawnRole(sbd, true, spawnIndex, maxRoleCount);
            spawnIndex++;
        }
        // Denominators for the chuzhan counters, taken from the starting line-ups.
        maxSourceChuzhan = sbi.leftList.Count;
        maxTargetChuzhan = sbi.rightList.Count;
		
		
        // The juezhan UI is built for every server battle but stays inactive unless showJueZhan
        // runs.
        juezhanUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/JuezhanUI"));
        juezhanUI.transform.parent = root.transform;
        juezhanUI.SetActive(false);
        juezhanUI.transform.localScale = new Vector3(1, 1, 1);
        Vector3 tmpPosition = juezhanUI.transform.localPosition;
        tmpPosition.z = -10;
        juezhanUI.transform.localPosition = tmpPosition;
		
        battleUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/combatUI"));
        battleUI.transform.parent = root.transform;
        battleUI.transform.localScale = new Vector3(1, 1, 1);

        label_turn = battleUI.transform.Find("Label").GetComponent<UILabel>();
        //头像切入技能公共特效

        touXiangTeXiao = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/touXiangTexiao/TouXiangTeXiao"));

        touXiangTeXiao.transform.parent = GUIManage.Instance.transform;

        touXiangTeXiao.transform.localPosition = new Vector3(-2000, 0, -200);
        touXiangTeXiao.transform.localScale = Vector3.one;
        touXiangTeXiao.transform.localRotation = Quaternion.identity;

        touXiangTeXiao.SetActive(false);
        label_chuzhan_source = battleUI.transform.Find("Label3").GetComponent<UILabel>();
        label_chuzhan_target = battleUI.transform.Find("Label4").GetComponent<UILabel>();

        label_source_name = battleUI.transform.Find("Slot1/Label").GetComponent<UILabel>();
        label_target_name = battleUI.transform.Find("Slot2/Label").GetComponent<UILabel>();
        source_animation = battleUI.transform.Find("Slot1/Animate").gameObject;
        target_animation = battleUI.transform.Find("Slot2/Animate").gameObject;
        sourceTex = battleUI.transform.Find("Slot1/Animate/Texture").GetComponent<UITexture>();
        targetTex = battleUI.transform.Find("Slot2/Animate/Texture").GetComponent<UITexture>();

        UILabel sourceInfo = battleUI.transform.Find("Label1").GetComponent<UILabel>();
        UILabel targetInfo = battleUI.transform.Find("Label2").GetComponent<UILabel>();

        sourceInfo.text = sbi.leftName;
        targetInfo.text = sbi.rightName;
		
		isWin = sbi.isWin;
		
        updateUIChuzhan(maxSourceChuzhan, maxTargetChuzhan);

        // Same skip wiring as the virtual battle. The button stays hidden until OnPress shows it.
        UIButtonMessage btnMessage = battleUI.transform.Find("ButtonSkip").gameObject.AddComponent<UIButtonMessage>();
        btnMessage.functionName = "onSkip";
        btnMessage.target = gameObject;
        skilBtn = btnMessage.gameObject;
        skipBtnn = skilBtn.GetComponent<UIButton>();
        skipHui = battleUI.transform.Find("ButtonSkip").Find("Background").gameObject;
        skipCai = battleUI.transform.Find("ButtonSkip").Find("Sprite (2)").gameObject;
        skilBtn.SetActive(false);

        maxTurn = 5;
        updateUITurn(0);

        // Parses every turn at once. After this, only the command completion chain drains the
        // queue.
        parseBattleCommand(sbi.battleTurnStack);

        combatZi = battleUI.transform.Find("CombatZi");
        AnimationEvent evt = new AnimationEvent();

        AnimationClip clip = combatZi.animation.clip;
        evt.time = clip.length * 1.0f;
        evt.functionName = "onEffectOver";
        clip.AddEvent(evt);
        EffectUICompleteCallBack effect = combatZi.gameObject.AddComponent<EffectUICompleteCallBack>();

        GameObject tmpRole = null;
        Role tmpRoleScript = null;
        // Same opening chain as the virtual battle, but with 0.5s fades.
        // shouldShowZhandouneiJuqing chooses whether a dialog plays, keyed by the stage's small
        // id.
        BaseCommand.RefUIEffectCompleteDelegate callBack = delegate
        {
				
            List<BattleRole> leftExceptRole = new List<BattleRole>();
            List<BattleRole> rightRole = new List<BattleRole>();
            for (int i = 0; i < roleList.Count; i++)
            {
                BattleRole br = (BattleRole)roleList[i];
                tmpRole = br.battleRole;
                tmpRoleScript = br.logicRole;

                if (!tmpRoleScript.isRight)
                {
                    leftExceptRole.Add(br);
                }
                else
                {
                    rightRole.Add(br);
                }
            }
            TweenAlpha leftAlpha = null;
            TweenAlpha rightAlpha = null;

            for (int i = 0; i < leftExceptRole.Count; i++)
            {
                leftAlpha = TweenAlpha.Begin(leftExceptRole[i].battleRole, 0.5f, 1);
                if (i == leftExceptRole.Count - 1)
                {
                    leftAlpha.onFinished = delegate(UITweener tweenner)
                    {
                        for (int j = 0; j < rightRole.Count; j++)
                        {
                            rightAlpha = TweenAlpha.Begin(rightRole[j].battleRole, 0.5f, 1);
                            if (j == rightRole.Count - 1)
                            {
                                rightAlpha.onFinished = delegate(UITweener twneener)
                                {
                                    if (shouldShowZhandouneiJuqing())
                                    {
                                        // Removes the stage UI before the dialog opens.
                                        // onTurnPlayOver runs when the dialog ends.
                                        GuanQiaManager.getSelf().removeGuanQiaUI();
                                        int smallID = Convert.ToInt32(((Dictionary<System.Object, System.Object>)sbi.gqData)["small"]);
                                        GameObject zhandouneiJuqingPrefab = (GameObject)GameObject.Instantiate(Resources.Load("Juqing/juqingduihuaPrefab"));
                                        zhandouneiJuqingPrefab.transform.parent = GUIManage.Instance.transform.parent;
                                        zhandouneiJuqingPrefab.transform.localPosition = new Vector3(0, 0, -200);
                                        zhandouneiJuqingPrefab.transform.localScale = new Vector3(Screen.width / 960f, Screen.height / 640f, 1);
                                        zhandouneiJuqingPrefab.transform.localRotation = Quaternion.identity;
                                        
                                        zhandouneiJuqingControler zhandouneiJuqingController = zhandouneiJuqingPrefab.GetComponent<zhandouneiJuqingControler>();
                                        zhandouneiJuqingController.init(smallID, onTurnPlayOver, false);
                                    }
                                    else
                                    {
                                        onTurnPlayOver();
                                    }
                                };
                            }
                        }
                    };
                }
            }
        };
        effect.setHandle(callBack);

        combatZi.animation.Play();

        // The header shows the first left and first right entries. Here the right call runs last,
        // so it blanks the left name text.
        StartBattleData leftData = (StartBattleData)sbi.leftList[0];
        StartBattleData rightData = (StartBattleData)sbi.rightList[0];
        updateUIBattleRoleName(leftData.name, leftData.showId,
                               false,leftData.id);

        updateUIBattleRoleName(rightData.name, rightData.showId,
                               true,rightData.id);

        preload(root, sbi);
    }

    /// <summary>
    /// Preloads 3D effects for a configured battle. Each turn's data is converted into a BattleData
    /// carrying the six copied effect fields. Every entry with a nonzero skillId is passed on
    /// together with the ids of that turn's left and right roles.
    /// </summary>
    private void preload(GameObject root, com.game.common.config.configData.virtrualBattalConfig vbf)
    {
        for (int i = 0, max = vbf.TurnInfos.Count; i < max; i++)
        {
            com.game.common.config.configData.turnInfo turn = vbf.TurnInfos[i];
            for (int j = 0, dataCount = turn.Datas.Count; j < dataCount; j++)
            {
                com.game.common.config.configData.BattleData bdData = turn.Datas[j];
                ArrayList arrList = new ArrayList();
                for (int k = 0; k < bdData.Effetives.Count; k++)
                {
                    com.game.common.config.configData.Effetive efData = bdData.Effetives[k];
                    Effetive ef = new Effetive();

                    ef.counter = efData.counter;
                    ef.counterType = efData.counterType;
                    ef.damage = efData.damage;
                    ef.damageType = efData.damageType;
                    ef.isCurTurnCheck = efData.isCurTurnCheck;
                    ef.targetId = efData.targetId;

                    arrList.Add(ef);
                }
                // skillId 0 is a normal attack, which has no skill-table effect to preload.
                if (bdData.skillId != 0)
                {
                    BattleData bd = new BattleData();
                    bd.sourceId = bdData.sourceId;
                    bd.IsWuxu = bdData.IsWuXu;
                    bd.skillId = bdData.skillId;
                    bd.effetives = arrList;
                    List<int> roleIds = new List<int>();
                    foreach (com.game.common.config.configData.roleInfo role in turn.LeftRoleInfos)
                    {
                        roleIds.Add(role.Id);
                    }
                    foreach (com.game.common.config.configData.roleInfo role in turn.RightRoleInfos)
                    {
                        roleIds.Add(role.Id);
                    }
                    preload(root, bd, roleIds);
                }
            }
        }
    }

    /// <summary>
    /// Preloads 3D effects for every action of every turn. The role id list holds all starting left
    /// and right ids and is rebuilt for each action.
    /// </summary>
    private void preload(GameObject root, StartBattleInfo sbi)
    {
        Debug_our.LogError("预加载战斗3D资源");
        ArrayList turnList = sbi.battleTurnStack;
        for (int i = 0; i < turnList.Count; i++)
        {
            BattleTurnData turn = (BattleTurnData)turnList[i];
            ArrayList battleDataList = turn.turnList;
            for (int j = 0; j < battleDataList.Count; j++)
            {
                BattleData bd = (BattleData)battleDataList[j];
                List<int> roleIds = new List<int>();
                foreach (object obj in sbi.leftList)
                {
                    StartBattleData role = (StartBattleData)obj;
                    roleIds.Add(role.id);
                }
                foreach (object obj in sbi.rightList)
                {
                    StartBattleData role = (StartBattleData)obj;
                    roleIds.Add(role.id);
                }
                preload(root, bd, roleIds);
            }
        }
        Debug_our.LogError("预加载战斗3D资源结束");
    }

    /// <summary>
    /// Resolves a skill to its effect name and instantiates the effect only when the name ends in
    /// "_3D". Skills absent from the skill table are skipped. A character-specific effect replaces
    /// the default when any positive role id listed for the effect is taking part in the battle.
    /// </summary>
    private void preload(GameObject root, BattleData battleData, List<int> roleIds)
    {
        int skillId = battleData.skillId;
        int sourceId = battleData.sourceId;

		if (!JiNengConfigData.getSelf().dataDic.ContainsKey(skillId))
		{
			return;
		}

        JiNengData jnd = JiNengConfigData.getSelf().dataDic[skillId];
        TeXiaoConfig tcg = TeXiaoConfigData.GetSelf().GetTheTexiao(jnd.TeXiaoID);
        string effectName = tcg.faQiTeXiaoID;

        bool useDiziTexiao = false;
        // Stops at the first listed id that is positive and present in roleIds; ids of 0 or below
        // never count.
        foreach (int teXiaoRoleId in tcg.jueseId)
        {
            if (teXiaoRoleId > 0 && roleIds.Contains(teXiaoRoleId))
            {
                useDiziTexiao = true;
                break;
            }
        }

        effectName = useDiziTexiao ? tcg.diziTexiao : tcg.faQiTeXiaoID;

        // In virtual battles, this one skill-and-effect pair is swapped for a named 3D effect,
        // which the suffix check below then preloads.
        if (getSelf().isVirtualBattle && effectName == "picture_7_leiqie_xin_faqi" && skillId == 330012)
        {
            effectName = "sidaimu_eff_3D";
        }
        if (effectName.EndsWith("_3D"))
        {
            Debug_our.LogError("preload " + effectName);

            // The loaded prefab is set inactive before instantiation, so the copy starts inactive.
            // The copy is named effectName, without the "(Clone)" suffix. When no prefab exists at
            // the path, Resources.Load returns null and SetActive throws.
            GameObject resource = Resources.Load("battleAssets/effect3d/Prefabs/" + effectName) as GameObject;
            resource.SetActive(false);
            GameObject effectInstantiate = (GameObject)Instantiate(resource);
            effectInstantiate.name = effectName;
            effectInstantiate.transform.parent = root.transform;
        }
	}

	// 动态计算人物点位,根据fla设计出来的图，基本点位,再加自定义偏移量
	private void setthePosition ()
	{
		// Builds the left grid from a base slot and fixed steps, then mirrors it for the right
		// side. Columns step 103 to the left. Row 2 is 72 higher, 67 further left and 40 higher in
		// z. Row 0 is 72 lower, 148 further left and 40 lower in z. With base "1_0" at (-145,
		// -117, -40), "2_2" is (-315, -45, 0) and "0_0" is (-190, -189, -80). No "2_0" slot is
		// defined.
		positionMapInitLeft = new Dictionary<string, Vector3> ();

		float xxxx = 103;
		float yyyy = 72;
		float wwww = 960.0f;
		float hhhh = 640.0f;

		// xx and yy scale the offsets. At 1.0 the numbers above apply as they stand; wwww and hhhh
		// are not read.
		float xx = 1.0f;
		float yy = 1.0f;

		Vector3 basePos = new Vector3 (-145*xx, -117*yy, -40);
		positionMapInitLeft ["1_0"] = basePos;
		positionMapInitLeft ["1_1"] = new Vector3 (basePos.x - xxxx * xx, basePos.y, basePos.z);
		positionMapInitLeft ["1_2"] = new Vector3 (basePos.x - xxxx * xx * 2, basePos.y, basePos.z);
		
		positionMapInitLeft ["2_1"] = new Vector3 (basePos.x - 67*xx, basePos.y + yyyy * yy, basePos.z + 40);
		positionMapInitLeft ["2_2"] = new Vector3 (basePos.x - (67 + xxxx) * xx, basePos.y + yyyy * yy, basePos.z + 40);

		positionMapInitLeft ["0_1"] = new Vector3 (basePos.x - 148*xx, basePos.y - yyyy * yy, basePos.z - 40);
		positionMapInitLeft ["0_2"] = new Vector3 (basePos.x - (148 + xxxx) * xx, basePos.y - yyyy * yy, basePos.z - 40);
		positionMapInitLeft ["0_0"] = new Vector3 (basePos.x - (148 - xxxx) * xx, basePos.y - yyyy * yy, basePos.z - 40);

		positionMapInitRight = new Dictionary<string, Vector3> ();
		// Right slots copy y and z and negate x; for example, right "1_0" is (145, -117, -40).
		positionMapInitRight ["1_0"] = new Vector3 (-1 * positionMapInitLeft ["1_0"].x, positionMapInitLeft ["1_0"].y, positionMapInitLeft ["1_0"].z);
		positionMapInitRight ["1_1"] = new Vector3 (-1 * positionMapInitLeft ["1_1"].x, positionMapInitLeft ["1_1"].y, positionMapInitLeft ["1_1"].z);
		positionMapInitRight ["1_2"] = new Vector3 (-1 * positionMapInitLeft ["1_2"].x, positionMapInitLeft ["1_2"].y, positionMapInitLeft ["1_2"].z);
		positionMapInitRight ["2_1"] = new Vector3 (-1 * positionMapInitLeft ["2_1"].x, positionMapInitLeft ["2_1"].y, positionMapInitLeft ["2_1"].z);
		positionMapInitRight ["2_2"] = new Vector3 (-1 * positionMapInitLeft ["2_2"].x, positionMapInitLeft ["2_2"].y, positionMapInitLeft ["2_2"].z);
		positionMapInitRight ["0_1"] = new Vector3 (-1 * positionMapInitLeft ["0_1"].x, positionMapInitLeft ["0_1"].y, positionMapInitLeft ["0_1"].z);
		positionMapInitRight ["0_2"] = new Vector3 (-1 * positionMapInitLeft ["0_2"].x, positionMapInitLeft ["0_2"].y, positionMapInitLeft ["0_2"].z);
		positionMapInitRight ["0_0"] = new Vector3 (-1 * positionMapInitLeft ["0_0"].x, positionMapInitLeft ["0_0"].y, positionMapInitLeft ["0_0"].z);

		// TiaoYueAnchor.y is the base y plus three row steps: -117 + 72*3 = 99. baseOffset is one
		// column step and one row step: (103, 72).
		TiaoYueAnchor = new Vector2(0,(positionMapInitLeft ["1_0"].y + (positionMapInitLeft ["2_1"].y - positionMapInitLeft ["1_1"].y) * 3));
		baseOffset = new Vector2(positionMapInitLeft ["1_0"].x - positionMapInitLeft ["1_1"].x, positionMapInitLeft ["2_1"].y - positionMapInitLeft ["1_1"].y);

		// Hand-placed slots for the juezhan screen, separate from the battle grid. The right table
		// is close to, but not an exact mirror of, the left one; for "1_2" the x values are -174
		// and 181. Neither table has a "2_0" key.
		leftJueZhanPosition = new Dictionary<string, Vector3> ();
		leftJueZhanPosition ["0_1"] = new Vector3 (-103, -24, 7);
		leftJueZhanPosition ["0_2"] = new Vector3 (-144, -20, 6);
		leftJueZhanPosition ["0_0"] = new Vector3 (-62, -28, 8);

		leftJueZhanPosition ["1_0"] = new Vector3 (-83, -8, 4);
		leftJueZhanPosition ["1_1"] = new Vector3 (-126, -6, 5);
		leftJueZhanPosition ["1_2"] = new Vector3 (-174, 19, 1);

		leftJueZhanPosition ["2_1"] = new Vector3 (-95, 11, 3);
		leftJueZhanPosition ["2_2"] = new Vector3 (-124, 14, 2);

		rightJueZhanPosition = new Dictionary<string, Vector3> ();
		rightJueZhanPosition ["0_1"] = new Vector3 (103, -24, 7);
		rightJueZhanPosition ["0_2"] = new Vector3 (144, -20, 6);
		rightJueZhanPosition ["0_0"] = new Vector3 (62, -28, 8);
		
		rightJueZhanPosition ["1_0"] = new Vector3 (83, -8, 4);
		rightJueZhanPosition ["1_1"] = new Vector3 (126, -3, 5);
		rightJueZhanPosition ["1_2"] = new Vector3 (181, 12, 1);
		
		rightJueZhanPosition ["2_1"] = new Vector3 (91, 15, 3);
		rightJueZhanPosition ["2_2"] = new Vector3 (124, 14, 2);

		// positionMapInverse and positionMap are inverses over all nine areas, including area 3
		// ("2_0"), which the coordinate grids lack.
		positionMapInverse = new Dictionary<int, string> ();
		positionMapInverse [A1] = "2_2";
		positionMapInverse [A2] = "2_1";
		positionMapInverse [A3] = "2_0";
		positionMapInverse [A4] = "1_2";
		positionMapInverse [A5] = "1_1";
		positionMapInverse [A6] = "1_0";
		positionMapInverse [A7] = "0_2";
		positionMapInverse [A8] = "0_1";
		positionMapInverse [A9] = "0_0";
		
		positionMap = new Dictionary<string, int> ();
		positionMap ["2_2"] = A1;
		positionMap ["2_1"] = A2;
		positionMap ["2_0"] = A3;
		positionMap ["1_2"] = A4;
		positionMap ["1_1"] = A5;
		positionMap ["1_0"] = A6;
		positionMap ["0_2"] = A7;
		positionMap ["0_1"] = A8;
		positionMap ["0_0"] = A9;

		// A right-side id is the left id plus 100, and its key gains a "1_" prefix. This matches
		// the keys createRole writes into roleDic.
		idPositionMap = new Dictionary<int, string> ();
		idPositionMap [120] = "1_2_0";
		idPositionMap [121] = "1_2_1";
		idPositionMap [122] = "1_2_2";
		idPositionMap [110] = "1_1_0";
		idPositionMap [111] = "1_1_1";
		idPositionMap [112] = "1_1_2";
		idPositionMap [100] = "1_0_0";
		idPositionMap [101] = "1_0_1";
		idPositionMap [102] = "1_0_2";

		idPositionMap [20] = "2_0";
		idPositionMap [21] = "2_1";
		idPositionMap [22] = "2_2";
		idPositionMap [10] = "1_0";
		idPositionMap [11] = "1_1";
		idPositionMap [12] = "1_2";
		idPositionMap [0] = "0_0";
		idPositionMap [1] = "0_1";
		idPositionMap [2] = "0_2";


		// Left ids map to left grid coordinates and right ids to the mirrored ones. Pets are
		// placed at ids 0, 1, 100 and 101.
		idToPosition = new Dictionary<int, Vector3> ();
		idToPosition [22] = positionMapInitLeft ["2_2"];
		idToPosition [21] = positionMapInitLeft ["2_1"];
		idToPosition [12] = positionMapInitLeft ["1_2"];
		idToPosition [11] = positionMapInitLeft ["1_1"];
		idToPosition [10] = positionMapInitLeft ["1_0"];
		idToPosition [2] = positionMapInitLeft ["0_2"];
		idToPosition [1] = positionMapInitLeft ["0_1"];
		idToPosition [0] = positionMapInitLeft ["0_0"];

		idToPosition [121] = positionMapInitRight ["2_1"];
		idToPosition [122] = positionMapInitRight ["2_2"];

		idToPosition [110] = positionMapInitRight ["1_0"];
		idToPosition [111] = positionMapInitRight ["1_1"];
		idToPosition [112] = positionMapInitRight ["1_2"];

		idToPosition [101] = positionMapInitRight ["0_1"];
		idToPosition [102] = positionMapInitRight ["0_2"];
		idToPosition [100] = positionMapInitRight ["0_0"];
	}

	/// <summary>
	/// Spawns the roles of one configured turn. SpawnRole skips entries not flagged isNewAdded, so
	/// roles carried over from an earlier turn are not spawned again. spawnIndex continues from
	/// roleList.Count, which keeps names distinct across turns; maxRoleCount also counts the
	/// entries SpawnRole skips.
	/// </summary>
	private void createBattleRole (GameObject root, int index)
	{
		com.game.common.config.configData.turnInfo info = currentVirtualBattalConfigData.TurnInfos [index];
		int spawnIndex = roleList.Count;

		int maxRoleCount = info.LeftRoleInfos.Count
                            + info.RightRoleInfos.Count
                            + roleList.Count;

        MusicManger.getSelf().playAudio("fight/chuchang");

		foreach (com.game.common.config.configData.roleInfo lefty in info.LeftRoleInfos)
		{
			SpawnRole(lefty, false, spawnIndex, maxRoleCount);
			spawnIndex++;
		}
		foreach (com.game.common.config.configData.roleInfo righty in info.RightRoleInfos)
		{
			SpawnRole(righty, true, spawnIndex, maxRoleCount);
			spawnIndex++;
		}
	}

	/// <summary>
	/// Looks up an area's slot coordinate. The right branch takes z from the left grid, which gives
	/// the same value because mirroring keeps z. Areas without coordinates (3, or the 0 that
	/// getTheArea returns for an unknown zhanwei) throw KeyNotFoundException.
	/// </summary>
	private Vector3 GetAreaPos (int area, bool isRight)
	{
		Vector3 pos = new Vector3 ();
		
		if (!isRight)
		{
			pos.x = positionMapInitLeft [positionMapInverse [area]].x;
			pos.y = positionMapInitLeft [positionMapInverse [area]].y;
			pos.z = positionMapInitLeft [positionMapInverse [area]].z;
		}
		else
		{
			pos.x = positionMapInitRight [positionMapInverse [area]].x;
			pos.y = positionMapInitRight [positionMapInverse [area]].y;
			pos.z = positionMapInitLeft [positionMapInverse [area]].z;
		}
		
		return pos;
	}

	/// <summary>
	/// Plays the entrance effect at the slot, creates the role hidden and reveals it when the
	/// effect completes. roleList and roleDic already hold the role before it becomes visible, so
	/// commands can look it up during the effect.
	/// </summary>
	private void SpawnRole (com.game.common.config.configData.roleInfo role, bool isRight, int index, int maxRoleCount)
	{
		// Configured roles without isNewAdded are left untouched, so nothing is spawned for them.
		if (role.isNewAdded)
		{
			int zhanwei = getTheArea (role.zhanwei);
			Vector3 pos = GetAreaPos (zhanwei, isRight);
			SpriteEffectAnimation chuchangTexiao = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_12_chuchang", 10, false);
			chuchangTexiao.effect.transform.localPosition = new Vector3(pos.x, pos.y, chuchangTexiao.effect.transform.localPosition.z);

			// Left-side effects are turned by writing the quaternion's y component directly.
			// Right-side effects keep the prefab's rotation.
			if (!isRight)
			{
				Quaternion rotation = chuchangTexiao.effect.transform.localRotation;
				rotation.y = 180;
				chuchangTexiao.effect.transform.localRotation = rotation;
			}


			// createRole returns null only for entries not flagged isNewAdded, which this branch
			// has already excluded.
			GameObject roleObj = createRole(role,isRight, index, maxRoleCount);
			roleObj.SetActive(false);
			
			chuchangTexiao.PlayCompleteEvent += delegate(object __object, System.EventArgs arv)
			{
				roleObj.SetActive(true);
				chuchangTexiao.end();
			};
		}
	}

	/// <summary>
	/// Builds a role from configuration. The model comes from the DiZi table for type 1 and from
	/// the GuaiWu table otherwise, and the sounds come from the sound table by model name. Current,
	/// maximum and stored HP are all set to currentHp, so the HP bar starts full. The role goes
	/// into roleList, and into roleDic under its slot key.
	/// </summary>
	private GameObject createRole (com.game.common.config.configData.roleInfo role, bool isRight, int index, int maxRoleCount)
	{
		if (role.isNewAdded)
		{
			int zhanwei = getTheArea (role.zhanwei);
			Vector3 pos = GetAreaPos (zhanwei, isRight);
			
			int rid = role.Id;
			string resName = string.Empty;
			if (role.type == 1)
			{
				resName = DiZiCofigData.getSelf().dataDic [role.Id].showId;
			}
			else
			{
				resName = GuaiWuConfigData.getSelf().getGuaiWuData (role.Id).showId;
			}
			BattleRole br = new BattleRole ();
			StartBattleData sbd = new StartBattleData ();
			sbd.id = role.Id;
			sbd.type = role.type;
			sbd.showId = resName;
			SoundData sd = SoundConfigData.getSelf().getSoundData (resName);
			sbd.sex = sd.sex;
			sbd.attackSound = sd.attackSound;
			sbd.hitSound = sd.hitSound;
			sbd.curHP = role.currentHp;
			sbd.maxHP = role.currentHp;
			sbd.staticCurHp = role.currentHp;
			
			GameObject roleInstantiate = (GameObject)Instantiate (Resources.Load ("role/" + sbd.showId + "/" + sbd.showId + "_model"));
			roleInstantiate.transform.parent = root.transform;
			roleInstantiate.transform.localScale = new Vector3 (1, 1, 1);
			GameObject roleSprite = roleInstantiate.transform.Find ("spriteRole").gameObject;
			Transform shadow = roleInstantiate.transform.Find ("shadow");
			Vector3 shadowPos = shadow.localPosition;
			// Pushes the shadow 100 further along z within the role.
			shadowPos.z = shadowPos.z + 100;
			shadow.localPosition = shadowPos;
			
			
			
			// Shows the model's first standing frame, named showId + "stand_1", at its native
			// pixel size.
			roleSprite.GetComponent<UISprite>().spriteName = sbd.showId + "stand_1";
			roleSprite.GetComponent<UISprite> ().MakePixelPerfect ();
			
			Role roleScript = (Role)roleSprite.AddComponent ("Role");
			roleScript.sbd = sbd;
			
			// The slot key comes from the area. For example, zhanwei 112 gives area 4 and key
			// "1_2"; a right role later gets the "1_" prefix.
			string position = positionMapInverse [getTheArea (role.zhanwei)];
			
			roleScript.area = zhanwei;
			
			roleScript.isRight = isRight;
			
			br.battleRole = roleInstantiate;
			br.logicRole = roleScript;
			
			roleList.Add (br);
			
			// Only left roles can get the foot effect, and only when their id is in the DiZi table
			// with jiaoditexiao equal to 1.
			if (!roleScript.isRight)
			{
				// 左边一定是玩家 如何加载地面特效
				DiZiData ddata = null;
				if (DiZiCofigData.getSelf().dataDic.TryGetValue (roleScript.sbd.id, out ddata))
				{
					if (ddata.jiaoditexiao == 1)
					{
						Action callback = null;
						JiaoDiTexiao (roleInstantiate, callback);
					}
				}
			}
			
			
			UISlider blood = roleInstantiate.transform.Find ("Xuetiao").GetComponent<UISlider> ();
			Vector3 bloodPos = blood.transform.localPosition;

			bloodPos.z -= 20;

			blood.transform.localPosition = bloodPos;
			
			blood.sliderValue = Convert.ToSingle (sbd.curHP) / Convert.ToSingle (sbd.maxHP);
			
			roleScript.blood = blood;
			
			// Right roles are mirrored by negating the role's x scale. The HP bar is flipped back
			// with its own negative x scale and moved by half its background width; a background
			// 80 wide puts the bar at x 40.
			if (isRight)
			{
				//mirror
				position = "1_" + position;
				Transform xuetiao = roleInstantiate.transform.Find ("Xuetiao");
				Vector3 scale = xuetiao.localScale;
				
				scale.x = -scale.x;
				
				xuetiao.localScale = scale;
				
				Vector3 xuetiaoPos = xuetiao.localPosition;
				xuetiaoPos = new Vector3 (xuetiao.Find ("Background").localScale.x / 2, xuetiaoPos.y, xuetiaoPos.z);
				xuetiao.localPosition = xuetiaoPos;
				
				scale = roleInstantiate.transform.localScale;
				scale.x = -scale.x;
				roleInstantiate.transform.localScale = scale;
			}
			
			// Keyed by the same strings that idPositionMap yields, so getBattleRole(112) finds a
			// right role in slot "1_2".
			roleDic [position] = br;
			
			// Placed at its slot, fully opaque. The opening callback later tweens alpha to 1
			// again.
			br.battleRole.transform.localPosition = pos;
			br.battleRole.GetComponent<UIPanel>().alpha = 1.0f;
			
			// Names run role_0, role_1, ... in spawn order. Sprite depth counts down from
			// maxRoleCount - 1, so earlier spawned roles get the higher depth.
			br.battleRole.name = "role_" + index + "";
			
			((UISprite)roleScript.GetComponent ("UISprite")).depth = maxRoleCount - index - 1;
			
			return roleInstantiate;
		}
		
		return null;
	}
	
	/// <summary>
	/// Server-role version of the entrance. The slot comes from groupX and groupY; for example,
	/// groupX 1 and groupY 2 give "1_2" and area 4. Unlike the configured version there is no
	/// new-role check, so every entry is spawned.
	/// </summary>
	private void SpawnRole (StartBattleData sbd, bool isRight, int index, int maxRoleCount)
	{
		// The concatenation yields "groupX_groupY". An unknown pair throws KeyNotFoundException
		// from positionMap.
		int zhanwei = positionMap [sbd.groupX + "" + "_" + sbd.groupY + ""];
		Vector3 pos = GetAreaPos (zhanwei, isRight);
		SpriteEffectAnimation chuchangTexiao = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_12_chuchang", 10, false);
		chuchangTexiao.effect.transform.localPosition = new Vector3(pos.x, pos.y, chuchangTexiao.effect.transform.localPosition.z);

		if (!isRight)
		{
			Quaternion rotation = chuchangTexiao.effect.transform.localRotation;
			rotation.y = 180;
			chuchangTexiao.effect.transform.localRotation = rotation;
		}

		// createRole for server data returns the instantiated object on every path, so the role
		// can be hidden straight away.
		GameObject roleObj = createRole(sbd,isRight, index, maxRoleCount);
		roleObj.SetActive(false);

		chuchangTexiao.PlayCompleteEvent += delegate(object __object, System.EventArgs arv)
		{
			roleObj.SetActive(true);
			chuchangTexiao.end();
		};
	}
	
	/// <summary>
	/// Builds a role from server data and writes the sound fields into sbd itself, so the same
	/// StartBattleData carries them afterwards. It adds an Animation component that jiFei reuses
	/// for the knock-off clip. roleDic gets the key "groupX_groupY", prefixed with "1_" for right
	/// roles.
	/// </summary>
	private GameObject createRole (StartBattleData sbd, bool isRight, int index, int maxRoleCount)
	{
		int zhanwei = positionMap [sbd.groupX + "" + "_" + sbd.groupY + ""];
		Vector3 pos = GetAreaPos (zhanwei, isRight);
		BattleRole br = new BattleRole ();
		SoundData sd = SoundConfigData.getSelf().getSoundData (sbd.showId);

		sbd.sex = sd.sex;
		sbd.attackSound = sd.attackSound;
		sbd.hitSound = sd.hitSound;
		// The substitution comes after the sound lookup, so the sounds still come from the
		// original showId while the model comes from the pool.
		if (ResourceLoader.instance.isAppStoreCheckModelOpen)
		{
			sbd.showId = pool[sbd.id % pool.Length];
		}
		GameObject roleInstantiate = (GameObject)Instantiate (Resources.Load ("role/" + sbd.showId + "/" + sbd.showId + "_model"));
		roleInstantiate.transform.parent = root.transform;
		roleInstantiate.transform.localScale = new Vector3 (1, 1, 1);
		GameObject roleSprite = roleInstantiate.transform.Find ("spriteRole").gameObject;
		Transform shadow = roleInstantiate.transform.Find ("shadow");
			Vector3 shadowPos = shadow.localPosition;
			shadowPos.z = shadowPos.z + 100;
			shadow.localPosition = shadowPos;
	
		roleSprite.GetComponent<UISprite>().spriteName = sbd.showId + "stand_1";
		
		roleSprite.GetComponent<UISprite>().MakePixelPerfect ();
		
		Role roleScript = (Role)roleSprite.AddComponent ("Role");
		roleScript.sbd = sbd;
		
		roleScript.area = zhanwei;

		roleScript.isRight = isRight;
		
		// Added without autoplay, so it stays idle until jiFei adds and plays its clip.
		Animation animation = roleInstantiate.AddComponent<Animation>();
		animation.playAutomatically = false;
		
		br.battleRole = roleInstantiate;
		br.logicRole = roleScript;		
		
		roleList.Add (br);

		UISlider blood = roleInstantiate.transform.Find ("Xuetiao").GetComponent<UISlider> ();
		Vector3 bloodPos = blood.transform.localPosition;
		bloodPos.z -= 20;
		blood.transform.localPosition = bloodPos;

		if (!roleScript.isRight)
		{
			// 左边一定是玩家 如何加载地面特效
			DiZiData ddata = null;
			if (DiZiCofigData.getSelf().dataDic.TryGetValue (roleScript.sbd.id, out ddata))
			{
				if (ddata.jiaoditexiao == 1)
				{
					Action callback = null;
					JiaoDiTexiao (roleInstantiate, callback);
				}			
			}
		}



		// Fraction of HP left; for example, 300 of 1200 shows a quarter bar. onReplay restores
		// curHP from staticCurHp before rebuilding, so a replay starts from the opening values.
		blood.sliderValue = Convert.ToSingle (sbd.curHP) / Convert.ToSingle (sbd.maxHP);
		
		roleScript.blood = blood;

		if (isRight)
		{
			//mirror
			Transform xuetiao = roleInstantiate.transform.Find ("Xuetiao");
			Vector3 scale = xuetiao.localScale;

			scale.x = -scale.x;

			xuetiao.localScale = scale;

			Vector3 xuetiaoPos = xuetiao.localPosition;
			xuetiaoPos = new Vector3 (xuetiao.Find ("Background").localScale.x / 2, xuetiaoPos.y, xuetiaoPos.z);
			xuetiao.localPosition = xuetiaoPos;
			scale = roleInstantiate.transform.localScale;
			scale.x = -scale.x;
			roleInstantiate.transform.localScale = scale;
		}
		
		// Same key format as idPositionMap's values, so server action ids resolve to this role.
		string position = sbd.groupX + "_" + sbd.groupY;
		if (isRight)
		{
			position = "1_" + position;
		}
		roleDic [position] = br;
		
		br.battleRole.transform.localPosition = pos;
		br.battleRole.GetComponent<UIPanel>().alpha = 1.0f;
		
		br.battleRole.name = "role_" + index + "";
		
		((UISprite)roleScript.GetComponent ("UISprite")).depth = maxRoleCount - index - 1;
		
		return roleInstantiate;
	}
	
	/// <summary>
	/// Converts a slot id (row*10+col, plus 100 on the right) to an area from 1 to 9. 22 gives 1
	/// and 0 gives 9, so 112 becomes 12 and then 4. Any id that does not reduce to one of the nine
	/// slots returns 0.
	/// </summary>
	private int getTheArea (int onlyPosition)
	{
		// Repeated subtraction of 100 handles right-side ids; 212 would also reduce to 12.
		if (onlyPosition >= 100)
			return getTheArea (onlyPosition - 100);
		switch (onlyPosition)
		{
		case 22:
			return 1;
		case 21:
			return 2;
		case 20:
			return 3;
		case 12:
			return 4;
		case 11:
			return 5;
		case 10:
			return 6;
		case 2:
			return 7;
		case 1:
			return 8;
		case 0:
			return 9;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Inverse of getTheArea: an area becomes a slot id, plus 100 on the right, so area 4 on the
	/// right gives 112. Unknown areas return 0 (or 100 on the right), the same as area 9.
	/// </summary>
	private int convertTheWeizhi (int weizhi, bool isRight)
	{
		if (!isRight)
		{
			switch (weizhi)
			{
			case 1:
				return 22;
			case 2:
				return 21;
			case 3:
				return 20;
			case 4:
				return 12;
			case 5:
				return 11;
			case 6:
				return 10;
			case 7:
				return 2;
			case 8:
				return 1;
			case 9:
				return 0;
			default:
				return 0;
			}
		}
		else
		{
			return 100 + convertTheWeizhi (weizhi, false);
		}
	}

	/// <summary>
	/// Returns a copy of a left grid coordinate by key, such as "1_1". Keys not in the grid,
	/// including "2_0", throw.
	/// </summary>
	public Vector3 getLeftSkillPoint (string key)
	{
		Vector3 skillPoint = new Vector3 (positionMapInitLeft [key].x, positionMapInitLeft [key].y, positionMapInitLeft [key].z);
		
		return skillPoint;
	}

	public Vector3 getRightSkillPoint (string key)
	{
		Vector3 skillPoint = new Vector3 (positionMapInitRight [key].x, positionMapInitRight [key].y, positionMapInitRight [key].z);
		
		return skillPoint;
	}

	/// <summary>
	/// Stage ids kept by viRtualBattleInit so that onReplay can rebuild the same virtual battle.
	/// </summary>
	private int vbSmallGuanQia = -1;
    private int vbBigGuanQia = -1;
    /// <summary>
    /// Creates one 2D effect from battleAssets/effect2d, inactive and parented to root. The names
    /// "-1" and empty mean no effect and return null.
    /// </summary>
    public GameObject preAnimation (GameObject root, string path)
	{
		if (path.Equals ("-1") || string.IsNullOrEmpty (path))
		{
			return null;
		}
		
		GameObject res = (GameObject)Instantiate (Resources.Load ("battleAssets/effect2d/" + path));
		res.transform.parent = root.transform;
		res.transform.localScale = new Vector3 (1, 1, 1);
		res.SetActive (false);

		return res;
	}

	/// <summary>
	/// Only COMMON (stage) battles can have an in-battle dialog, looked up by the stage's small ID.
	/// </summary>
	private bool shouldShowZhandouneiJuqing()
	{
        // The && keeps the stage-data lookup from running for other battle types, so only COMMON
        // battles need a "small" key here.
        if (_sbi.battleType == BattleType.COMMON && zhandouneiJuqingConfigData.GetSelf().getTheData(Convert.ToInt32(((Dictionary<System.Object, System.Object>)_sbi.gqData)["small"])) != null)
		{
			Debug_our.LogError("应该显示 战斗内内剧情");
			return true;
		}
		return false;
	}

	private bool virtrualBattleshouldShowZhandouneiJuqing(int smallID)
	{
		// Virtual-battle counterpart that looks up the dialog table directly by stage id.
		if (zhandouneiJuqingConfigData.GetSelf().getTheData(smallID) != null)
		{
			Debug_our.LogError("应该显示 战斗内内剧情");
			return true;
		}
		return false;
	}

	/// <summary>
	/// State for the title animation: the seven Name1..Name7 labels, their resting positions, and
	/// the title's characters. The index of the character being animated starts at -1, so the first
	/// step lands on 0.
	/// </summary>
	private Transform[] transforms;
	private Vector3[] localPositions;
	private char[] chars;
	/// <summary>
	/// Completion handle from the latest showBigUiEffect call; a newer call replaces it.
	/// </summary>
	private BaseCommand.RefUIEffectCompleteDelegate handle;
	private short currentIndexTexiao = -1;
	
	/// <summary>
	/// Skill banner: the portrait panel jumps to x 2000 for right attackers or -2000 for left and
	/// slides to the centre in 0.1s. The flashes then slide in, the speed line starts looping and
	/// the title is written one character at a time. handle runs 0.5s after the last character
	/// lands. With no banner object or an empty title, handle is stored but not called.
	/// </summary>
	public void showBigUiEffect(BaseCommand.RefUIEffectCompleteDelegate handle ,string title, string showid, bool isRight)
    {
        this.handle = handle;
	    if (touXiangTeXiao != null)
	    {
	        touXiangTeXiao.SetActive(true);
			if (isRight)
			{
				touXiangTeXiao.transform.localPosition = new Vector3(2000, 0, -200);
			}
			else
			{
				touXiangTeXiao.transform.localPosition = new Vector3(-2000, 0, -200);
			}
	        Transform flashUp = touXiangTeXiao.transform.Find("flash/flashUp");
	        flashUp.gameObject.SetActive(false);
	        Transform flashDown = touXiangTeXiao.transform.Find("flash/flashDown");
	        flashDown.gameObject.SetActive(false);

	        flashUp.localPosition = new Vector3(-2000, flashUp.localPosition.y, -10);
	        flashDown.localPosition = new Vector3(2000, flashDown.localPosition.y, -10);

	        Transform speedLine = touXiangTeXiao.transform.Find("speedLine");
	        speedLine.gameObject.SetActive(false);

	        Transform texTure = touXiangTeXiao.transform.Find("TexTure");
	        texTure.gameObject.SetActive(true);
	        // Falls back to skillHead/default when no head texture exists for showid.
	        Texture2D tex = (Texture2D)Resources.Load("skillHead/" + showid);
	        if (tex != null)
	        {
	            texTure.Find("Texture").GetComponent<UITexture>().mainTexture = tex;
	        }
	        else
	        {
	            texTure.Find("Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("skillHead/default");
	        }

	        TweenPosition position = TweenPosition.Begin(touXiangTeXiao, 0.1f, new Vector3(0, 0, -200));
	        position.onFinished = delegate(UITweener tweener)
	        {
	            flashUp.gameObject.SetActive(true);
	            TweenPosition.Begin(flashUp.gameObject, 0.1f, new Vector3(0, flashUp.localPosition.y, -10));
	            flashDown.gameObject.SetActive(true);
	            TweenPosition.Begin(flashDown.gameObject, 0.1f, new Vector3(0, flashDown.localPosition.y, -10));
	            speedLineTexiao(null);
	            JiNengMingziTexiao(title);
	        };
	    }
    }
    
    /// <summary>
    /// Each pass moves the line from x -1000 to 1000 in 0.2s and reschedules itself in onFinished,
    /// so it keeps repeating. The argument is ignored.
    /// </summary>
    void speedLineTexiao(UITweener Tweener)
    {
        Transform speedLine = touXiangTeXiao.transform.Find("speedLine");
        speedLine.gameObject.SetActive(true);
        speedLine.localPosition = new Vector3(-1000, 0, 0);
        TweenPosition position = TweenPosition.Begin(speedLine.gameObject, 0.2f, new Vector3(1000, 0, 0));
        position.onFinished = speedLineTexiao;
    }
    
    /// <summary>
    /// Resets all seven labels and starts the character chain. Titles must have at most seven
    /// characters, one per label.
    /// </summary>
    void JiNengMingziTexiao(string title)
    {
        if (string.IsNullOrEmpty(title))
        {
            return;
        }
        chars = title.ToCharArray();
        currentIndexTexiao = -1;
        transforms = new Transform[7];
        localPositions = new Vector3[7];
        for(int i = 0; i < 7; i++)
        {
            transforms[i] = touXiangTeXiao.transform.Find("Name" + (i + 1));
            localPositions[i] = transforms[i].localPosition;
            transforms[i].GetComponent<UILabel>().text = string.Empty;
            transforms[i].gameObject.SetActive(false);
        }
        zititexiao(null);
    }
    
    /// <summary>
    /// Each step moves the next label 20 left and 20 down, sets its character and tweens it back in
    /// 0.08s; onFinished triggers the following step. For a four-character title, the last tween
    /// ends after about 0.32s, and 0.5s later cleaner runs and then handle.
    /// </summary>
    void zititexiao(UITweener tweener)
    {
        currentIndexTexiao++;
        transforms[currentIndexTexiao].localPosition = new Vector3(transforms[currentIndexTexiao].localPosition.x - 20, transforms[currentIndexTexiao].localPosition.y - 20, transforms[currentIndexTexiao].localPosition.z);
        transforms[currentIndexTexiao].GetComponent<UILabel>().text = chars[currentIndexTexiao].ToString();
        transforms[currentIndexTexiao].gameObject.SetActive(true);

        TweenPosition position = TweenPosition.Begin(transforms[currentIndexTexiao].gameObject, 0.08f, localPositions[currentIndexTexiao]);

        if (currentIndexTexiao == chars.Length - 1)
        {
            if (handle != null)
            {
                position.onFinished = delegate(UITweener _tweener)
                {
                    DelayManager.instance.delayToFunction(0.5f, delegate
                    {
                        cleaner();
                        handle();
                    });
                };
            }
            else
            {
                position.onFinished = delegate(UITweener _tweener)
                {
                    DelayManager.instance.delayToFunction(0.5f, delegate
                    {
                        cleaner();
                    });
                };
            }
        }
        else
        {
            position.onFinished = zititexiao;
        }
    }
    
    /// <summary>
    /// Moves the banner back off-screen to x 2000 and hides it.
    /// </summary>
    private void cleaner()
    {
        if (touXiangTeXiao != null)
        {
            touXiangTeXiao.transform.localPosition = new Vector3(2000, touXiangTeXiao.transform.localPosition.y, touXiangTeXiao.transform.localPosition.z);
            touXiangTeXiao.SetActive(false);
        }
    }
    
    /// <summary>
    /// Every parsed command gets doBattleNext as its completion delegate, which is what chains one
    /// command to the next.
    /// </summary>
    public BaseCommand.CommandCompleteDelegate createCommandCompleteHandle ()
	{
		return doBattleNext;
	}

	private const short maxCount = 7;
	private const bool checkForMinimumValues = true;
	/// <summary>
	/// Thresholds below which DoShake_Internal stops early. The values shakeLiveTheBattleRole
	/// passes do not reach them.
	/// </summary>
	private const float minShakeValue = 0.001f;
	private const float minRotationValue = 0.001f;
	private bool shaking;
	
	/// <summary>
	/// Shakes every living role at once, each in its own random direction. callBack runs when the
	/// last role's shake ends. With no living roles, callBack is not called.
	/// </summary>
	public void shakeLiveTheBattleRole (System.Action callBack)
	{
		System.Action listener = delegate()
		{
			if (callBack != null)
			{
				callBack ();
			}
		};
		
		List<BattleRole> battleRoles = new List<BattleRole> ();
		for (int i = 0, max = roleList.Count; i < max; i++)
		{
			BattleRole br = (BattleRole)roleList [i];
			if (!br.isDead)
			{
				battleRoles.Add (br);
			}
		}
		
		if (battleRoles.Count > 0)
		{
			for (int i = 0, max = battleRoles.Count; i < max; i++)
			{
				GameObject go = battleRoles [i].battleRole;
				Vector3 seed = Vector3.zero;
				seed = UnityEngine.Random.insideUnitSphere;
				// Every shake uses the same parameters, so the last role's coroutine finishing
				// stands in for all of them.
				if (i == max - 1 && callBack != null)
				{
					StartCoroutine (DoShake_Internal (go, seed,
						7,
						new Vector3 (2, 2, 2),
						new Vector3 (5, 5, 5),
						7.0f, 80, 0.2f, true,
						listener));
				}
				else
				{
					StartCoroutine (DoShake_Internal (go, seed,
						7,
						new Vector3 (2, 2, 2),
						new Vector3 (5, 5, 5),
						7.0f, 80, 0.2f, true,
						null));
				}
			}
		}
	}

    /// <summary>
    /// 这个动画组合非常灵巧。震动时，其抖动的方向是动态的
    /// </summary>
    private IEnumerator DoShake_Internal (GameObject gameObject, Vector3 seed, int numberOfShakes,
	                                     Vector3 shakeAmount, Vector3 rotationAmount,
	                                     float distance, float speed, float decay,
	                                     bool multiplyByTimeScale, System.Action callback)
	{
		// A sign is +1 only when that seed component exceeds 0.5. insideUnitSphere components lie
		// in [-1, 1], so -1 is the more common sign.
		int signX = seed.x > 0.5f ? 1 : -1;
		int signY = seed.y > 0.5f ? 1 : -1;
		int signZ = seed.z > 0.5f ? 1 : -1;
		
		if (!shaking)
		{
			shaking = true;
		}
		
		Transform cachedTransform = gameObject.transform;
		Vector3 cachedLocalPostion = cachedTransform.localPosition;
		Quaternion cahedLocalRotation = cachedTransform.localRotation;
		
		Vector3 camOffset = Vector3.zero;
		Quaternion camRot = Quaternion.identity;
		
		// Each cycle lasts until timer passes 2π, which at speed 80 is about 0.079s. After each
		// cycle, distance and rotation shrink by the decay factor. With distance 7 and shakeAmount
		// 2, the offset amplitude runs 14, 11.2, 8.96 and so on over seven cycles, about half a
		// second in all.
		int currentShakes = numberOfShakes;
		
		float shakeDistance = distance;
		float rotationStrength = 1;
		
		float startTime = Time.time;
		
		// Time.timeScale is read once at the start, so a later change does not alter the
		// amplitude.
		float scale = multiplyByTimeScale ? Time.timeScale : 1;
		
		Vector3 startPos = cachedLocalPostion;
		Quaternion startR = Quaternion.identity;

		while (currentShakes > 0)
		{
			// Over seven cycles rotationStrength falls to 0.8^7, about 0.21, so these minimum
			// checks matter only for a much larger decay or more shakes.
			if (rotationAmount.sqrMagnitude != 0)
			{
				if (rotationStrength <= minRotationValue)
				{
					break;
				}
			}
			if (shakeAmount.sqrMagnitude != 0)
			{
				if (distance != 0)
				{
					if (shakeDistance <= minShakeValue)
					{
						break;
					}
				}
			}
			
			float timer = (Time.time - startTime) * speed;
			
			gameObject.transform.localPosition = startPos
				+ new Vector3 (signX * Mathf.Sin (timer) * (shakeAmount.x * shakeDistance * scale),
				signY * Mathf.Cos (timer) * (shakeAmount.y * shakeDistance * scale),
				signZ * Mathf.Sin (timer) * (shakeAmount.z * shakeDistance * scale));
			
			// The rotation is built from identity rather than from the saved rotation; the saved
			// rotation is restored after the loop.
			gameObject.transform.localRotation = startR * Quaternion.Euler (
				signX * Mathf.Cos (timer) * (rotationAmount.x * rotationStrength * scale),
				signY * Mathf.Sin (timer) * (rotationAmount.y * rotationStrength * scale),
				signZ * Mathf.Cos (timer) * (rotationAmount.z * rotationStrength * scale));
			
			if (timer > Mathf.PI * 2f)
			{
				startTime = Time.time;
				
				shakeDistance *= (1.0f - Mathf.Clamp01 (decay));
				rotationStrength *= (1.0f - Mathf.Clamp01 (decay));
				
				currentShakes--;
			}
			
			yield return null;
		}
		// Restores the saved position and rotation before invoking the callback, so the role ends
		// where it started.
		gameObject.transform.localPosition = cachedLocalPostion;
		gameObject.transform.localRotation = cahedLocalRotation;
		
		if (callback != null)
		{
			callback ();
		}
	}
	
	/// <summary>
	/// Resolves an action id to its role; for example, 11 resolves through "1_1". An id with no
	/// slot entry, or a slot with no role, throws KeyNotFoundException.
	/// </summary>
	public BattleRole getBattleRole (int id)
	{
		string position = idPositionMap [id];
		
		return roleDic [position];
	}

	/// <summary>
	/// Returns the base slot coordinate, or Vector3.zero for an id with no entry (including 20 and
	/// 120).
	/// </summary>
	public Vector3 getThePosition (int id)
	{
		if (idToPosition.ContainsKey (id))
			return idToPosition [id];
		return Vector3.zero;
	}

	/// <summary>
	/// currentBattleCommand is the command Update drives each frame. cachedEffectivesGameObject
	/// holds the 2D effects preloaded for it and is emptied when the next command starts. tmpTurn
	/// is the last turn updateUITurn showed, and -1 forces a refresh.
	/// </summary>
	private BaseCommand currentBattleCommand;
	private List<GameObject> cachedEffectivesGameObject;
	private int CurrentVirtrualBattleTurnIndex = -1;
	private ArrayList battleCommandList = new ArrayList ();
	private int tmpTurn = -1;

	/// <summary>
	/// Rebuilds the queue with one configured turn, and the last command gets updateTurn. Each turn
	/// needs at least one data entry, because updateTurn is set on the last command built.
	/// </summary>
	private void parseBattleCommand (int turnIndex)
	{
		CurrentVirtrualBattleTurnIndex = turnIndex;

		com.game.common.config.configData.turnInfo info = currentVirtualBattalConfigData.TurnInfos [CurrentVirtrualBattleTurnIndex];
		int turn = info.turnNumber;
		// Clearing drops any leftover command; virtual battles queue only one turn at a time.
		battleCommandList.Clear ();
		BaseCommand battleCommand = null;
		for (int i = 0, max = info.Datas.Count; i < max; i++)
		{
			com.game.common.config.configData.BattleData battleData = info.Datas [i];
            BaseCommand.CommandCompleteDelegate callback = createCommandCompleteHandle();


            // 在此转换
            ArrayList arrList = new ArrayList();
            // Copies the six effect fields from the config type into the runtime Effetive that the
            // commands use.
            for (int k = 0; k < battleData.Effetives.Count; k++)
            {
                com.game.common.config.configData.Effetive efData = battleData.Effetives[k];
                Effetive ef = new Effetive();

                ef.counter = efData.counter;
                ef.counterType = efData.counterType;
                ef.damage = efData.damage;
                ef.damageType = efData.damageType;
                ef.isCurTurnCheck = efData.isCurTurnCheck;
                ef.targetId = efData.targetId;

                arrList.Add(ef);
            }


			// skillId 0 is a normal attack. A role id with five digits, such as 10001, takes
			// putonggongji from the DiZi table; any other length takes puTongGongJi from the
			// GuaiWu table. Trailing whitespace is trimmed.
			if (battleData.skillId == 0)
			{
				BattleRole br = getBattleRole (battleData.sourceId);
				
				string effectName = "effect_can";
				if (br.logicRole.sbd.id.ToString ().Length == 5)
				{
					effectName = DiZiCofigData.getSelf().dataDic [br.logicRole.sbd.id].putonggongji.TrimEnd ();
				}
				else
				{
					effectName = GuaiWuConfigData.getSelf().getGuaiWuData (br.logicRole.sbd.id).puTongGongJi.TrimEnd ();
				}
                battleCommand = new AttackCommand ("普通攻击", callback, battleData.sourceId, arrList,
                                                   string.Empty, effectName, turn, Role.ACTION_ATK, false, battleData.skillId, battleData.IsWuXu);

                addBattleCommand (battleCommand);
			}
			else
			{
                // Skill actions get a new BattleData holding the converted effects, wrapped in a
                // CommanComand.
                BattleData commandData = new BattleData();
                commandData.sourceId = battleData.sourceId;
                commandData.IsWuxu = battleData.IsWuXu;
                commandData.skillId = battleData.skillId;
                commandData.effetives = arrList;

				battleCommand = new CommanComand (commandData, turn, callback);
				addBattleCommand (battleCommand);
			}
		}

		// updateTurn on the turn's last command marks where the turn changes.
		battleCommand.updateTurn = true;
	}

    /// <summary>
    /// Appends every server turn to the queue without clearing it, and marks the last command of
    /// each turn with updateTurn. tmpTurn is reset to 0. Each turn must hold at least one action
    /// for the mark to land on a command.
    /// </summary>
    private void parseBattleCommand(ArrayList battleTurnList)
    {
        tmpTurn = 0;
        for (int i = 0; i < battleTurnList.Count; i++)
        {
            BattleTurnData btd = (BattleTurnData)battleTurnList[i];
            int turn = btd.turnNum;
            BaseCommand battleCommand = null;
            for (int j = 0; j < btd.turnList.Count; j++)
            {
                BattleData bd = (BattleData)btd.turnList[j];


                BaseCommand.CommandCompleteDelegate callback = createCommandCompleteHandle();
                if (bd.skillId == 0)
                {
                    BattleRole br = getBattleRole(bd.sourceId);

                    string effectName = "effect_can";
                    if (br.logicRole.sbd.id.ToString().Length == 5)
                    {
                        effectName = DiZiCofigData.getSelf().dataDic[br.logicRole.sbd.id].putonggongji.TrimEnd();
                    }
                    else
                    {
                        effectName = GuaiWuConfigData.getSelf().getGuaiWuData(br.logicRole.sbd.id).puTongGongJi.TrimEnd();
                    }

                    battleCommand = new AttackCommand("普通攻击", callback, bd.sourceId, bd.effetives,
                                                       string.Empty, effectName, turn, Role.ACTION_ATK, false, bd.skillId, bd.IsWuxu);

                    addBattleCommand(battleCommand);
                }
                else
                {
                    battleCommand = new CommanComand(bd, turn, callback);
                    addBattleCommand(battleCommand);
                }
            }
            //回合数的更替
            battleCommand.updateTurn = true;
        }
    }

	/// <summary>
	/// Runs the first queued command 0.2s later through _doBattleNext. Both battle kinds start this
	/// way; later commands come through doBattleNext.
	/// </summary>
	public void startBattle ()
	{
		StartCoroutine (delayExecCommand (0.2f));
	}

	public void addBattleCommand (BaseCommand command)
	{
		battleCommandList.Add (command);
	}

	/// <summary>
	/// Puts a command at the front of the queue, so it runs before anything already queued.
	/// </summary>
	public void insertBattleCommand (BaseCommand command)
	{
		battleCommandList.Insert (0, command);
	}

	private bool shouldShowTheVirtualBattleJuQing(int Index)
	{
		// -1 marks a turn without dialog.
		if (currentVirtualBattalConfigData.TurnInfos[Index].JuQingId != -1)
		{
			return true;
		}
		return false;
	}


	IEnumerator delayToDoNext (float delay)
	{
		yield return new WaitForSeconds (delay);

		doBattleNext (0);
	}

	/// <summary>
	/// Completion delegate for every command. A virtual battle waits out a positive delay, then
	/// runs the next queued command; when the queue is empty, it spawns and parses the next
	/// configured turn (with its dialog if any), and it ends after the last turn. A server battle
	/// runs the next command after the delay; with nothing left, it starts the juezhan phase if
	/// both sides have living roles, or ends the battle. Virtual battles do not reach showJueZhan.
	/// </summary>
	public void doBattleNext(float delay)
	{

		if(virtrualBattleFlag && delay > 0)
		{


			StartCoroutine(delayToDoNext (delay));

			return;
		}
		if (virtrualBattleFlag)
		{
			if (battleCommandList.Count == 0)
			{
				// With three configured turns, emptying turn 0 moves the index to 1 and later to
				// 2. Emptying turn 2 gives 3, which equals the count, and the battle ends.
				CurrentVirtrualBattleTurnIndex++ ;

				if (currentVirtualBattalConfigData.TurnInfos.Count > CurrentVirtrualBattleTurnIndex)
				{
					createBattleRole(root, CurrentVirtrualBattleTurnIndex);
					parseBattleCommand(CurrentVirtrualBattleTurnIndex);
					//播放剧情


					if (shouldShowTheVirtualBattleJuQing (CurrentVirtrualBattleTurnIndex))
					{
						GameObject zhandouneiJuqingPrefab = (GameObject)GameObject.Instantiate(Resources.Load("Juqing/juqingduihuaPrefab"));
						zhandouneiJuqingPrefab.transform.parent = GUIManage.Instance.transform.parent;
						zhandouneiJuqingPrefab.transform.localPosition = new Vector3(0, 0, -200);
						zhandouneiJuqingPrefab.transform.localScale = new Vector3(Screen.width / 960f, Screen.height / 640f, 1);
						zhandouneiJuqingPrefab.transform.localRotation = Quaternion.identity;
						
						zhandouneiJuqingControler zhandouneiJuqingController = zhandouneiJuqingPrefab.GetComponent<zhandouneiJuqingControler>();

						int zhandouneiId = currentVirtualBattalConfigData.TurnInfos[CurrentVirtrualBattleTurnIndex].JuQingId;
						Action callBack = delegate
						{
						
							// After the dialog, the first command of the new turn runs 0.2s later
							// through the delayed path.
							doBattleNext(0.2f);
						};
						zhandouneiJuqingController.init(zhandouneiId, callBack, true);





					}
					else
					{
						// A zero delay goes straight to the dequeue branch and runs the new turn's
						// first command.
						doBattleNext (0);
					}
				}
				else if (currentVirtualBattalConfigData.TurnInfos.Count == CurrentVirtrualBattleTurnIndex)
				{
					doBattleOver ();
				}
			}
			else if (battleCommandList.Count > 0)
			{
				// Takes the next command off the queue, destroys the previous command's 2D effects
				// and unloads unused assets. It then preloads this command's effects and records
				// it as current before exec, so Update drives it.
				BaseCommand command = (BaseCommand)battleCommandList [0];
				battleCommandList.Remove (command);
				
				List<string> effetives = command.getTheEffetiveNames ();
				if (cachedEffectivesGameObject != null && cachedEffectivesGameObject.Count > 0)
				{
					for (int i = 0, max = cachedEffectivesGameObject.Count; i < max; i++)
					{
						GameObject effe = cachedEffectivesGameObject [i];
						DestroyImmediate (effe);
					}
					cachedEffectivesGameObject.Clear ();
					Resources.UnloadUnusedAssets ();
				}
				
				if (effetives != null && effetives.Count > 0)
				{
					for (int i = 0, max = effetives.Count; i < max; i++)
					{
						GameObject res = preAnimation (root, effetives [i]);
						if (res != null)
						{
							if (cachedEffectivesGameObject == null)
							{
								cachedEffectivesGameObject = new List<GameObject> ();
							}
							
							cachedEffectivesGameObject.Add (res);
						}
					}
				}
				effetives = null;
				currentBattleCommand = command;
				
				// 播放动画特效
				command.exec ();
			}
		}
		else
		{

			// Cleared first, so Update stops driving the finished command while the next one waits
			// out its delay.
			currentBattleCommand = null;
			
			
			if (battleCommandList.Count > 0)
			{
				if (delay > 0)
				{
					StartCoroutine (delayExecCommand (delay));
				}
				else
				{
					_doBattleNext ();                        
				}
			}
			else
			{
				ArrayList leftList = new ArrayList ();
				ArrayList rightList = new ArrayList ();
				
				// Only living roles count; a side with none left ends the battle without a juezhan
				// phase.
				for (int i = 0; i < roleList.Count; i++)
				{
					BattleRole br = (BattleRole)roleList [i];
					if (br.isDead)
					{
						continue;
					}
					
					if (br.logicRole.isRight)
					{
						rightList.Add (br);
					}
					else
					{
						leftList.Add (br);
					}
				}
				//一个回合的打斗结束后，进入结束判断是否结束
				if (leftList.Count > 0 && rightList.Count > 0)
				{
					battleUI.SetActive (false);

					showJueZhan ();
				}
				else
				{
					doBattleOver ();
				}
			}
		}
	}

	/// <summary>
	/// Juezhan state: while isJueZhan is set, Update drains neili and then HP from each side's
	/// totals. isJueZhanWait gates a one-second pause first. The lists hold the living roles of
	/// each side.
	/// </summary>
	private bool isJueZhan;
	private ArrayList leftJueZhanRole;
	private ArrayList rightJueZhanRole;
	private UISlider leftNeiliProccess;
	private UISlider leftHPProccess;
	private UISlider rightNeiliProccess;
	private UISlider rightHPProccess;
	private float leftTotalNeili;
	private float leftTotalHp;
	private float rightTotalNeili;
	private float rightTotalHp;
	
	private GameObject juezhanEffect1;
	private GameObject juezhanTexiao;
	/// <summary>
	/// Drain time in seconds: the side with the smaller total empties in about this long.
	/// </summary>
	private float juezhanTime = 1;
	private float neiliSpeed;
	private float hpSpeed;
	private GameObject combatResultUI;
	private float curLeftNeili;
	private float curLeftHp;
	private float curRightNeili;
	private float curRightHp;
	private bool isJueZhanWait;
	
	/// <summary>
	/// Switches to the juezhan screen. The skip button is rebound to the juezhan UI, and the effect
	/// starts. Each living role moves under juezhanUI to its slot, with z at -100 plus the slot's
	/// z. Neili and current HP are summed per side, and both lists are sorted with JuezhanCompare.
	/// The end of the juezhan CombatZi clip calls onJueZhanHuiHeOver, which starts the drain in
	/// Update.
	/// </summary>
	private void showJueZhan ()
	{
		if (skilBtn != null)
		{
			skilBtn.SetActive (false);
		}
		UIButtonMessage btnMessage = juezhanUI.transform.Find ("ButtonSkip").gameObject.AddComponent<UIButtonMessage> ();
		btnMessage.functionName = "onSkip";
		btnMessage.target = gameObject;
		skilBtn = btnMessage.gameObject;
		skipBtnn = skilBtn.GetComponent<UIButton>();
        skipHui = juezhanUI.transform.Find("ButtonSkip").Find("Background").gameObject;
        skipCai = juezhanUI.transform.Find("ButtonSkip").Find("Sprite (2)").gameObject;
		skilBtn.SetActive (false);


		MusicManger.getSelf().playMusic("scene/juezhan" ,false);

		juezhanTexiao = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/juezhan/juzhanTexiao"));

		GameObject rootObj = GameObject.Find("UI Root (2D)/Camera/Anchor/UI");

		juezhanTexiao.transform.parent = rootObj.transform;

		juezhanTexiao.transform.localPosition = new Vector3(0, 0, -50);
		juezhanTexiao.transform.localRotation = Quaternion.identity;
		juezhanTexiao.transform.localScale = new Vector3(1, 1, 1);

		juezhanTexiao.gameObject.SetActive(true);


		juezhanTexiao.GetComponent<juezhanTeXiaoControler>().StartTexiao();

		_sbi.isJueZhan = true;
		combatZi.gameObject.SetActive (false);
		leftJueZhanRole = new ArrayList ();
		rightJueZhanRole = new ArrayList ();
		juezhanUI.SetActive (true);
		leftNeiliProccess = juezhanUI.transform.Find ("Progress Bar1/Progress Bar").GetComponent<UISlider> ();
		leftHPProccess = juezhanUI.transform.Find ("Progress Bar1").GetComponent<UISlider> ();
		
		rightNeiliProccess = juezhanUI.transform.Find ("Progress Bar2/Progress Bar").GetComponent<UISlider> ();
		rightHPProccess = juezhanUI.transform.Find ("Progress Bar2").GetComponent<UISlider> ();
		BattleRole br;
		for (int i = 0; i < roleList.Count; i++)
		{
			br = (BattleRole)roleList [i];
			if (br.isDead)
			{
				continue;
			}
			// Each living role's HP bar is moved to world z 9999.
			Vector3 bloodPos = br.logicRole.blood.gameObject.transform.position;
			bloodPos.z = 9999;
			br.logicRole.blood.gameObject.transform.position = bloodPos;
			string position = positionMapInverse [br.logicRole.area];
			Vector3 slotPos = new Vector3 ();
			
			if (br.logicRole.isRight)
			{
				slotPos = rightJueZhanPosition [position];
				rightJueZhanRole.Add (br);
				// The totals accumulate with +=, starting from whatever values the fields already
				// hold.
				rightTotalNeili += br.logicRole.sbd.neili;
				rightTotalHp += br.logicRole.sbd.curHP;
			}
			else
			{
				slotPos = leftJueZhanPosition [position];
				leftJueZhanRole.Add (br);
				leftTotalNeili += br.logicRole.sbd.neili;
				leftTotalHp += br.logicRole.sbd.curHP;
			}
			
			br.battleRole.transform.parent = juezhanUI.transform;
			Vector3 rolePos = Vector3.zero;
			rolePos.x = slotPos.x;
			rolePos.y = slotPos.y;
			rolePos.z = -100 + slotPos.z;
			
			br.battleRole.transform.localPosition = rolePos;
		}
		
		
		JuezhanCompare jz = new JuezhanCompare ();
		rightJueZhanRole.Sort (jz);
		leftJueZhanRole.Sort (jz);
		
		
		
		curLeftNeili = leftTotalNeili;
		curLeftHp = leftTotalHp;
		curRightNeili = rightTotalNeili;
		curRightHp = rightTotalHp;
		// Each drain speed is the smaller side's total per second. With left neili 300 and right
		// neili 500, neiliSpeed is 300, so left neili empties after one second while the right
		// still has 200.
		float leftNeiliSpeed = (leftTotalNeili / juezhanTime);
		float rightNeiliSpeed = (rightTotalNeili / juezhanTime);
		neiliSpeed = leftNeiliSpeed > rightNeiliSpeed ? rightNeiliSpeed : leftNeiliSpeed;
		
		
		float leftHpSpeed = (leftTotalHp / juezhanTime);
		float rightHpSpeed = (rightTotalHp / juezhanTime);
		hpSpeed = leftHpSpeed > rightHpSpeed ? rightHpSpeed : leftHpSpeed;
		
		// If either side has no neili, its total is 0, so the HP speed is used instead.
		if (neiliSpeed == 0)
		{
			neiliSpeed = hpSpeed;
		}
		
		// A side with no neili shows an empty bar from the start, and Update skips that side's
		// neili stage.
		if (leftTotalNeili == 0)
		{
			leftNeiliProccess.sliderValue = 0;
		}
		if (rightTotalNeili == 0)
		{
			rightNeiliProccess.sliderValue = 0;
		}
		
		Transform combatZhi = juezhanUI.transform.Find ("CombatZi");
		AnimationEvent evt = new AnimationEvent ();
		
		AnimationClip clip = combatZhi.animation.clip;
		evt.time = clip.length * 1.0f;
		evt.functionName = "onEffectOver";
		clip.AddEvent (evt);
		EffectUICompleteCallBack effect = combatZhi.gameObject.AddComponent<EffectUICompleteCallBack> ();
		
		// The drain begins only when this clip's end event fires.
		BaseCommand.RefUIEffectCompleteDelegate callBack = onJueZhanHuiHeOver;
		effect.setHandle (callBack);
		
		combatZhi.animation.Play ();
	}

	
	public void onJueZhanHuiHeOver ()
	{
		isJueZhan = true;
	}
	
	/// <summary>
	/// Bound to the skip buttons: drops the running and queued commands and ends the battle 0.1s
	/// later.
	/// </summary>
	public void onSkip ()
	{
		currentBattleCommand = null;
		battleCommandList.Clear ();
		StartCoroutine (delayDoBattleOver (0.1f));
	}
	
	/// <summary>
	/// Tears down the battle after waitTime. It clears the juezhan state, skip flags and lost-HP
	/// counters, and destroys the banner and every child of root (roles, HUDs, effects). It then
	/// hides the background and shows the outcome for the battle type.
	/// </summary>
	IEnumerator delayDoBattleOver (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		// The juezhan lists may still be null when no juezhan ran.
		if (leftJueZhanRole != null)
		{
			leftJueZhanRole.Clear ();
		}
		if (rightJueZhanRole != null)
		{
			rightJueZhanRole.Clear ();
		}
		
		if (juezhanTexiao != null && juezhanTexiao.GetComponent<juezhanTeXiaoControler>() != null)
		{
			juezhanTexiao.GetComponent<juezhanTeXiaoControler>().destoyTheTexiao();
		}
        if (touXiangTeXiao != null)
        {
            Destroy(touXiangTeXiao);
        }
		
		leftJueZhanRole = null;
		rightJueZhanRole = null;
		isJueZhan = false;
		isJueZhanWait = false;
		leftLostHpInc = 0;
		rightLostHpInc = 0;
		canSkipStart = false;
        canSkipFirst = false;
        skipVisible = false;
		// Destroy takes effect at the end of the frame, so the roles disappear together with the
		// HUDs.
		foreach (Transform child in root.transform)
		{
			Destroy (child.gameObject);
		}

        PublicBGCtroler.instance.HideTheTextureBG();
		// This type shows no result screen. doOver runs at once, and KuaFuLunJianControl's panel
		// is shown again, or else LunJianControl's panel, which is also refreshed.
		if (_sbi.battleType == BattleType.LUN_JIAN_ZHAN_BAO)
		{
			doOver ();
			if (KuaFuLunJianControl.Instance != null)
			{
				KuaFuLunJianControl.Instance.isShow(true);
			}
			else if (LunJianControl.Instance != null)
			{
				LunJianControl.Instance.isShow(true);
				LunJianControl.Instance.clickUpdate(null);
				LunJianControl.Instance.closeAward(null);
			}
		}
		else if (_sbi.battleType == BattleType.YONG_CHUANG)
		{
			// Uses its own result prefabs, whose buttons already carry UIButtonMessage: Continue
			// and Close exit, and Confirm replays.
			if (_sbi.isWin)
				combatResultUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/MojiaoUI3"));
			else
				combatResultUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/MojiaoFailUI"));
			combatResultUI.transform.parent = root.transform;
			combatResultUI.transform.localPosition = new Vector3 (0, 0, 0);
			combatResultUI.transform.position = new Vector3 (0, 0, 0);
			combatResultUI.transform.localScale = new Vector3 (1, 1, 1);
			BattleResultControl control = combatResultUI.AddComponent<BattleResultControl> ();
			control.InitData (_sbi);
			UIButtonMessage btnMessage = combatResultUI.transform.Find ("ButtonContinue").GetComponent<UIButtonMessage> ();
			btnMessage.functionName = "onExitBattle";
			btnMessage.target = gameObject;

			UIButtonMessage btnCloseMessage = combatResultUI.transform.Find ("ButtonClose").GetComponent<UIButtonMessage> ();
			btnCloseMessage.functionName = "onExitBattle";
			btnCloseMessage.target = gameObject;
			
			UIButtonMessage btnReplayMessage = combatResultUI.transform.Find ("ButtonConfirm").GetComponent<UIButtonMessage> ();
			btnReplayMessage.functionName = "onReplay";
			btnReplayMessage.target = gameObject;
		}
		else if (_sbi.battleType == BattleType.BuBai)
		{
			// Same button wiring on a single result prefab, whatever the outcome.
			combatResultUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/combatBubaiUI"));
			combatResultUI.transform.parent = root.transform;
			combatResultUI.transform.localPosition = new Vector3 (0, 0, 0);
			combatResultUI.transform.position = new Vector3 (0, 0, 0);
			combatResultUI.transform.localScale = new Vector3 (1, 1, 1);

			BattleResultControl control = combatResultUI.AddComponent<BattleResultControl>();
			control.InitData(_sbi);

			UIButtonMessage btnMessage = combatResultUI.transform.Find("ButtonContinue").GetComponent<UIButtonMessage>();
			btnMessage.functionName = "onExitBattle";
			btnMessage.target = gameObject;

			UIButtonMessage btnCloseMessage = combatResultUI.transform.Find("ButtonClose").GetComponent<UIButtonMessage>();
			btnCloseMessage.functionName = "onExitBattle";
			btnCloseMessage.target = gameObject;
			
			UIButtonMessage btnReplayMessage = combatResultUI.transform.Find("ButtonConfirm").GetComponent<UIButtonMessage>();
			btnReplayMessage.functionName = "onReplay";
			btnReplayMessage.target = gameObject;

		}
        else if (_sbi.battleType == BattleType.QieCuo)
        {
            // A won QieCuo battle shows no result screen. It returns straight to its panel.
            if (_sbi.isWin)
            {
                if (enyuanUIcontrol.Instance != null)
                {
                    requetGuanQiaCallback();

                    enyuanUIcontrol.Instance.gameObject.SetActive(true);
                }
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.tiaozhuanshengli));
            }
            else
            {
                combatResultUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/combatFailureUI"));
                combatResultUI.transform.parent = root.transform;
                combatResultUI.transform.localPosition = new Vector3(0, 0, 0);
                combatResultUI.transform.position = new Vector3(0, 0, 0);
                combatResultUI.transform.localScale = new Vector3(1, 1, 1);
                UIButtonMessage btnCloseMessage = combatResultUI.transform.Find("ButtonColse").gameObject.AddComponent<UIButtonMessage>();
                btnCloseMessage.functionName = "onExitBattle";
                btnCloseMessage.target = gameObject;
                combatResultUI.transform.Find("ButtonContinue").gameObject.SetActive(false);
                combatResultUI.transform.Find("ButtonConfirm").gameObject.SetActive(false);
                BattleResultControl control = combatResultUI.AddComponent<BattleResultControl>();
                control.callback = requetGuanQiaCallback;
                control.InitFailData();
                Debug.LogError("切磋失败");

            }
        }
		else
		{
			// The default result screen is picked by isWin. ButtonColse and ButtonConfirm receive
			// new UIButtonMessage components, and the stage callback runs through
			// BattleResultControl. The type checks below then adjust the screen for specific
			// battle types.
			if (isWin)
			{
				combatResultUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/combatResultUI"));
			}
			else
			{
				combatResultUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/combatFailureUI"));
			}
			combatResultUI.transform.parent = root.transform;
			combatResultUI.transform.localPosition = new Vector3 (0, 0, 0);
			combatResultUI.transform.position = new Vector3 (0, 0, 0);
			combatResultUI.transform.localScale = new Vector3 (1, 1, 1);
			BattleResultControl control = combatResultUI.AddComponent<BattleResultControl> ();
			control.callback = requetGuanQiaCallback;
			control.InitData(_sbi);
			UIButtonMessage btnMessage = combatResultUI.transform.Find ("ButtonContinue").GetComponent<UIButtonMessage> ();
			btnMessage.functionName = "onExitBattle";
			btnMessage.target = gameObject;

			UIButtonMessage btnCloseMessage = combatResultUI.transform.Find ("ButtonColse").gameObject.AddComponent<UIButtonMessage> ();
			btnCloseMessage.functionName = "onExitBattle";
			btnCloseMessage.target = gameObject;



			UIButtonMessage btnReplayMessage = combatResultUI.transform.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage> ();
			btnReplayMessage.functionName = "onReplay";
			btnReplayMessage.target = gameObject;



            // A won LUN_JIAN_TIAO_ZHAN battle relabels LabelX with an outlined yellow caption,
            // shifts it 50 left and hides Sprite (24). This type and those below all swap
            // Back/show for the sprite on Icons/scene/1.
            if (_sbi.battleType == BattleType.LUN_JIAN_TIAO_ZHAN)
            {
                if (_sbi.isWin)
                {
                    UILabel LabelX = combatResultUI.transform.Find("LabelX").GetComponent<UILabel>();
                    LabelX.text = FountController.instance.getInfo(FountController.instance.jingjijingyan)+"："; //获得经验：
                    LabelX.effectStyle = UILabel.Effect.Outline;
                    LabelX.color = Color.yellow;
                    LabelX.effectColor = Color.black;
                    Vector3 vv = LabelX.transform.localPosition;
                    vv.x = vv.x - 50;
                    LabelX.transform.localPosition = vv;
                    GameObject LabelY = combatResultUI.transform.Find("Sprite (24)").gameObject;
                    LabelY.SetActive(false);

                }

                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName = textureXXX.spriteName;
            }
            if (_sbi.battleType == BattleType.KuaFU)
            {
                if (_sbi.isWin)
                {
                    UILabel LabelX = combatResultUI.transform.Find("LabelX").GetComponent<UILabel>();
                    LabelX.text = FountController.instance.getInfo(FountController.instance.kuafupaiming)+"：";
                    LabelX.effectStyle = UILabel.Effect.Outline;
                    LabelX.color = Color.yellow;
                    LabelX.effectColor = Color.black;
                    Vector3 vv = LabelX.transform.localPosition;
                    vv.x = vv.x - 50;
                    LabelX.transform.localPosition = vv;
                    GameObject LabelY = combatResultUI.transform.Find("Sprite (24)").gameObject;
                    LabelY.SetActive(false);

                }

                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName = textureXXX.spriteName;
            }


            if (_sbi.battleType == BattleType.Lve_Duo)
            {
                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName = textureXXX.spriteName;
            }
            if (_sbi.battleType == BattleType.protect)
            {
                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName= textureXXX.spriteName;
            }
            if (_sbi.battleType == BattleType.dashe)
            {

                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName= textureXXX.spriteName;
            }
            if (_sbi.battleType == BattleType.BuBai)
            {
                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName= textureXXX.spriteName;
            }
            if (_sbi.battleType == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
            {
                Debug.Log("delayDoBattleOver---JunTuanFuBen_GongDaJunTuanFuBenGuanKa");
                GuaiWuConfigData.isJunTuanFuBenGuanWu = false;
                UISprite textureXXX = ((GameObject)Resources.Load("Icons/scene/1")).GetComponent<UISprite>();
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().atlas = textureXXX.atlas;
                combatResultUI.transform.Find("Back/show").GetComponent<UISprite>().spriteName= textureXXX.spriteName;
            }
        }

        // Awards are shown only when guide flag "28" is 1. Each award is added, and ShowInfo is
        // called after every addition. When there are no awards, the level-up notice shows
        // directly; when there are some, it is flagged through isShow.
        if (_sbi.battleType == BattleType.COMMON || _sbi.battleType == BattleType.dashe)
        {
            game.model.vo.guanQia.AwardItem[] arr = _sbi.award;
            if (DataManager.GetGuild("28") == 1)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    GetGoodsShowInfoControl.Instance.AddInfoData(arr[i]);
                    GetGoodsShowInfoControl.Instance.GuanKaData = _sbi.gqData;
                    GetGoodsShowInfoControl.Instance.callback = requetGuanQiaCallback;
                    GetGoodsShowInfoControl.Instance.ShowInfo();
                }
            }

            if (arr.Length == 0 && DataManager.GetGuild("28") == 1)
            {
                if (_sbi.isLv)
                {
                    _sbi.isLv = false;
                    DuiWuShengJi.Instance.ShowInfo(requetGuanQiaCallback);
                }
            }
            else if (arr.Length > 0 && DataManager.GetGuild("28") == 1 && _sbi.isLv)
            {
                _sbi.isLv = false;
                GetGoodsShowInfoControl.Instance.isShow = true;
            }
        }
        else if (_sbi.battleType == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            // Copies each award into a new AwardItem that shares the equip reference, and shows
            // the awards whatever the guide flag. Only the level-up handling depends on the flag.
            game.model.vo.guanQia.AwardItem[] awards = new game.model.vo.guanQia.AwardItem[_sbi.award.Length];
            for (int i = 0; i < awards.Length; i++)
            {
                game.model.vo.guanQia.AwardItem awardItem = new game.model.vo.guanQia.AwardItem();
                awardItem.id = _sbi.award[i].id;
                awardItem.type = _sbi.award[i].type;
                awardItem.num = _sbi.award[i].num;
                awardItem.equip = _sbi.award[i].equip;
                awards[i] = awardItem;
            }

            Debug.Log("展示获得物品:" + GetGoodsShowInfoControl.Instance.gameObject.name);
            if (awards.Length > 0)
            {
                for (int i = 0; i < awards.Length; i++)
                {
                    GetGoodsShowInfoControl.Instance.AddInfoData(awards[i]);
                    GetGoodsShowInfoControl.Instance.callback = requetGuanQiaCallback;
                    GetGoodsShowInfoControl.Instance.ShowInfo();
                }
            }

            if (awards.Length == 0 && DataManager.GetGuild("28") == 1)
            {
                if (_sbi.isLv)
                {
                    _sbi.isLv = false;
                    DuiWuShengJi.Instance.ShowInfo(requetGuanQiaCallback);
                }
            }
            else if (awards.Length > 0 && DataManager.GetGuild("28") == 1 && _sbi.isLv)
            {
                _sbi.isLv = false;
                GetGoodsShowInfoControl.Instance.isShow = true;
            }
        }
    }
    
	/// <summary>
	/// One-second pause before the teardown and result screen.
	/// </summary>
	private void doBattleOver ()
	{
		StartCoroutine (delayDoBattleOver (1f));
	}
	
	/// <summary>
	/// Replays the same battle. It clears the juezhan state, roles, commands and everything under
	/// root, then rebuilds through viRtualBattleInit with the stored stage ids, or through initData
	/// with the same sbi. doOver is not called, so the shared maps are kept and setthePosition
	/// rebuilds them.
	/// </summary>
	public void onReplay ()
	{

		RelayFlag = true;

		if (leftJueZhanRole != null)
		{
			leftJueZhanRole.Clear ();

		}
		if (rightJueZhanRole != null)
		{
			rightJueZhanRole.Clear ();

		}

		leftJueZhanRole = null;
		rightJueZhanRole = null;
		isJueZhan = false;
		isJueZhanWait = false;
		leftLostHpInc = 0;
		rightLostHpInc = 0;
		effectManager.clear ();
		roleDic.Clear ();
		roleList.Clear ();
		
		foreach (Transform child in root.transform)
		{
			Destroy (child.gameObject);
		}
		// -1 makes the next updateUITurn(0) refresh the label.
		tmpTurn = -1;
		currentBattleCommand = null;
		battleCommandList.Clear ();
			
        
        if(virtrualBattleFlag)
        {
            viRtualBattleInit(vbBigGuanQia, vbSmallGuanQia,_sbi);
        }
        else
        {
            // Server roles get curHP back from staticCurHp, so HP bars and juezhan totals start
            // from the opening values.
            for (int i = 0; i < _sbi.leftList.Count; i++)
            {
                BattleRole br = new BattleRole();
                StartBattleData sbd = (StartBattleData)_sbi.leftList[i];
                sbd.curHP = sbd.staticCurHp;
            }

            for (int i = 0; i < _sbi.rightList.Count; i++)
            {
                BattleRole br = new BattleRole();
                StartBattleData sbd = (StartBattleData)_sbi.rightList[i];
                sbd.curHP = sbd.staticCurHp;
            }
            if (_sbi.battleType == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
            {
                // Restored for the rebuild, since delayDoBattleOver cleared it.
                GuaiWuConfigData.isJunTuanFuBenGuanWu = true;
            }
            
            initData(_sbi);
        }
	}
	
	/// <summary>
	/// Leaves the battle for the equipment screen after the usual teardown.
	/// </summary>
	public void onGoToStrength ()
	{
		doOver ();
		Destroy (combatResultUI);
		MusicManger.getSelf().playMusic("scene/shijie" ,false);
		GUIManage.Instance.RequestFirstUI ("equipUI");

	}




	/// <summary>
	/// Bound to the result screen's exit buttons; routes back to the screen the battle came from,
	/// by type. Most branches call requetGuanQiaCallback first, which runs doOver. COMMON instead
	/// requests the current stage and passes requetGuanQiaCallback to run afterwards.
	/// </summary>
	public void onExitBattle ()
	{


		if (_sbi.battleType == BattleType.LUN_JIAN_TIAO_ZHAN)
		{
			requetGuanQiaCallback ();
			if (LunJianControl.Instance != null)
			{
				LunJianControl.Instance.isShow (true);
				LunJianControl.Instance.closeAward (null);
			} 
		}
		else if (_sbi.battleType == BattleType.KuaFU)
		{
			requetGuanQiaCallback ();
			if (KuaFuLunJianControl.Instance != null)
			{
				KuaFuLunJianControl.Instance.isShow (true);
				KuaFuLunJianControl.Instance.closeAward (null);
				// Passes the rank index and count back to the panel after refreshing it.
				KuaFuLunJianControl.Instance.clickUpdateCallBack (_sbi.vo);
				game.util.Dictionary dir = new game.util.Dictionary ();
				dir ["index"] = _sbi.index;
				dir ["times"] = _sbi.rankCount;
				KuaFuLunJianControl.Instance.BattleCallBack (dir);
			} 
		}
		else if (_sbi.battleType == BattleType.Lve_Duo)
		{
			requetGuanQiaCallback();
			if (lveduoControl.Instance!=null)
			{
				game.util.Dictionary dic = new game.util.Dictionary();
				// Only the first award entry is passed on, so Lve_Duo results must carry at
				// least one award.
				dic["type"] = _sbi.award[0].type;
				dic["suipianID"] = _sbi.award[0].id;
				dic["index"] = _sbi.award[0].num;
				dic["roleID"] = _sbi.roleID;
				dic["isWin"] = _sbi.isWin;
				dic["fanpai"] = _sbi.WuPinID;
				lveduoControl.Instance.BattleReslut(dic);
					
			}
		}
		else if (_sbi.battleType == BattleType.YONG_CHUANG)
		{
			requetGuanQiaCallback();

			GUIManage.Instance.CloseRequestUI(null);

			// A won YONG_CHUANG battle opens the award popup only when there are awards, then
			// sends YONGCHUANG_PANEL. A loss closes the second request UI and refreshes the QiYu
			// panel.
			if (_sbi.isWin){
				game.log.Log.log(new object[]{"award-l:"+_sbi.award.Length}) ;
				if (_sbi.award.Length > 0)
				{
					game.util.Dictionary dict = new game.util.Dictionary();
					dict["sbi"] = _sbi;
					TanChuKuangControl.Instance.SetShow(TanChuKuangType.YongChuangAward, dict);
				}
				((PureMVC.Interfaces.INotifier)PureMVC.Patterns.Facade.GetInstance( GameFacade.NET_FACADE )).SendNotification("YONGCHUANG_PANEL");
			}
			else
			{
				GUIManage.Instance.CloseRequestUI2(null);

				QiYuControl.Instance.UpdateNowPaneInfo();
			}
		}
		else if (_sbi.battleType == BattleType.protect)
		{
			requetGuanQiaCallback();
			ProtectGrandmaPanel.Instance.isShow(true); 
		}
		else if (_sbi.battleType == BattleType.dashe)
		{
			requetGuanQiaCallback();


			if (!QiYuControl.Instance.gameObject.activeSelf)
			{
				QiYuControl.Instance.gameObject.SetActive(true);
			}
			if (DashePanel.instance!=null && !DashePanel.instance.gameObject.activeSelf)
			      DashePanel.instance.gameObject.SetActive(true);
		}
		else if (_sbi.battleType == BattleType.BuBai)
		{
			requetGuanQiaCallback();

			if (BubaiShenhuaUI.Instance != null)
			{
				BubaiShenhuaUI.Instance.gameObject.SetActive(true);
				BubaiShenhuaUI.Instance.shanghai = _sbi.ewaiMoney;
				BubaiShenhuaUI.Instance.ClearOthers();
			}
			else if (BubaiResultUI.Instance != null)
			{
				BubaiResultUI.Instance.gameObject.SetActive(true);
			}
		}
        else if (_sbi.battleType == BattleType.QieCuo)
        {
            requetGuanQiaCallback();
            Debug.LogError("关闭战斗结束");
            if (enyuanUIcontrol.Instance != null)
            {
                enyuanUIcontrol.Instance.gameObject.SetActive(true);
            }
        }
        else if (_sbi.battleType == BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
        {
            requetGuanQiaCallback();

             Debug.Log("回调 有没有胜利+");
            game.util.Dictionary dict = new game.util.Dictionary();
            dict["type"] = JunTuanType.TuiSongJunTuanFuBenXinXi;
            game.facade.net.NetFacade.GetInstance().SendNotification("JUNTUAN_MANAGE", dict);
        }
		else if (_sbi.battleType == BattleType.COMMON)
		{
			// COMMON (stage) battles read the difficulty from the stage data's "type" key and refresh the
			// stage before the callback runs.
			GuanQiaUIControl.curDiffecult = Convert.ToInt16(((Dictionary<System.Object, System.Object>)_sbi.gqData)["type"]);
			if(virtrualBattleFlag)
			{
				virtrualBattleFlag = false;
			}
			GuanQiaManager.getSelf().requestCurGuanQia(requetGuanQiaCallback);
		}
	}
	
	/// <summary>
	/// Shows each award with the stage data and handles the level-up notice as delayDoBattleOver
	/// does, but without checking the guide flag for the awards. It then finishes through
	/// requetGuanQiaCallback.
	/// </summary>
	private void guanqiaRequetGuanQiaCallback ()
	{

		game.model.vo.guanQia.AwardItem[] arr = _sbi.award;
		for (int i = 0; i < arr.Length; i++)
		{
			GetGoodsShowInfoControl.Instance.AddInfoData (arr [i]);
			GetGoodsShowInfoControl.Instance.GuanKaData = _sbi.gqData;
			GetGoodsShowInfoControl.Instance.callback = requetGuanQiaCallback;
			GetGoodsShowInfoControl.Instance.ShowInfo ();
		}

		if (arr.Length == 0 && DataManager.GetGuild ("28") == 1)
		{
			if (_sbi.isLv) {
				_sbi.isLv = false;
				DuiWuShengJi.Instance.ShowInfo(requetGuanQiaCallback);
			}
		}
		else if (arr.Length > 0 && DataManager.GetGuild ("28") == 1 && _sbi.isLv) {
				_sbi.isLv = false;
				GetGoodsShowInfoControl.Instance.isShow = true;
		}


		requetGuanQiaCallback();
	}

	/// <summary>
	/// Final step of most exits: runs doOver, destroys the result screen and switches to the
	/// scene/shijie music. At guide step 16 it also shows a fixed equipment award (id 1100001, type
	/// 7).
	/// </summary>
	public void requetGuanQiaCallback ()
	{



		
		doOver ();
		
		Destroy (combatResultUI);
		
		MusicManger.getSelf().playMusic("scene/shijie" ,false);

        if (GuideManager.NowIndex == 16)
        {
            com.game.common.game.model.vo.equip.EquipVO2 equVo = new com.game.common.game.model.vo.equip.EquipVO2();
            

            game.model.vo.guanQia.AwardItem newItem = new game.model.vo.guanQia.AwardItem();
            newItem.equip = equVo;
            newItem.id = 1100001;
            equVo.equipId = 1100001;
            newItem.type = 7;
            GetGoodsShowInfoControl.Instance.AddInfoData(newItem);
            GetGoodsShowInfoControl.Instance.ShowInfo();
        }
	}
	
	/// <summary>
	/// Releases the battle's state. It clears the queue and counters, destroys the banner and
	/// header textures, and clears and nulls the id, slot and role maps and roleList. It must run
	/// at most once per battle, since a second call would clear maps already set to null; onReplay
	/// and the init methods rebuild what it removes.
	/// </summary>
	private void doOver ()
	{
		if (virtrualBattleFlag)
		{
			virtrualBattleFlag = false;
		}
		if (bc != null)
		{
			bc.enabled = false;
		}
		rightLostHpInc = 0;
		leftLostHpInc = 0;
		tmpTurn = -1;
		currentBattleCommand = null;
		battleCommandList.Clear ();
		combatZi = null;
        Destroy(touXiangTeXiao);
        touXiangTeXiao = null;

		label_turn = null;
		label_source_name = null;
		label_target_name = null;
		label_chuzhan_source = null;
		label_chuzhan_target = null;
		source_animation = null;
		target_animation = null;
		Destroy(sourceTex);
		sourceTex = null;
		Destroy(targetTex);
		targetTex = null;
		root = null;
		battleUI = null;
		effectManager.clear ();
		idPositionMap.Clear ();
		idPositionMap = null;
		positionMap.Clear ();
		positionMap = null;
		
		roleDic.Clear ();
		roleDic = null;
		roleList.Clear ();
		roleList = null;
	}
	
	IEnumerator delayExecCommand (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		_doBattleNext ();
	}
	
	/// <summary>
	/// Dequeue step for server battles: runs the next command with the same effect caching as
	/// doBattleNext's virtual branch. An empty queue does nothing here; doBattleNext decides when
	/// the battle ends.
	/// </summary>
	private void _doBattleNext ()
	{
		if (battleCommandList.Count > 0)
		{
			BaseCommand command = (BaseCommand)battleCommandList [0];
			battleCommandList.Remove (command);
			
			List<string> effetives = command.getTheEffetiveNames ();
			if (cachedEffectivesGameObject != null && cachedEffectivesGameObject.Count > 0)
			{
				for (int i = 0, max = cachedEffectivesGameObject.Count; i < max; i++)
				{
					GameObject effe = cachedEffectivesGameObject [i];
					DestroyImmediate (effe);
				}
				cachedEffectivesGameObject.Clear ();
				Resources.UnloadUnusedAssets ();
			}
			
			if (effetives != null && effetives.Count > 0)
			{
				for (int i = 0, max = effetives.Count; i < max; i++)
				{
					GameObject res = preAnimation (root, effetives [i]);
					if (res != null)
					{
						if (cachedEffectivesGameObject == null)
						{
							cachedEffectivesGameObject = new List<GameObject> ();
						}
						
						cachedEffectivesGameObject.Add (res);
					}
				}
			}
			effetives = null;
			currentBattleCommand = command;
			
			// 播放动画特效
			command.exec ();
		}
	}

	/// <summary>
	/// Knocks a juezhan role off once its side's drained HP covers the role's current HP. That HP
	/// is subtracted from the side's counter, the role leaves the list and plays the clip for its
	/// side and slot, its bar drops to zero and its sprite turns red. With 250 drained and a 200 HP
	/// role, the role falls and 50 carries over to the next one.
	/// </summary>
	private void jiFei (BattleRole br, bool isRight, ArrayList roleList, bool isMustRemove)
	{
		string key = string.Empty;
		float inc;
		if (isRight)
		{
			key = "RightJifeiAnimation";
			inc = rightLostHpInc;
		}
		else
		{
			key = "LeftJifeiAnimation";
			inc = leftLostHpInc;
		}
		
		// With isMustRemove, the role leaves the list even if it survives the check, which
		// guarantees that the all-to-zero loops in Update end.
		if (isMustRemove)
		{
			roleList.Remove (br);
		}
		
		if (inc >= br.logicRole.sbd.curHP)
		{
			if (isRight)
			{
				rightLostHpInc = rightLostHpInc - br.logicRole.sbd.curHP;
			}
			else
			{
				leftLostHpInc = leftLostHpInc - br.logicRole.sbd.curHP;
			}
			
			if (!isMustRemove)
			{
				roleList.Remove (br);
			}
			
			Animation ani = br.battleRole.GetComponent ("Animation") as Animation;
            if (ani == null)
			{
				ani = br.battleRole.AddComponent<Animation> ();
			}
			// The slot key without its underscore picks the clip; for example, "1_2" gives
			// LeftJifeiAnimation12.
			string position = positionMapInverse [br.logicRole.area];
			position = position.Replace ("_", string.Empty);
			
			AnimationClip clip = (AnimationClip)Resources.Load ("UI/Animation/" + key + position);
			ani.AddClip (clip, "jiFei");
			ani.Play ("jiFei");
			
			br.logicRole.blood.sliderValue = 0;
			UISprite sprite = br.logicRole.gameObject.transform.GetComponent<UISprite> ();
			Color newColor = sprite.color;
			// Zeroing green and blue keeps only the red channel of the sprite's tint.
			newColor.g = 0;
			newColor.b = 0;
			sprite.color = newColor;
		}
	}

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Each frame drives the current command and the effect manager. During juezhan, nothing
        // drains until delayJueZhan sets isJueZhanWait one second later. Then each side loses
        // neili at neiliSpeed and afterwards HP at hpSpeed, and during the HP stage jiFei checks
        // the last role in that side's list. When a side's HP runs out, its remaining roles are
        // knocked off and the battle ends one second later.
        if (currentBattleCommand != null)
        {
            currentBattleCommand.update();
        }
        
        if (effectManager != null)
        {
            effectManager.update();
        }
        
        if (isJueZhan)
        {
            if (!isJueZhanWait)
            {
				
                StartCoroutine(delayJueZhan(1));
                
                return;
            }

            // The left neili stage ends once curLeftNeili drops below zero. The HP stage then sets
            // the shared neiliSpeed to hpSpeed, which also changes the right side's neili drain.
            if (curLeftNeili >= 0 && leftTotalNeili > 0.0f)
            {
                curLeftNeili = curLeftNeili - neiliSpeed * Time.deltaTime;
                
                leftNeiliProccess.sliderValue = (curLeftNeili / leftTotalNeili);
            }
            else if (curLeftHp >= 0.0f)
            {
                neiliSpeed = hpSpeed;
                float inc = hpSpeed * Time.deltaTime;
                leftLostHpInc += inc;
                curLeftHp = curLeftHp - inc;
                leftHPProccess.sliderValue = (curLeftHp / leftTotalHp);
                if (leftJueZhanRole.Count > 0)
                {
                    BattleRole br = (BattleRole)leftJueZhanRole[leftJueZhanRole.Count - 1];
                    // When the battle is won, the left side's last role is kept standing; the
                    // right side has no such exception.
                    if (_sbi.isWin && leftJueZhanRole.Count == 1)
                    {
                        // 停住胜利方倒数第一个角色
                    }
                    else
                    {
                        jiFei(br, false, leftJueZhanRole, false);
                    }
                }
            }
            else
            {
                // 其余全部归零
                while (leftJueZhanRole.Count > 0)
                {
                    BattleRole br = (BattleRole)leftJueZhanRole[leftJueZhanRole.Count - 1];
                    if (_sbi.isWin && leftJueZhanRole.Count == 1)
                    {
                        // 停住胜利方倒数第一个角色
                        break;
                    }
                    else
                    {
                        jiFei(br, false, leftJueZhanRole, true);
                    }
                }

                // Clearing isJueZhan stops further draining while delayJueZhanOver waits.
                isJueZhan = false;
                StartCoroutine(delayJueZhanOver(1));
            }
            
            if (curRightNeili >= 0.0f && rightTotalNeili > 0)
            {
                curRightNeili = curRightNeili - neiliSpeed * Time.deltaTime;
                rightNeiliProccess.sliderValue = curRightNeili / rightTotalNeili;
            }
            else if (curRightHp >= 0.0f)
            {
                neiliSpeed = hpSpeed;
                float inc = hpSpeed * Time.deltaTime;
                rightLostHpInc += inc;
                curRightHp = curRightHp - inc;
                rightHPProccess.sliderValue = curRightHp / rightTotalHp;
                if (rightJueZhanRole.Count > 0)
                {
                    BattleRole br = (BattleRole)rightJueZhanRole[rightJueZhanRole.Count - 1];
                    jiFei(br, true, rightJueZhanRole, false);
                }
            }
            else
            {
                // 其余全部归零
                while (rightJueZhanRole.Count > 0)
                {
                    BattleRole br = (BattleRole)rightJueZhanRole[rightJueZhanRole.Count - 1];
                    jiFei(br, true, rightJueZhanRole, true);
                }
                
                isJueZhan = false;
                StartCoroutine(delayJueZhanOver(1));
            }
        }
    }


	/// <summary>
	/// Replaces juezhanEffect1 with FxJuezhan2 at (480, 320, -50) under root.
	/// </summary>
	private void showJuezhanEffect2 ()
	{
		Destroy (juezhanEffect1);
		GameObject juezhanEffect2 = (GameObject)GameObject.Instantiate (Resources.Load ("UI/FX/FxJuezhan2")); 
		juezhanEffect2.transform.parent = root.transform;
		juezhanEffect2.transform.localPosition = new Vector3 (480, 320, -50);
		juezhanEffect2.transform.localScale = new Vector3 (1, 1, 1);
	}

	
	IEnumerator delayJueZhan (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		isJueZhanWait = true;
	}
	
	
	IEnumerator delayJueZhanOver (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		doBattleOver ();
    }


    /// <summary>
    /// HP drained from a side during juezhan that has not yet been charged to a fallen role. jiFei
    /// consumes it, and the teardown and replay paths reset it.
    /// </summary>
    private float leftLostHpInc = 0;
    private float rightLostHpInc = 0;
    private Transform combatZi;
    private GameObject touXiangTeXiao;

    private int maxTurn;
    private int maxSourceChuzhan;
    private int maxTargetChuzhan;
    private UILabel label_turn;
    private UILabel label_source_name;
    private UILabel label_target_name;
    private UILabel label_chuzhan_source;
    private UILabel label_chuzhan_target;

	private GameObject source_animation;
	private GameObject target_animation;
	private UISlider left_chu_proccess;
    private UISlider right_chu_proccess;
    private UISlider turnProgress;
    private UITexture sourceTex;
    private UITexture targetTex;
    private bool isWin;
    /// <summary>
    /// Pet objects that onTurnPlayOver destroys before the battle starts.
    /// </summary>
    private List<GameObject> destroyGm;

    /// <summary>
    /// Shows "current/max" and the matching bar fraction for each side; for example, 2 of 3 gives
    /// "2/3" and 0.667. The null checks also catch bars destroyed with an earlier battleUI, because
    /// destroyed Unity objects compare equal to null, so a replay picks up the new bars.
    /// </summary>
    private void updateUIChuzhan(int source, int target)
    {
        label_chuzhan_source.text = "" + source + "/" + maxSourceChuzhan;
        label_chuzhan_target.text = "" + target + "/" + maxTargetChuzhan;
        if (left_chu_proccess == null)
        {
            left_chu_proccess = battleUI.transform.Find("Progress Bar1").GetComponent<UISlider>();
        }
        if (right_chu_proccess == null)
        {
            right_chu_proccess = battleUI.transform.Find("Progress Bar2").GetComponent<UISlider>();
        }
        left_chu_proccess.sliderValue = Convert.ToSingle(source) / Convert.ToSingle(maxSourceChuzhan);
        right_chu_proccess.sliderValue = Convert.ToSingle(target) / Convert.ToSingle(maxTargetChuzhan);
    }

    /// <summary>
    /// Recounts the living roles on each side from roleList and refreshes the counters.
    /// </summary>
    public void updateUIChuzhan()
    {
        BattleRole br = null;
        int leftCount = 0;
        int rightCount = 0;
        
        for (int i = 0; i < roleList.Count; i++)
        {
            br = (BattleRole)roleList[i];
            
            if (br.logicRole.isRight && !br.isDead)
            {
                rightCount++;
            }
            if (!br.logicRole.isRight && !br.isDead)
            {
                leftCount++;
            }
        }

        updateUIChuzhan(leftCount, rightCount);
    }
    
    /// <summary>
    /// Shows the remaining turns; for example, curTurn 2 gives "3/5" and a 0.6 bar. The label and
    /// bar update only when the turn changes. The first change past turn 0 turns canSkipFirst into
    /// canSkipStart and refreshes the skip button.
    /// </summary>
    public void updateUITurn (int curTurn)
    {
        if (turnProgress == null)
        {
            turnProgress = battleUI.transform.Find("Progress Bar").GetComponent<UISlider>();
        }

    
		if (tmpTurn != curTurn)
		{
			label_turn.text = FountController.GetSelf().getInfo(FountController.instance.TurnNumber)+"\n"+(maxTurn-curTurn)+"/"+maxTurn ;
            turnProgress.sliderValue = Convert.ToSingle(maxTurn - curTurn) / Convert.ToSingle(maxTurn);
			
            //已经打了一个回合就可以让玩家操作速战摔盘
			if (curTurn > 0 && canSkipFirst)
            {
				canSkipStart = true;
                doCheckSkip();
            }
		}
		tmpTurn = curTurn;
	}

	/// <summary>
	/// Attaches the foot effect at the role's local origin. callback is not used.
	/// </summary>
	public void JiaoDiTexiao (GameObject roleSprite, System.Action callback)
	{
		Debug_our.LogError("脚底下的特效");
		if (roleSprite == null)
		{
			return;
		}
		
		GameObject res = (GameObject)GameObject.Instantiate (Resources.Load ("battleAssets/effect2d/jiaodi_texiao"));
		res.transform.parent = roleSprite.transform;
		res.transform.position = new Vector3 (0, 0, 0);		
		res.transform.localPosition = new Vector3 (0, 0, 0);
	}
	/// <summary>
	/// Waits second seconds, then runs action if one is given. showRightPets uses it with
	/// DelayManager's coroutine runner.
	/// </summary>
	IEnumerator goodDelay(float second, Action action)
    {
        yield return new WaitForSeconds(second);
        if (action!=null)
        {
            action();
        }
    }

   /// <summary>
   /// Pet entrance for the left side, before the first command. With no left pet, callback runs at
   /// once. Otherwise a pet card scales up in the centre over 0.68s, the right pets start in
   /// parallel, an entrance effect plays at slot 0 and the pet sprite appears there. 0.1s later a
   /// 3D effect plays, and living left roles get foot effects and the "nenglitisheng" head text.
   /// The last role's text leads to a short petEffect at slot 1 and then a final effect, whose
   /// completion calls callback. With no living left roles, callback is not reached.
   /// </summary>
   private void showLeftPets(Action callback)
    {
		
      if (_sbi.LeftBattlePetList.Count>0)
        {
           if(destroyGm == null)
            {
                destroyGm = new List<GameObject>();
            }
           
          Debug_our.LogError("a");
			// Only the first pet entry is used; its petLevel indexes attwithlv to pick the sprite.
			ChongWuData chongWuData = ChongWuConfigData.getSelf().GetChongWuData(_sbi.LeftBattlePetList[0].petid);
			Action leftPetTexiao = delegate
            {
                GameObject chongwu = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/chongWu/chongWu"));
                destroyGm.Add(chongwu);
                Debug_our.LogError("b");
                Transform chongwuTransform = chongwu.transform;
                chongwuTransform.parent = root.transform;
                chongwuTransform.localPosition = getThePosition(0);
                chongwuTransform.localRotation = Quaternion.identity;
                chongwuTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                Debug_our.LogError("c");
                
                Transform chongWu = chongwuTransform.Find("chongWuSprite");
                chongWu.GetComponent<UISprite>().spriteName = chongWuData.attwithlv[_sbi.LeftBattlePetList[0].petLevel].icon;
                
                Debug_our.LogError("d");
                chongWu.GetComponent<UISprite>().MakePixelPerfect();
                chongWu.localPosition = new Vector3(chongWu.localPosition.x, chongWu.localPosition.y - 20, chongWu.localPosition.z);


                

                Action cb = delegate
                {

                    GameObject chongwuTeXiao3D = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/effect3d/Prefabs/chongWuTexiao"));
                    chongwuTeXiao3D.transform.parent = root.transform;
                    chongwuTeXiao3D.transform.localPosition = getThePosition(0);
                    chongwuTeXiao3D.transform.localScale = Vector3.one;
                    destroyGm.Add(chongwuTeXiao3D);
                    List<BattleRole> brList = new List<BattleRole>();
                    for (int i = 0, max = roleList.Count; i < max; i++)
                    {
                        BattleRole br = (BattleRole)roleList[i];
                        if (!br.isDead && !br.logicRole.isRight)
                        {
                            brList.Add(br);
                        }
                    }
                    if (brList.Count > 0)
                    {
                        for (int i = 0, max = brList.Count; i < max; i++)
                        {
                            GameObject go = brList[i].battleRole;
                            Debug_our.LogError("max>>>>>" + max + "I>>>>>>>>>>" + i);
                            DiZiData ddata = null;
                            if (DiZiCofigData.getSelf().dataDic.TryGetValue(brList[i].logicRole.sbd.id, out ddata))
                            {
                                if (ddata.jiaoditexiao == 1)
                                {
                                    JiaoDiTexiao(go, null);
                                }
                            }
                            if (i == max - 1)
                            {
                                Action CallbackXXX = delegate
                                {
                                    Debug_our.LogError("haha1");

                                    SpriteEffectAnimation heavyAnimation = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_25_suituzhuansheng_faqi", 50, false);
                                    heavyAnimation.effect.transform.localPosition = new Vector3(getThePosition(0).x, getThePosition(0).y, heavyAnimation.effect.transform.localPosition.z);
                                    Quaternion rotateion = heavyAnimation.effect.transform.localRotation;
                                    rotateion.y = 180;
                                    heavyAnimation.effect.transform.localRotation = rotateion;
                                    Debug_our.LogError("haha2");
                                    heavyAnimation.PlayCompleteEvent += delegate(object __object, System.EventArgs arv)
                                    {
                                        Debug_our.LogError("haha3");
                                        heavyAnimation.end();

                                        callback();
                                    };
                                };

                                Action cbChongwu = delegate
                                {

                                    GameObject chongwuLeft = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/effect3d/Prefabs/petEffect"));
                                    chongwuLeft.transform.parent = root.transform;
                                    chongwuLeft.transform.localPosition = new Vector3(getThePosition(1).x, getThePosition(1).y, -200f);
                                    DelayManager.instance.delayToFunction(0.3f,delegate
                                        {
                                        GameObject.Destroy(chongwuLeft);
                                        CallbackXXX();


                                    });

                                };



                                showHeadTxt(brList[i].logicRole.isRight, brList[i].battleRole,"nenglitisheng", 0.05f, cbChongwu);
                            }
                            else
                            {
                                showHeadTxt(brList[i].logicRole.isRight, brList[i].battleRole,"nenglitisheng", 0.05f, null);
                            }


                        }
                    }

                };
                DelayManager.instance.delayToFunction(0.1f, cb);



            };




            GameObject shouyeDixia = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/chongWu/chongWuEffect"));

            Transform petEffectTransform = shouyeDixia.transform;

            petEffectTransform.parent = root.transform;

            petEffectTransform.localPosition = new Vector3(0, 0, -200f);
            petEffectTransform.localScale = new Vector3(1, 1, 1);
            petEffectTransform.localRotation = Quaternion.identity;
            petEffectTransform.Find("chongwuParent").localScale = new Vector3(0.1f, 0.1f, 0.1f);
            petEffectTransform.Find("chongwuParent/chongWu").GetComponent<UISprite>().spriteName = chongWuData.attwithlv[_sbi.LeftBattlePetList[0].petLevel].icon;


            petEffectTransform.Find("chongwuParent/chongWu").GetComponent<UISprite>().MakePixelPerfect();
            petEffectTransform.Find("chongwuParent/chongWuBg").GetComponent<UISprite>().spriteName = chongWuData.attwithlv[_sbi.LeftBattlePetList[0].petLevel].icon+"_bg";

            petEffectTransform.Find("chongwuParent/chongWuBg").GetComponent<UISprite>().MakePixelPerfect();
           TweenScale tweenLeft = TweenScale.Begin(petEffectTransform.Find("chongwuParent").gameObject, 0.68f, new Vector3(1.3f, 1.3f, 1.3f));
            tweenLeft.onFinished = delegate (UITweener a)
            {
                Destroy(petEffectTransform.gameObject);
              // The right pets run alongside and do not gate the battle start, since null is
              // passed as their callback.
              showRightPets(null);
                SpriteEffectAnimation chuchangTexiao = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_12_chuchang", 50, false);
                chuchangTexiao.effect.transform.localPosition = new Vector3(getThePosition(0).x, getThePosition(0).y, chuchangTexiao.effect.transform.localPosition.z);

               
                    Quaternion rotation = chuchangTexiao.effect.transform.localRotation;
                    rotation.y = 180;
                    chuchangTexiao.effect.transform.localRotation = rotation;
                

               

                chuchangTexiao.PlayCompleteEvent += delegate (object __object, System.EventArgs arv)
                {

                    chuchangTexiao.end();
                    leftPetTexiao();
                };


            };
        }
        else
        {
            callback();
        }


        
    }
    /// <summary>
    /// Mirror of showLeftPets for the right side, at ids 100 and 101 with a negative x scale. It
    /// has no centre card and no foot effects. callback is null-checked, and nothing happens when
    /// there is no right pet.
    /// </summary>
    private void showRightPets(Action callback)
    {
        
        if (_sbi.RightBattlePetList.Count > 0)
        {
            if (destroyGm == null)
            {
                destroyGm = new List<GameObject>();
            }


            Debug_our.LogError("a");
            ChongWuData chongWuData = ChongWuConfigData.getSelf().GetChongWuData(_sbi.RightBattlePetList[0].petid);
            Action rightPetTexiao = delegate
            {
                GameObject chongwu = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/chongWu/chongWu"));
                destroyGm.Add(chongwu);
                Debug_our.LogError("b");
                Transform chongwuTransform = chongwu.transform;
                chongwuTransform.parent = root.transform;
                chongwuTransform.localPosition = getThePosition(100);
                chongwuTransform.localRotation = Quaternion.identity;
                chongwuTransform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
                Transform chongWu = chongwuTransform.Find("chongWuSprite");
                chongWu.GetComponent<UISprite>().spriteName = chongWuData.attwithlv[_sbi.RightBattlePetList[0].petLevel].icon;
                
                Debug_our.LogError("d");
                chongWu.GetComponent<UISprite>().MakePixelPerfect();
				chongWu.localPosition = new Vector3(chongWu.localPosition.x,chongWu.localPosition.y - 20,chongWu.localPosition.z);

				
				Action cb = delegate
				{
					
					GameObject chongwuTeXiao3D = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/effect3d/Prefabs/chongWuTexiao"));
					chongwuTeXiao3D.transform.parent = root.transform;
					chongwuTeXiao3D.transform.localPosition = getThePosition(100);
					chongwuTeXiao3D.transform.localScale = Vector3.one;
					destroyGm.Add(chongwuTeXiao3D);
					List<BattleRole> brList = new List<BattleRole>();
					for (int i = 0, max = roleList.Count; i < max; i++)
					{
						BattleRole br = (BattleRole)roleList[i];
						if (!br.isDead && br.logicRole.isRight)
						{
							brList.Add(br);
						}
					}
					if (brList.Count > 0)
					{
						for (int i = 0, max = brList.Count; i < max; i++)
						{
							GameObject go = brList[i].battleRole;
							Debug_our.LogError("max>>>>>" + max + "I>>>>>>>>>>" + i);
							
							if (i == max - 1)
							{
	                            Action CallbackXXX = delegate
	                            {
	                                Debug_our.LogError("haha1");
	                                
	                                SpriteEffectAnimation heavyAnimation = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_25_suituzhuansheng_faqi", 50, false);
	                                heavyAnimation.effect.transform.localPosition = new Vector3(getThePosition(100).x, getThePosition(100).y, heavyAnimation.effect.transform.localPosition.z);
	                                Quaternion rotateion = heavyAnimation.effect.transform.localRotation;
	                                rotateion.y = 180;
	                                heavyAnimation.effect.transform.localRotation = rotateion;
	                                Debug_our.LogError("haha2");
	                                heavyAnimation.PlayCompleteEvent += delegate (object __object, System.EventArgs arv)
	                                {
	                                    Debug_our.LogError("haha3");
	                                    heavyAnimation.end();

	                                    if (callback!=null)
	                                    {
	                                        callback();
	                                    }
	                                };
	                            };

	                            Action cbChongwu = delegate
	                            {

	                                GameObject chongwuLeft = (GameObject)GameObject.Instantiate(Resources.Load("battleAssets/effect3d/Prefabs/petEffect"));
	                                chongwuLeft.transform.parent = root.transform;
	                                chongwuLeft.transform.localPosition = new Vector3(getThePosition(101).x, getThePosition(101).y, -200f);
	                                DelayManager.instance.StartCortine2(goodDelay(0.3f, delegate
	                                   {
	                                       GameObject.Destroy(chongwuLeft);
	                                       CallbackXXX();
	                                   }));
	                                

	                            };

	                            showHeadTxt(brList[i].logicRole.isRight, brList[i].battleRole,"nenglitisheng", 0.1f, cbChongwu);
	                        }
	                        else
	                        {
	                            showHeadTxt(brList[i].logicRole.isRight, brList[i].battleRole,"nenglitisheng", 0.1f, null);
	                        }
	                        
							
						}
					}
					
				};
	            cb();
	            
	        };




	        SpriteEffectAnimation chuchangTexiao = new SpriteEffectAnimation(BattleManager.getSelf().root, "picture_12_chuchang", 50, false);
	        chuchangTexiao.effect.transform.localPosition = new Vector3(getThePosition(100).x, getThePosition(100).y, chuchangTexiao.effect.transform.localPosition.z);


	        Quaternion rotation = chuchangTexiao.effect.transform.localRotation;
	        rotation.y = 180;
	        chuchangTexiao.effect.transform.localRotation = rotation;


	            

	        chuchangTexiao.PlayCompleteEvent += delegate (object __object, System.EventArgs arv)
	        {
	            chuchangTexiao.end();
	            rightPetTexiao();
	        };
        }



    }

    /// <summary>
    /// Runs when the opening fades, and any dialog, end. Virtual battles start at once; server
    /// battles play the pet entrances first. next destroys the pet objects, stops the CombatZi
    /// animation and calls startBattle.
    /// </summary>
    private void onTurnPlayOver()
    {
		Debug_our.LogError("开始战斗》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》。。。》》》》》》》》》》》》》》》》》》。"+_sbi.LeftBattlePetList.Count);
		
		Action next = delegate 
        {
			if(destroyGm!=null&&destroyGm.Count>0)
			{
				for (int i = 0,max = destroyGm.Count; i < max; i++)
				{
					if(destroyGm[i].gameObject!=null)
					{
						Destroy(destroyGm[i]);
					}
				}
			}
			// Any exception from stopping the animation is ignored, so startBattle still runs.
			try{
				combatZi.animation.Stop();
			}catch{}
			
			startBattle();
		};
		if (isVirtualBattle)
		{
			next();
		}
		else
		{
			// If showLeftPets throws before its callback is wired, next still starts the battle,
			// and the exception is then rethrown.
			try
			{
				showLeftPets(next);
			}
			catch (Exception)
			{
				next();
				throw;
			}
		}
    }

	/// <summary>
	/// Plays the header portrait's hit animation: Slot2 for right roles, Slot1 for left roles.
	/// </summary>
	private void shakeHead (bool isRight)
	{
		if (isRight)
		{
			target_animation.animation.Play ();
		}
		else
		{
			source_animation.animation.Play ();
		}
	}

	/// <summary>
	/// Fills both header slots at once. Ids with five digits read quality from the DiZi table, and
	/// all others from the GuaiWu table. The quality colors the name, picks a white outline above 1
	/// and a black one otherwise, and selects the frame through SetUISprite. At quality 5 or 6 it
	/// shows the biaozhi badge with taozhuang7 or taozhuang5.
	/// </summary>
	public void updateUIBattleRoleName (string source, string sourceId, string target, string targetId,int sid,int tid)
	{
		int qa;
		
		if (sid.ToString().Length == 5)
		{

			qa = DiZiCofigData.getSelf().dataDic[sid].quality;;
		
			label_source_name.text = KindUtil.getQualityColor (DiZiCofigData.getSelf().dataDic[sid].quality) + source;
		}
		else
		{
			qa = GuaiWuConfigData.getSelf().getGuaiWuData(sid).quality;
			label_source_name.text = KindUtil.getQualityColor (GuaiWuConfigData.getSelf().getGuaiWuData(sid).quality) + source;
		}
		
		int qb;
		
		if (tid.ToString().Length == 5)
		{
			qb = DiZiCofigData.getSelf().dataDic[tid].quality;
			label_target_name.text = KindUtil.getQualityColor (DiZiCofigData.getSelf().dataDic[tid].quality) + target;
		}
		else
		{
			qb = GuaiWuConfigData.getSelf().getGuaiWuData(tid).quality;
			label_target_name.text = KindUtil.getQualityColor (GuaiWuConfigData.getSelf().getGuaiWuData(tid).quality) + target;
		}

		if (qa>1)
		{
			label_source_name.effectColor = Color.white;
		}
		else
		{
			label_source_name.effectColor = Color.black;
		}
		if (qb>1)
		{
			label_target_name.effectColor = Color.white;
		}
		else
		{
			label_target_name.effectColor = Color.black;
		}
		sourceTex.mainTexture = (Texture2D)Resources.Load ("role/" + sourceId + "/" + sourceId + "_touxiang");
		targetTex.mainTexture = (Texture2D)Resources.Load ("role/" + targetId + "/" + targetId + "_touxiang");
		
		SetUISprite (battleUI.transform.Find ("Slot1/Animate/Sprite (MPXX0039)"), qa);
		
		// Above quality 6 the badge is shown with whatever sprite it already has.
		if (qa > 4)
		{
			battleUI.transform.Find ("Slot1/Animate/biaozhi").gameObject.SetActive (true);
			if (qa == 5)
			{
				battleUI.transform.Find ("Slot1/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang7";
			}
			else if (qa == 6)
			{
				battleUI.transform.Find ("Slot1/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang5";
			}
		}
		else
		{
			battleUI.transform.Find ("Slot1/Animate/biaozhi").gameObject.SetActive (false);
		}
		
		SetUISprite (battleUI.transform.Find ("Slot2/Animate/Sprite (MPXX0039)"), qb);
		
		if (qb > 4)
		{
			battleUI.transform.Find ("Slot2/Animate/biaozhi").gameObject.SetActive (true);
			if (qb == 5)
			{
				battleUI.transform.Find ("Slot2/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang7";
			}
			else if (qb == 6)
			{
				battleUI.transform.Find ("Slot2/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang5";
			}
		}
		else
		{
			battleUI.transform.Find ("Slot2/Animate/biaozhi").gameObject.SetActive (false);
		}
		
	}

	/// <summary>
	/// Fills one header slot and empties the other slot's name label. Quality handling matches the
	/// two-slot overload, and the portrait loads from role/{id}/{id}_touxiang.
	/// </summary>
	public void updateUIBattleRoleName (string name, string id, bool isRight,int iid)
	{
		if (isRight)
		{
			label_source_name.text = "";
			label_target_name.text = name;
			
			int qa;
			
			if (iid.ToString().Length == 5)
			{
				qa = DiZiCofigData.getSelf().dataDic[iid].quality;;
				label_target_name.text = KindUtil.getQualityColor (qa) + name;
			}
			else
			{
				qa = GuaiWuConfigData.getSelf().getGuaiWuData(iid).quality;
				label_target_name.text = KindUtil.getQualityColor (qa) + name;
			}

			if (qa>1)
			{
				label_target_name.effectColor = Color.white;
			}
			else
			{
				label_target_name.effectColor = Color.black;
			}
			
			
			targetTex.mainTexture = (Texture2D)Resources.Load ("role/" + id + "/" + id + "_touxiang");
			
			SetUISprite (battleUI.transform.Find ("Slot2/Animate/Sprite (MPXX0039)"), qa);
			
			if (qa > 4)
			{
				battleUI.transform.Find ("Slot2/Animate/biaozhi").gameObject.SetActive (true);
				if (qa == 5)
				{
					battleUI.transform.Find ("Slot2/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang7";
				}
				else if (qa == 6)
				{
					battleUI.transform.Find ("Slot2/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang5";
				}
			}
			else
			{
				battleUI.transform.Find ("Slot2/Animate/biaozhi").gameObject.SetActive (false);
			}
			
		}
		else
		{
			label_source_name.text = name;
			label_target_name.text = "";
			int qa;
			
			if (iid.ToString().Length == 5)
			{
				qa = DiZiCofigData.getSelf().dataDic[iid].quality;
				label_source_name.text = KindUtil.getQualityColor (DiZiCofigData.getSelf().dataDic[iid].quality) + name;
				

			}
			else
			{
				qa = GuaiWuConfigData.getSelf().getGuaiWuData(iid).quality;
				label_source_name.text = KindUtil.getQualityColor (GuaiWuConfigData.getSelf().getGuaiWuData(iid).quality) + name;
			}

			if (qa>1)
			{
				label_source_name.effectColor = Color.white;
			}
			else
			{
				label_source_name.effectColor = Color.black;
			}
			
			
			
			sourceTex.mainTexture = (Texture2D)Resources.Load ("role/" + id + "/" + id + "_touxiang");
			
			SetUISprite (battleUI.transform.Find ("Slot1/Animate/Sprite (MPXX0039)"), qa);
			
			if (qa > 4)
			{
				battleUI.transform.Find ("Slot1/Animate/biaozhi").gameObject.SetActive (true);
				if (qa == 5)
				{
					battleUI.transform.Find ("Slot1/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang7";
				}
				else if (qa == 6)
				{
					battleUI.transform.Find ("Slot1/Animate/biaozhi/zi").GetComponent<UISprite> ().spriteName = "taozhuang5";
				}
			}
			else
			{
				battleUI.transform.Find ("Slot1/Animate/biaozhi").gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Pops a word sprite above a role. Number2 is parented to the role at local (0, 70, 0) and
	/// scaled 1.5, or 2.5 for the first key. Its callback runs through HeadTxtEffectControl after
	/// delay. A null role returns without calling callback.
	/// </summary>
	public void showHeadTxt (bool isMirror, GameObject roleSprite, string txt, float delay, System.Action callback)
	{
		Debug_our.LogError ("进来啦");
		
		if (roleSprite == null)
		{
			
			return;
		}
		GameObject res = (GameObject)GameObject.Instantiate (Resources.Load ("UI/element/Number2")); 
		res.transform.parent = roleSprite.transform;
		res.transform.position = new Vector3 (0, 0, 0);
		
		res.transform.localPosition = new Vector3 (0, 70, 0);
		// isMirror gives a negative x scale, which cancels the flip of a right-side role so the
		// sprite reads the right way round.
		if (isMirror)
		{
			res.transform.localScale = new Vector3 (-1.5f, 1.5f, 1.5f);
		}
		else
		{
			res.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		}
		
		GameObject resbg = res.transform.Find ("Number2").gameObject;
		
		UISprite spnumber = (UISprite)resbg.transform.Find ("txt").GetComponent ("UISprite");
		
		string spriteName = "";
		
		// Unknown txt values leave the sprite name empty.
		if (txt == "暴击")
		{
			spriteName = "baoji";
			res.name = "暴击";

			if (isMirror)
			{
				res.transform.localScale = new Vector3 (-2.5f, 2.5f, 2.5f);
			}
			else
			{
				res.transform.localScale = new Vector3 (2.5f, 2.5f, 2.5f);
			}

		}
		else if (txt == "反击")
		{
			spriteName = "fanji";
			res.name = "反击";
		}
		else if (txt == "化解")
		{
			spriteName = "huajian";
			res.name = "化解";
		}
		else if (txt == "闪避")
		{
			spriteName = "shanbi";
			res.name = "闪避";
		}
		else if (txt == "无序")
		{
			spriteName = "wuxu";
			res.name = "无序";
		}
		else if (txt == "nenglitisheng")
		{
			spriteName = "nenglitisheng";
			res.name = "能力提升";
		}
		
		spnumber.spriteName = spriteName;
		HeadTxtEffectControl txtEffect = resbg.AddComponent<HeadTxtEffectControl> ();
		txtEffect.play (delay, callback);
	}

	/// <summary>
	/// Pops damage digits above a role after shaking the matching header portrait. With prefix P
	/// and damage 345, the flag shows P_minus, and the children "0", "1" and "2" show P_3, P_4 and
	/// P_5. The prefab needs one numbered child per digit.
	/// </summary>
	public void showHeadBlood (bool isMirror, GameObject roleSprite, int damage, string prefix, float delay, System.Action callback)
	{
		shakeHead (isMirror);
		
		GameObject res = (GameObject)GameObject.Instantiate (Resources.Load ("UI/element/Number1")); 
		res.transform.parent = roleSprite.transform;
		res.transform.position = new Vector3 (0, 0, 0);
		res.transform.localPosition = new Vector3 (0, 70, -50);
		if (isMirror)
		{
			res.transform.localScale = new Vector3 (-1, 1, 1);
		}
		else
		{
			res.transform.localScale = new Vector3 (1, 1, 1);
		}
		
		
		GameObject resbg = res.transform.Find ("Number1").gameObject;
		
		UISprite spflag = (UISprite)resbg.transform.Find ("flag").GetComponent ("UISprite");
		spflag.spriteName = prefix + "_minus";
		
		
		string dmg = damage.ToString ();
		
		char[] chDmg = dmg.ToCharArray ();
		
		for (int i = 0; i < chDmg.Length; ++i)
		{
			UISprite spnumber = (UISprite)resbg.transform.Find (i + "").GetComponent ("UISprite");
			spnumber.gameObject.transform.gameObject.SetActive (true);
			spnumber.spriteName = prefix + "_" + chDmg [i];
		}
		
		HeadTxtEffectControl txtEffect = resbg.AddComponent<HeadTxtEffectControl> ();
		txtEffect.play (delay, callback);
	}

	/// <summary>
	/// Target for effect-end messages; destroys the finished object.
	/// </summary>
	public void onZiOver (GameObject obj)
	{
		Destroy (obj);
	}
	
	/// <summary>
	/// Maps quality to a frame sprite name: 0 and 1 give "17", 2 gives "19", 3 gives "18" and 4
	/// gives "16". Any other value clears the name.
	/// </summary>
	private void SetUISprite (Transform trans, int quality)
	{
		string spriteName = string.Empty;
		switch (quality)
		{
		case 0:
		case 1:
			spriteName = "17";
			break;
		case 2:
			spriteName = "19";
			break;
		case 3:
			spriteName = "18";
			break;
		case 4:
			spriteName = "16";
			break;
		default:
			break;
		}
		trans.GetComponent<UISprite> ().spriteName = spriteName;
	}
}
