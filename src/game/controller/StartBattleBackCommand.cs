/*
 * Handles the start-battle notification. It closes the loading screen, switches the UI anchor to
 * the battle panel, and initialises a BattleManager on the UI camera with the notification's
 * StartBattleInfo. It returns early when both debug skip flags are set, or when a pending
 * MainUICtroler check finds at least MiniTime seconds have passed.
 * GuanQiaUIControl.ISvirtrualBattal chooses between virtual and normal initialisation, and an
 * existing BattleManager is reused.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using System;

namespace game.controller
{
	/// <summary>
	/// 开始战斗的start
	/// </summary>
	public class StartBattleBackCommand : GameBaseCommand
	{
		private StartBattleInfo sbi;

		//定义正常的动画播放时间
		const int MiniTime = 8;
		
		public StartBattleBackCommand ()
		{
		}
		
		public override void Execute (INotification notification)
		{
			if(ResourceLoader.instance.canSkipDaguanqia&&ResourceLoader.instance.openTheDubug){
				return;
			}
			game.log.Log.LogError("比赛开始！");
			//loading界面解除
			Loading.Instance.isLoading(false);
			Resources.UnloadUnusedAssets();
			//检查是否是副本进入的
			if(((int)Time.realtimeSinceStartup - MainUICtroler.BegainTime) >= MiniTime && MainUICtroler.isCheck){
				game.log.Log.LogError("is from fuben");
				MainUICtroler.BegainTime = 0;
				MainUICtroler.isCheck = false;
				return;
			}
			MainUICtroler.BegainTime = 0;
			MainUICtroler.isCheck = false;
			sbi=((StartBattleInfo)notification.Body);
			GameObject gobj_guanqia=GameObject.Find("UI Root (2D)/Camera/Anchor/UI");
			GuanQiaManager.getSelf().removeGuanQiaUI();
			// Only the child named battleUI stays active.
			foreach(Transform ts in gobj_guanqia.transform){
				if(ts.gameObject.name=="battleUI"){
					ts.gameObject.SetActive(true);
					//解决菜单遮挡战斗场景的BUG
					ts.localPosition=Vector3.zero;
				}else{
					ts.gameObject.SetActive(false);
				}
			}

			//添加战斗管理组件
			GameObject cameraObj=GameObject.Find("UI Root (2D)/Camera");

			if(GuanQiaUIControl.ISvirtrualBattal){
                // The flag is cleared here, so the next battle is normal unless the flag is set
                // again.
                GuanQiaUIControl.ISvirtrualBattal=false;
				game.log.Log.LogError("进入到虚拟战斗里面");
				if(cameraObj.GetComponent("BattleManager")==null){
					BattleManager bm=(BattleManager)cameraObj.AddComponent("BattleManager");
					bm.viRtualBattleInit(Convert.ToInt32(((Dictionary<object,object>)sbi.gqData)["big"]),Convert.ToInt32(((Dictionary<object,object>)sbi.gqData)["small"]),sbi);
				}else{
					BattleManager bm=cameraObj.GetComponent<BattleManager>();
					bm.viRtualBattleInit(Convert.ToInt32(((Dictionary<object,object>)sbi.gqData)["big"]),Convert.ToInt32(((Dictionary<object,object>)sbi.gqData)["small"]),sbi);
				}
                
			}else{
				game.log.Log.LogError("进入到正常战斗里面");
				if (sbi.battleType==BattleType.JunTuanFuBen_GongDaJunTuanFuBenGuanKa)
				{
					GuaiWuConfigData.isJunTuanFuBenGuanWu=true;
				}
				if(cameraObj.GetComponent("BattleManager")==null){
					BattleManager bm=(BattleManager)cameraObj.AddComponent("BattleManager");
					bm.initData(sbi);
				}else{
					BattleManager bm=cameraObj.GetComponent<BattleManager>();
					bm.initData(sbi);
				}
			}
		}
	}
}
