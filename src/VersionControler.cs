/*
 * Downloads a tab-separated version list, picks the row for the running platform, and either lets
 * startup continue or shows a blocking dialog. checkTheBigVersion stores the continuation and
 * starts the download; Update polls it every frame through the DowloadbBegain state and gives up
 * after about ten seconds. Parsed rows fill aLLVersions, which then sets the platform ID, resource
 * URL, pay URL and back-key flag before Finalcheck compares currentLevel with the row's minimum
 * level. Passing runs the stored callback; failing either fetches a per-channel download list,
 * polled by DownloadMultiChannelUpdate, or goes straight to showtip, which builds the dialog from
 * the shared flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
public class VersionControler : MonoBehaviour
{
	/// <summary>
	/// Appended to ResourceLoader's base URL, then its URL suffix, to form the version list
	/// address.
	/// </summary>
	private const string VersionTxtName="version.txt";
	/// <summary>
	/// Start time shared by both downloads; each start overwrites it, and both timeouts compare
	/// whole seconds against it.
	/// </summary>
	private float time;
	/// <summary>
	/// Continuation run by Finalcheck only when the level check passes; no failure path calls it.
	/// </summary>
	private Action callBack;
	private WWW versionTxt;
	/// <summary>
	/// Set once a result is known, by the timeout or by Finalcheck; showtip shows the update or
	/// no-network dialog only when this is set and IsTheVersionOK is false.
	/// </summary>
	[HideInInspector]
	public bool HadChecked;
	/// <summary>
	/// Parsed rows keyed by platform type. The first row per key wins and nothing clears the
	/// dictionary, so a repeated check keeps the earlier rows. UC and YiJieBaidu read the YIJIE
	/// entry.
	/// </summary>
	private Dictionary<PlatformSelector.platformTypes,versionItem>aLLVersions;
	[HideInInspector]
	public bool IsTheVersionOK;
	/// <summary>
	/// Set when the package name is empty or has no matching row; showtip then shows the package
	/// error dialog, which takes precedence over the other dialogs.
	/// </summary>
	private bool hasPackageNameError = false;

	public string VersionString="3.4.8";
	/// <summary>
	/// Compared with the row's minimum level in Finalcheck: the check passes when currentLevel
	/// &gt;= minlevel.
	/// </summary>
	public int currentLevel=8;

	private WWW mMultichannelFile;
	private string mMultichannelFileName = string.Empty;
	/// <summary>
	/// Set when the channel list times out; showtip treats it like a network failure and clears it
	/// again.
	/// </summary>
	private bool mMultiChannelOutofTime = false;
	/// <summary>
	/// -1 idle, 1 while the channel list is downloading; DownloadMultiChannelUpdate acts only on 1.
	/// </summary>
	private int mBegainDownloadMultichannelFile = -1;
	/// <summary>
	/// Column layout of a row: 0 id, 1 platform name, 2 version, 3 update URL, 4 minimum level, 5
	/// port, 6 resource URL, 7 package name, 8 pay URL, 9 back-key flag ("1" means true).
	/// </summary>
	public class versionItem
	{
		public PlatformSelector.platformTypes TPlatformType;
		public int id=-1;
		public string platformName=string.Empty;
		public string VersionString;
		public string URL;
		public string PackageName=string.Empty;
		public int minlevel=-1;
		public int platformPort=511;
		public string resourceURL=string.Empty;
		public string payURL=string.Empty;
		public bool IsSupportTheBackKey=false;
	}
	/// <summary>
	/// Version download state polled by Update: -1 idle, 1 waiting, 2 timed out, 3 parsed. showtip
	/// reads 2 as a network failure, and the update button does nothing in that state.
	/// </summary>
	private int DowloadbBegain=-1;
	/// <summary>
	/// Base URL captured before the platform row replaces ResourceLoader's, so the channel list is
	/// fetched from the same place as version.txt.
	/// </summary>
	private string ResourceURL=string.Empty;
	public static VersionControler Instance=null;
	/// <summary>
	/// Static access point; the last component to wake replaces any earlier one.
	/// </summary>
	private void Awake()
	{
		Instance=this;
	}
	/// <summary>
	/// Entry point: shows the loading screen at 25% and starts the download. The callback runs
	/// later, from Update through Finalcheck, and only if the version is accepted.
	/// </summary>
	public void checkTheBigVersion(Action callBack)
	{
		this.callBack=callBack;
		LoadingControler.getSelf().showSelf(true);
		LoadingControler.getSelf().showContent(0.25f,InsideFountController.instance.getInfo(InsideFountController.instance.zhengzaiheduibanbenhao));
		StartCoroutine(startDowloadVersionList());

	}
	/// <summary>
	/// Resets the result, records the start time and sets state 1 so Update starts polling; the
	/// parsing and the timeout are handled in Update, which checks isDone each frame.
	/// </summary>
	private IEnumerator startDowloadVersionList()
	{
		IsTheVersionOK=false;
		time=Time.realtimeSinceStartup;
		DowloadbBegain=1;
		ResourceURL = ResourceLoader.instance.ResourceURL;
		versionTxt=new WWW (ResourceLoader.instance.ResourceURL+VersionTxtName+ResourceLoader.GetTheSuffixOfURL());
		yield return versionTxt;
	}

	/// <summary>
	/// Builds the version dialog under GUIManage. For the SDK platforms listed first, a package
	/// name error wins and its button quits. Otherwise, once a failed check is recorded, a timeout
	/// (state 2 or the channel flag) gives a no-network dialog that quits, and anything else gives
	/// an update dialog showing both versions whose button opens the row's URL. With no flag set it
	/// does nothing, and each call instantiates a new dialog.
	/// </summary>
	private void showtip()
	{
		if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC || PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE || PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan || 
			PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo ||PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu)
		{
			if(hasPackageNameError)
			{				
				LoadingControler.getSelf().showSelf(false);
				PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateDi",false);
				GameObject p=Instantiate(Resources.Load("UI/VersionTips"))as GameObject;
				Transform t=p.transform; 
				// Reset the local transform after reparenting so the dialog sits at the GUI root's
				// origin with unit scale.
				t.parent=GUIManage.Instance.transform;
				t.localPosition=Vector3.zero;
				t.localRotation=Quaternion.identity;
				t.localScale=Vector3.one;
				VersionUICtroler ctroler=p.GetComponent<VersionUICtroler>();
				if(ctroler!=null)
				{
					ctroler.setTitle(InsideFountController.instance.getInfo(InsideFountController.instance.tixing),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.baomingneibucuowu),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.queding));
					ctroler.dangqianbanben.text=InsideFountController.instance.getInfo(InsideFountController.instance.baomingneibucuowu);
					ctroler.zuixinbanben.text=string.Empty;
					ctroler.GETtheNewestVersionAction=()=>{
						Debug_our.LogError("退出游戏");
						Application.Quit();
					};
				}
			}
			else if((!IsTheVersionOK &&HadChecked) || mMultiChannelOutofTime)
			{				
				LoadingControler.getSelf().showSelf(false);
				PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateDi",false);
				GameObject p=Instantiate(Resources.Load("UI/VersionTips"))as GameObject;
				Transform t=p.transform;
				t.parent=GUIManage.Instance.transform;
				t.localPosition=Vector3.zero;
				t.localRotation=Quaternion.identity;
				t.localScale=Vector3.one;
				VersionUICtroler ctroler=p.GetComponent<VersionUICtroler>();
				if(ctroler!=null)
				{
					ctroler.dangqianbanben.text=VersionString;
					// Clearing the flag means a later call falls back to the update dialog unless
					// state 2 still holds.
					if(DowloadbBegain==2 || mMultiChannelOutofTime){
						mMultiChannelOutofTime = false;
						ctroler.setTitle(InsideFountController.instance.getInfo(InsideFountController.instance.tixing),
						                 InsideFountController.instance.getInfo(InsideFountController.instance.meiyouwangluo),
						                 InsideFountController.instance.getInfo(InsideFountController.instance.queding));
						ctroler.dangqianbanben.text=InsideFountController.instance.getInfo(InsideFountController.instance.lianwangshibai);
						ctroler.zuixinbanben.text=string.Empty;
						ctroler.GETtheNewestVersionAction=()=>{
							Debug_our.LogError("退出游戏");
							Application.Quit();
						};
					}
					else{
					ctroler.setTitle(InsideFountController.instance.getInfo(InsideFountController.instance.gengxintishi),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.faxianxinbanben),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.qianwanggengxin));
					ctroler.dangqianbanben.text=InsideFountController.instance.getInfo(InsideFountController.instance.dangqianyouxibanben)+": "+VersionString;
						// UC and YiJieBaidu look up the YIJIE row, matching the key the parser
						// stored it under.
						var type  = PlatformSelector.Instance.type;
						if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
						{
							type = PlatformSelector.platformTypes.YIJIE;
						}
						// Without a row the latest-version label shows an error text and the
						// button below does nothing.
						if(aLLVersions != null && aLLVersions.ContainsKey(type)){
							ctroler.zuixinbanben.text = InsideFountController.instance.getInfo(InsideFountController.instance.zuixinyouxibanben)+": "+aLLVersions[type].VersionString;
						}
						else{
							ctroler.zuixinbanben.text = InsideFountController.instance.getInfo(InsideFountController.instance.weizhicuowu);
						}
						// The lambda reads aLLVersions and DowloadbBegain when clicked, so a URL
						// replaced after the dialog opens is the one used.
						ctroler.GETtheNewestVersionAction=()=>{
							if(DowloadbBegain != 2){
								if(aLLVersions != null && aLLVersions.ContainsKey(type))
								{
									string url = aLLVersions[type].URL;
									if(url != "-1"){
										Debug_our.LogError("geng xin version url :"+url);
										Application.OpenURL(url);
									}
								}
							}
						};
					}
				}
			}
		}
		else if((!IsTheVersionOK && HadChecked) || mMultiChannelOutofTime)
		{
			LoadingControler.getSelf().showSelf(false);
			PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateDi",false);
			GameObject p=Instantiate(Resources.Load("UI/VersionTips"))as GameObject;
			Transform t=p.transform;
			t.parent=GUIManage.Instance.transform;
			t.localPosition=Vector3.zero;
			t.localRotation=Quaternion.identity;
			t.localScale=Vector3.one;
			VersionUICtroler ctroler=p.GetComponent<VersionUICtroler>();
			if(ctroler!=null)
			{
				ctroler.dangqianbanben.text=VersionString;
				if( DowloadbBegain == 2 || mMultiChannelOutofTime){
					mMultiChannelOutofTime = false;
					ctroler.setTitle(InsideFountController.instance.getInfo(InsideFountController.instance.tixing),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.meiyouwangluo),
					                 InsideFountController.instance.getInfo(InsideFountController.instance.queding));
					ctroler.dangqianbanben.text=InsideFountController.instance.getInfo(InsideFountController.instance.lianwangshibai);
					ctroler.zuixinbanben.text=string.Empty;
					ctroler.GETtheNewestVersionAction=()=>{
						Debug_our.LogError("退出游戏");
						Application.Quit();
					};
				}
				else{
				ctroler.setTitle(InsideFountController.instance.getInfo(InsideFountController.instance.gengxintishi),
				                 InsideFountController.instance.getInfo(InsideFountController.instance.faxianxinbanben),
				                 InsideFountController.instance.getInfo(InsideFountController.instance.qianwanggengxin));
				ctroler.dangqianbanben.text=InsideFountController.instance.getInfo(InsideFountController.instance.dangqianyouxibanben)+": "+VersionString;
					var type  = PlatformSelector.Instance.type;
					if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
					{
						type = PlatformSelector.platformTypes.YIJIE;
					}
					if(aLLVersions != null && aLLVersions.ContainsKey(type)){
						ctroler.zuixinbanben.text = InsideFountController.instance.getInfo(InsideFountController.instance.zuixinyouxibanben)+": "+aLLVersions[type].VersionString;
					}
					else{
						ctroler.zuixinbanben.text = InsideFountController.instance.getInfo(InsideFountController.instance.weizhicuowu);
					}
					ctroler.GETtheNewestVersionAction=()=>{
						if(DowloadbBegain != 2){
							if(aLLVersions != null && aLLVersions.ContainsKey(type))
							{
								string url = aLLVersions[type].URL;
								if(url != "-1"){
									Debug_our.LogError("geng xin version url :"+url);
									Application.OpenURL(url);
								}
							}
						}
					};
					}
			}
		}
	}

	/// <summary>
	/// Polls the version download while the state is 1, then polls the channel list download every
	/// frame.
	/// </summary>
	private void Update()
	{
		if(DowloadbBegain==1)
		{
			// Whole seconds are compared: started at 3.9 s, at 14.0 s it reads 14 - 3 = 11 > 10
			// and times out after 10.1 s; started at 3.0 s it waits until 14.0 s, a full 11 s.
			if((int)Time.realtimeSinceStartup-(int)time>10)
			{
				//超过十秒，等待时间过长。
				DowloadbBegain=2;
				IsTheVersionOK=false;
				HadChecked=true;


				showtip();
				return;
			}
			else
			{
				// A request that finishes with an error never passes this test, so it stays in
				// state 1 and ends through the timeout above.
				if(versionTxt!=null && versionTxt.isDone && versionTxt.error==null)
				{					
					// Moving to state 3 stops further polling, so the list is parsed once per
					// check.
					DowloadbBegain=3;
					// The type is changed on PlatformSelector itself, so every later lookup here
					// and any other reader sees YIJIE.
					if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.YIJIE_ZHIXUAN)
					{
						PlatformSelector.Instance.type=PlatformSelector.platformTypes.YIJIE;
					}
					string txt=Encoding.UTF8.GetString(versionTxt.bytes);
					// Rows are split on '\n' only; both parsers below start at index 1, skipping
					// row 0 as a header.
					string[] sz=txt.Split('\n');
					
					Debug_our.LogError("一共有多少行》》"+sz.Length);
					if(aLLVersions==null)
					{
						aLLVersions=new Dictionary<PlatformSelector.platformTypes, versionItem>();
					}

					// These platforms accept only a row whose package name matches the installed
					// app; all other platforms take every valid row.
					if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE || PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo ||PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
					{
						string packageName = GetThePackageName();
						Debug.Log ("pkg name "+packageName);
						// An empty name shows the package error dialog and ends the check;
						// HadChecked is not set and the callback is not run.
						if(string.IsNullOrEmpty(packageName))
						{
							hasPackageNameError=true;
							showtip();
							return;
						}
						//有包名
						else
						{
							hasPackageNameError=false;
							bool canFindThePackageName=false;
							// Only rows named yijie or ios_ixbero are considered; the first with
							// the right package and a numeric id, level and port is stored, and
							// the loop stops.
							for (int i=1;i<sz.Length;i++)
							{
								string[] rl=sz[i].Split('\t');
								Debug.Log ("rl:"+sz[i]);
								if(rl.Length<10)
								{
									continue;
								}
								if(rl[1]=="yijie" || rl[1] == "ios_ixbero")
								{
									if(rl[7]==GetThePackageName())
									{
										int id, minlevel, port;
										// A non-numeric id, level or port skips the row instead of
										// failing; a level of "x" simply moves on to the next row.
										if(!int.TryParse(rl[0],out id) || !int.TryParse(rl[4],out minlevel) || !int.TryParse(rl[5],out port))
										{
											continue;
										}
										canFindThePackageName=true;
										versionItem item=new versionItem();
										item.id=id;
										item.platformName=rl[1];
										item.TPlatformType=switchTheType(item.platformName);
										item.VersionString = rl[2];
										item.URL = rl[3];
										item.minlevel = minlevel;
										item.platformPort = port;
										item.resourceURL = rl[6];
										item.PackageName = rl[7];
										item.payURL = rl[8];
										item.IsSupportTheBackKey = (rl[9] == "1");
										if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
										{
											Debug.Log("当前配置文件读取的接结果》》"+item.IsSupportTheBackKey);
										}else{
											Debug.Log("当前配置文件读取的接结果》》"+item.IsSupportTheBackKey);
										}

										if(!aLLVersions.ContainsKey(item.TPlatformType))
										{
											aLLVersions.Add(item.TPlatformType,item);
										}
										break;
									}
								}
							}

							Debug.Log("end rl");
							if(canFindThePackageName)//是有该游戏的记录
							{

								hasPackageNameError=false;
								PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
								if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
								{
									type = PlatformSelector.platformTypes.YIJIE;
								}
								{
									// For IOS_IxbeRo a matching row stores itself under
									// IOS_IxbeRo, so this lookup expects the key the row
									// mapped to.
									PlatformSelector.Instance.PlatformID=aLLVersions[type].platformPort;
									ResourceLoader.instance.ResourceURL=aLLVersions[type].resourceURL;

									if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
									{
										// Column 9 is pushed into the UC helper for UC, or into
										// YiJieSDK for the YIJIE types.
										YiJieSDKHelper_UC.Instance.CurrentPlatformSupportTheBackKey = aLLVersions[type].IsSupportTheBackKey;
										Debug_our.Log("当前平台CurrentPlatformSupportTheBackKey》》" + YiJieSDKHelper_UC.Instance.CurrentPlatformSupportTheBackKey);
									}else if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE || PlatformSelector.Instance.type == PlatformSelector.platformTypes.Android_NorvoVan)
									{
										YiJieSDK.Instance.CurrentPlatformSupportTheBackKey = aLLVersions[type].IsSupportTheBackKey;
										Debug_our.Log("当前平台CurrentPlatformSupportTheBackKey》》" + YiJieSDK.Instance.CurrentPlatformSupportTheBackKey);
									}
									// Runs before Finalcheck so the pay URL is in place if
									// Finalcheck hands control back through the callback.
									setPayURL();
									Finalcheck();
								}


							}
							else//没有该游戏的记录
							{
								// A valid package name with no matching row is reported the same
								// way as a missing name.
								hasPackageNameError=true;
								showtip();
							}
						}
					}
					else
					{
						// Every valid row is stored under the type its name maps to; unknown names
						// map to LOCAL, so the first such row becomes the fallback entry.
						for (int i=1;i<sz.Length;i++)
						{
							string[] rl=sz[i].Split('\t');
							if(rl.Length<10)
							{
								continue;
							}
							int id, minlevel, port;
							if(!int.TryParse(rl[0],out id) || !int.TryParse(rl[4],out minlevel) || !int.TryParse(rl[5],out port))
							{
								continue;
							}
							versionItem item=new versionItem();
							item.id=id;
							item.platformName=rl[1];
							item.TPlatformType=switchTheType(item.platformName);
							item.VersionString = rl[2];
							item.URL = rl[3];
							item.minlevel = minlevel;
							item.platformPort = port;
							item.resourceURL = rl[6];
							// Column 7 is ignored here; package names are checked only on the SDK
							// path above.
							item.PackageName = string.Empty;
							item.payURL = rl[8];
							item.IsSupportTheBackKey = (rl[9]=="1");
							if(!aLLVersions.ContainsKey(item.TPlatformType))
							{
								aLLVersions.Add(item.TPlatformType,item);
							}
						}
						// Both setters need either the platform's row or a LOCAL row; with
						// neither, the dictionary lookup throws.
						setPlatformID();
						setPlatformURL();
						
						setPayURL();
						Finalcheck();
					}
				} 
			}    
		}
		// Runs every frame, also after the version list is done, so the channel list is polled on
		// its own.
		DownloadMultiChannelUpdate();
	}

	/*渠道自行下载地址*/
	private IEnumerator startDowloadMultichannelFile()
	{
		time = Time.realtimeSinceStartup;
		mBegainDownloadMultichannelFile = 1;
		mMultichannelFile = new WWW (ResourceURL+mMultichannelFileName+ResourceLoader.GetTheSuffixOfURL());
		yield return mMultichannelFile;
	}

	/// <summary>
	/// Polls the channel list. On timeout it sets the flag and shows the no-network dialog; on
	/// success it reads this device's channel ID, points the update URL at that channel's page and
	/// shows the update dialog. Either way the state returns to -1, so each download is handled
	/// once.
	/// </summary>
	private void DownloadMultiChannelUpdate()
	{
		if(mBegainDownloadMultichannelFile == 1)
		{
			if((int)Time.realtimeSinceStartup - (int)time > 10)
			{
				//超过十秒，等待时间过长。
				Debug_our.LogError("out of time!");
				mMultiChannelOutofTime = true;
				showtip();
				mBegainDownloadMultichannelFile = -1;
			}
			else
			{
				if(mMultichannelFile != null && mMultichannelFile.isDone && mMultichannelFile.error == null)
				{
					Debug_our.LogError("multichannel download successfully!");					
					mBegainDownloadMultichannelFile = -1;
						
					// Only YIJIE supplies a channel ID; elsewhere it stays empty and can match
					// only a row whose first column is empty.
					string channelID = string.Empty;
					if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE) {
						channelID = YiJieSDK.Instance.ChannelID;
					} else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.LOCAL) {
										
					}
					string txt=Encoding.UTF8.GetString(mMultichannelFile.bytes);
					string[] sz=txt.Split('\n');
					// UC and YiJieBaidu write to the YIJIE entry, where their row was stored.
					PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
					if(type == PlatformSelector.platformTypes.YiJieBaidu || type == PlatformSelector.platformTypes.UC)
					{
						type = PlatformSelector.platformTypes.YIJIE;
					}
					// With no row for this channel there is no download page ("-1"): the update
					// dialog still opens, and its button does nothing.
					aLLVersions[type].URL = "-1";
					for(int i = 0; i < sz.Length; i ++)
					{
						string[] rl=sz[i].Split('\t');
						// Columns are channel ID, unused, download URL. The first match replaces
						// the update URL.
						if(rl.Length > 2 && channelID.Equals(rl[0]))
						{
							aLLVersions[type].URL = rl[2];
							break;
						}
					}
					showtip();
				}
			}
		}
	}

	/// <summary>
	/// Accepts when the platform's row exists and currentLevel &gt;= minlevel: 8 against 8 passes,
	/// 8 against 9 fails. A missing row also fails. HadChecked is set before any dialog so showtip
	/// acts on the result.
	/// </summary>
	private void Finalcheck()
	{
		IsTheVersionOK=false;
		PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
		{
			type = PlatformSelector.platformTypes.YIJIE;
		}
		if(aLLVersions.ContainsKey(type))
		{
			versionItem item=aLLVersions[type];
			IsTheVersionOK=currentLevel>=item.minlevel;
		}
		HadChecked=true;
		
		if(!IsTheVersionOK)
		{
			// A row whose update URL is the word multichannel defers the dialog until the
			// per-channel list is fetched; platform name yijie loads multichannel_yijie.txt.
			if(aLLVersions.ContainsKey(type) && aLLVersions[type].URL.Equals("multichannel"))
			{
				mMultichannelFileName = "multichannel_" + aLLVersions[type].platformName.ToString() + ".txt";
				StartCoroutine(startDowloadMultichannelFile());
			}
			else
			{
				showtip();
			}

		}
		else if(callBack!=null)
		{
			callBack();
		}
	}
	/// <summary>
	/// Maps the column 1 name to a platform type; matching is case-sensitive, and any unknown name
	/// becomes LOCAL, sharing that key with a real local row, so whichever comes first is kept.
	/// </summary>
	private PlatformSelector.platformTypes switchTheType(string txt)
	{
		switch(txt)
		{
		case "uc":
			return PlatformSelector.platformTypes.UC;
		case "wandoujia":
			return PlatformSelector.platformTypes.WANDOUJIA;
		case "local":
			return PlatformSelector.platformTypes.LOCAL;
		case "_91":
			return PlatformSelector.platformTypes._91;
		case "tengxun":
			return PlatformSelector.platformTypes.TENGXUN;
		case "aibei":
			return PlatformSelector.platformTypes.AIBEI;
		case "ios_91":
			return PlatformSelector.platformTypes.IOS_91;
		case "ios_pp":
			return PlatformSelector.platformTypes.IOS_PP;
		case "ios_tbtui":
			return PlatformSelector.platformTypes.IOS_TBTUI;
		case "ios_haima":
			return PlatformSelector.platformTypes.IOS_HAIMA;
		case "ios_aibei":
			return PlatformSelector.platformTypes.IOS_AIBEI;
		case "ios_itools":
			return PlatformSelector.platformTypes.IOS_ITOOLS;
		case "ios_kuaiyong":
			return PlatformSelector.platformTypes.IOS_KUAIYONG;
		case "ios_xy":
			return PlatformSelector.platformTypes.IOS_AIBEIXY;
		case "android_Fans":
			return PlatformSelector.platformTypes.NEW_A_YXF;
		case "qihoo360":
			return PlatformSelector.platformTypes.QIHOO360;
		case "changba":
			return PlatformSelector.platformTypes.CHANGBA;
		case "wandoujianew":
			return PlatformSelector.platformTypes.WANDOUJIA_NEW;
		case "ios_changba":
			return PlatformSelector.platformTypes.IOS_CHANGBA;
		case "android_2345":
			return PlatformSelector.platformTypes.ANDROID_2345;
		case "android_chukong":
			return PlatformSelector.platformTypes.ANDROID_CHUKONG;
		case "android_zhonghuawannianli":
			return PlatformSelector.platformTypes.ANDROID_ZHONGHUAWANNIANLI;
		case "android_zhuodashi":
			return PlatformSelector.platformTypes.ANDROID_ZHUODASHI;
		case "ios_tailandappstore":
			return PlatformSelector.platformTypes.IOS_TAILANDAPPSTORE;
		case "android_tailand_google_play":
			return PlatformSelector.platformTypes.ANDROID_TAILAND_GOOGLE_PLAY;
		case "android_tailand_google_play_fixed_bug":
			return PlatformSelector.platformTypes.ANDROID_TAILAND_GOOGLE_PLAY_FIXED_BUG;
		case "android_vietam":
			return PlatformSelector.platformTypes.ANDROID_VIETAM;
		case "ios_vietamappstore":
			return PlatformSelector.platformTypes.IOS_VIETAMAPPSTORE;
		case "ios_vietam_prison_break":
			return PlatformSelector.platformTypes.IOS_VIETAM_PRISON_BREAK;
		case "ios_appfame":
			return PlatformSelector.platformTypes.IOS_APPFAME;
		case "ios_yunding_renzhelianmeng":
			return PlatformSelector.platformTypes.iOS_YunDing_RenZheLianMeng;
		case "ios_appfame_sgp":
			return PlatformSelector.platformTypes.IOS_APPFAME_SGP;
		case "ios_appfame_yy":
			return PlatformSelector.platformTypes.IOS_APPFAME_YY;
		case "ios_yunding_portuguese":
			return PlatformSelector.platformTypes.iOS_YunDing_Portuguese;
		case "ios_appfame_complex_font":
			return PlatformSelector.platformTypes.IOS_APPFAME_COMPLEX_FONT;
		case "ios_appfame_complex_font2":
			return PlatformSelector.platformTypes.IOS_APPFAME_COMPLEX_FONT2;
		case "yijie":
			return PlatformSelector.platformTypes.YIJIE;
		case "android_norvovan":
			return PlatformSelector.platformTypes.Android_NorvoVan;
		case "ios_ixbero":
			return PlatformSelector.platformTypes.IOS_IxbeRo;
		default:
			return PlatformSelector.platformTypes.LOCAL;
		}
	}
	/// <summary>
	/// Uses the platform row's port as the platform ID, falling back to the LOCAL row's port.
	/// </summary>
	private void setPlatformID()
	{
		PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
		{
			type = PlatformSelector.platformTypes.YIJIE;
		}
		if(aLLVersions.ContainsKey(type))
		{
			PlatformSelector.Instance.PlatformID=aLLVersions[type].platformPort;
		}
		else{
			PlatformSelector.Instance.PlatformID=aLLVersions[PlatformSelector.platformTypes.LOCAL].platformPort;
		}
		Debug_our.LogError("PlatformID: "+PlatformSelector.Instance.PlatformID );
	}
	/// <summary>
	/// Replaces ResourceLoader's base URL with the row's resource URL, or the LOCAL row's; the
	/// captured ResourceURL field keeps the old base.
	/// </summary>
	private void setPlatformURL()
	{
		PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
		{
			type = PlatformSelector.platformTypes.YIJIE;
		}
		if(aLLVersions.ContainsKey(type))
		{
			Debug_our.LogError(">>>>>>>"+aLLVersions[type].resourceURL);
			ResourceLoader.instance.ResourceURL=aLLVersions[type].resourceURL;
			Debug_our.LogError(">>>>>>>"+ResourceLoader.instance.ResourceURL);
		}
		else
		{
			ResourceLoader.instance.ResourceURL=aLLVersions[PlatformSelector.platformTypes.LOCAL].resourceURL;
		}
		Debug_our.LogError("PlatformResourceURL: "+ResourceLoader.instance.ResourceURL);
	}

	/// <summary>
	/// Only UC stores the pay URL, taken from the shared YIJIE row; the other listed types only
	/// log, and a missing row leaves everything unchanged.
	/// </summary>
	private void setPayURL()
	{
		PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
		{
			type = PlatformSelector.platformTypes.YIJIE;
		}
		if(aLLVersions.ContainsKey(type))
		{
			UnityEngine.Debug.LogError("Pay URL >>>>>>>"+aLLVersions[type].payURL);
			switch(PlatformSelector.Instance.type)
			{
			case PlatformSelector.platformTypes.YIJIE:
				Debug.Log("XY-->PayURL  !!!!!!");
				break;
			case PlatformSelector.platformTypes.YiJieBaidu:
				Debug.Log("XY-->PayURL  !!!!!!");
				break;
			case PlatformSelector.platformTypes.Android_NorvoVan:
				Debug.Log("XY-->PayURL  !!!!!!");
				break;
			case PlatformSelector.platformTypes.UC:
				YiJieSDKHelper_UC.Instance.CP_PAY_SYNC_URL = aLLVersions[type].payURL;
				break;
			}
			
		}
		else{
	
		}

	}
	/// <summary>
	/// Throws KeyNotFoundException when the list has no row for the platform, so it depends on a
	/// completed check.
	/// </summary>
	public string GetPayURL()
	{
		PlatformSelector.platformTypes type = PlatformSelector.Instance.type;
		if(PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu || PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC)
		{
			type = PlatformSelector.platformTypes.YIJIE;
		}
		return aLLVersions[type].payURL;
	}

	/// <summary>
	/// For the YIJIE family it calls GetThePackageName on the current Android activity through
	/// UnityPlayer, disposing both Java references; IOS_IxbeRo returns the bundle ID; any other
	/// platform gets an empty string.
	/// </summary>
	public string GetThePackageName()
	{
		if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.UC || PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE || PlatformSelector.Instance.type == PlatformSelector.platformTypes.YiJieBaidu)
		{
			using (var c = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (var o = c.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					return o.Call<string>("GetThePackageName");
				}
			}
		}
		else if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.IOS_IxbeRo)
		{
			return IxbeRoiOS.Instance.GetBundleID();
		}
		return string.Empty;
	}
}
