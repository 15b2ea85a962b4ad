/*
 * Plays one skill against a list of damage results in up to three stages, then completes the
 * battle command. exec picks the first living target, updates the name and portrait UI, and starts
 * a charge effect plus a large UI effect. When both have finished, toStepTwo launches the flight
 * or impact effect chosen by touchEffect. Each branch ends in a stage-three pass that applies the
 * damage, or flyCheck applies it during an off-screen flight. checkCounter then queues
 * counterattacks, and doOver hands a delay to completeHandle. Styles A and C and the hit-effect
 * callback check isStepThree, so their damage pass runs only once.
 */
using System.Collections;
using UnityEngine;

public class SituSkillCommand:BaseCommand
{
	/// <summary>
	/// List of Effetive damage results, each naming its target by targetId. Every damage pass and
	/// the counter check read it, and doOver sets it to null.
	/// </summary>
	private ArrayList effetives;
	private int sourceId;
	private bool isTargetRight;
	private BattleRole sourceRole;
	private int turnNum = 0;

	private string attackAction;
	private string hitAction;

	/// <summary>
	/// Subscribed to the caster's PlayCompleteEvent only in the default touchEffect branch; doOver
	/// removes it.
	/// </summary>
	private Role.PlayCompleteDelegate RolePlayCompleteDelegate;

	private string faqiEffect;
	private string hitEffect;

	public BaseCommand.CommandCompleteDelegate completeHandle;
	private bool isStart = false;
	private SpriteEffectAnimation startEffectAnimation;
	private SpriteEffectAnimation flyEffectAnimation;

	string skillName;
	bool isAttackHide;
	private string  qishouEffect;
	private string  touchEffect;
	/// <summary>
	/// Set by the first damage pass of style A, style C or onShouTiPlayOver, so any later call
	/// returns without applying damage again.
	/// </summary>
	private bool isStepThree = false;
	
	private BattleRole firstTarget;
	private bool isStepTwo = false;

	/// <summary>
	/// Speed factors for the charge, flight and hit effects. Each is multiplied by
	/// SpriteEffectAnimation.DEFAULT_SPEED and floored to get the frame rate passed to the effect.
	/// </summary>
	private float faQiZhenPin=0;
	private float feiXingZhenPin=0;
	private float shouTiZhenPin=0;
	private int skillId=0;

	public SituSkillCommand(BaseCommand.CommandCompleteDelegate completeHandle,string skillName,int sourceId, ArrayList effetives, string faqiEffect,string qishouEffect, string hitEffect,string attackAction,string hitAction,  int turnNum,bool isAttackHide,string touchEffect, float faQiZhenPin, float feiXingZhenPin, float shouTiZhenPin, int skillId)
	{
		this.faqiEffect=faqiEffect;
		this.isAttackHide=isAttackHide;
		this.skillName=skillName;
		this.sourceId=sourceId;
		this.effetives=effetives;
		this.turnNum=turnNum;
		this.attackAction=attackAction;
		this.hitAction=hitAction;
		this.qishouEffect=qishouEffect;
		this.hitEffect=hitEffect;
		this.completeHandle=completeHandle;
		// The caster is resolved once here from sourceId; exec checks its isDead flag before
		// anything else.
		sourceRole=BattleManager.getSelf().getBattleRole(sourceId);
		this.touchEffect=touchEffect;
		this.faQiZhenPin = faQiZhenPin;
		this.feiXingZhenPin = feiXingZhenPin;
		this.shouTiZhenPin = shouTiZhenPin;
		this.skillId = skillId;
	}

	public override void exec()
	{

		// A dead caster ends the command at once, with no delay and no damage.
		if(sourceRole.isDead)
		{
			game.log.Log.LogError(" situ里面的sourceRole 是空的");
			doOver(0f);
			return;
		}
		game.log.Log.LogError("situ里面 effective 的个数》》"+effetives.Count);
		Effetive firstEffetive=null;
		// Scans in list order. Dead targets get the death visuals along the way, and the first
		// living one becomes firstTarget.
		for(int i=0;i<effetives.Count;i++){
			firstEffetive=(Effetive)effetives[i];
			//找到配置的头像名字
			BattleRole eff_br= BattleManager.getSelf().getBattleRole(firstEffetive.targetId);
			
			if(eff_br.isDead)
			{
				destroy(eff_br);
			}else{
				firstTarget=eff_br;
				break;
			}
		}
		
		if(firstTarget != null){
			//位置 头像 名字
			string myName=null;
			string yourName=null;

			string myShowId;
			string yourShowId;

			int myId;
			int yourId;
			
			// The caster fills the "my" fields when it stands on the right side. Otherwise the
			// target fills them and the caster fills the "your" fields.
			if(sourceRole.logicRole.isRight){
				myName=sourceRole.logicRole.sbd.name;
				myShowId=sourceRole.logicRole.sbd.showId;
				myId=sourceRole.logicRole.sbd.id;

				yourName=firstTarget.logicRole.sbd.name;
				yourShowId=firstTarget.logicRole.sbd.showId;
				yourId=firstTarget.logicRole.sbd.id;
			}else{
				myName=firstTarget.logicRole.sbd.name;
				myShowId=firstTarget.logicRole.sbd.showId;
				myId=firstTarget.logicRole.sbd.id;
	
				yourName=sourceRole.logicRole.sbd.name;
				yourShowId=sourceRole.logicRole.sbd.showId;
				yourId=sourceRole.logicRole.sbd.id;
			}
			
			
			//更新头像和名字(在初始化的时候更新)
			BattleManager.getSelf().updateUIBattleRoleName(yourName,yourShowId,myName,myShowId,yourId,myId);
		}else{
			//停止施放技能
			toStepThreeStyleA();
			// With no living target, the stage-three pass still runs. Every target is dead, so it
			// only reaches destroy, which returns early for targets already handled, and
			// checkCounter then finishes the command.
			return;
		}
		game.log.Log.LogError("开始第一个阶段");
		//开始第一阶段，开启UI
		//开启人物蓄力动画
		JiNengData jd=JiNengConfigData.getSelf().getWuXueData(skillId);
		
		// Stage one starts only when the skill's faQiTeXiaoLeiXing is 1.
		if(jd.faQiTeXiaoLeiXing == 1){
			BaseCommand.RefUIEffectCompleteDelegate refUIDel=null;
			
			// A faqiEffect of "-1" means no charge effect. That half of the stage-two gate is
			// marked done, so only the UI effect remains to finish.
			if(!faqiEffect.Equals("-1")){
				startEffectAnimation=new SpriteEffectAnimation(sourceRole.battleRole,faqiEffect, (int)Mathf.FloorToInt(faQiZhenPin*SpriteEffectAnimation.DEFAULT_SPEED),true);
				//设置人物的朝右
				if(!sourceRole.logicRole.isRight){
					Quaternion rotation=startEffectAnimation.effect.transform.localRotation;
					rotation.y=180;
					startEffectAnimation.effect.transform.localRotation=rotation;
				}
				
				SpriteEffectAnimation.PlayCompleteDelegate spCompHanle=new SpriteEffectAnimation.PlayCompleteDelegate(onFaqiOver);
				startEffectAnimation.PlayCompleteEvent +=spCompHanle;
			}else{
				FaqiAnimationisOK = true;
			}
		
			// onUIEffectOver marks the other half of the gate. Whichever of it and onFaqiOver
			// finishes last calls toStepTwo.
			refUIDel = new RefUIEffectCompleteDelegate(onUIEffectOver);
			BattleManager.getSelf().showBigUiEffect(refUIDel,skillName,sourceRole.logicRole.sbd.showId,sourceRole.logicRole.isRight);
			sourceRole.logicRole.play(attackAction);
			//**********测试代码
			JiNengData jgd = JiNengConfigData.getSelf().dataDic[skillId];
		}
	}

	public override void update ()
	{
		
	}
	
	/// <summary>
	/// Ends the charge effect, then enters stage two if the big UI effect has also finished.
	/// </summary>
	public void onFaqiOver (object sender, System.EventArgs e){
		startEffectAnimation.end();
		FaqiAnimationisOK = true;
		if(FaqiAnimationisOK && bigUIeffictive){
			toStepTwo();
		}
	}
	
	private void toStepTwo(){
		Debug_our.LogError("situ 第二阶段   "+GetHashCode());
		//判断是否要隐藏人物
		if(isAttackHide){
			UIPanel uip_att=sourceRole.battleRole.GetComponent<UIPanel>();
			uip_att.alpha=0f;
		}

		//开启攻击动画
		sourceRole.logicRole.play(attackAction);

		if(touchEffect.Equals("1")){//是否要飞行到对手部位
			Debug_our.LogError("技能飞向目标");
			if(firstTarget == null){
				toStepThreeStyleA();
			}else{
				float time=2;
				//特效分类
				string []qishou=qishouEffect.Split('_');
				// qishouEffect is read as type_frameCount. For example, with picture_12 and a
				// floored frame rate of 24, the effect flies to the target in 12/24 = 0.5 s. Other
				// effect types skip the flight and damage at once.
				if("picture".Equals(qishou[0])){//序列帧动画
					int count=System.Convert.ToInt32(qishou[1]);
					int targetFrame = Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin);
					time=System.Convert.ToSingle(count)/System.Convert.ToSingle(targetFrame);
					
					//开启起手动画
					flyEffectAnimation=new SpriteEffectAnimation(sourceRole.battleRole,qishouEffect, (int)Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin),false);
					
					//设置人物的朝右
					if(!firstTarget.logicRole.isRight){
						Quaternion rotation=flyEffectAnimation.effect.transform.localRotation;
						rotation.y=180;
						flyEffectAnimation.effect.transform.localRotation=rotation;
					}
					TweenPosition twPos=TweenPosition.Begin(flyEffectAnimation.effect,time,firstTarget.battleRole.transform.localPosition);
					// On arrival, onFlyOverStyleA ends the effect and damages every target with a
					// hit effect.
					twPos.onFinished=new UITweener.OnFinished(onFlyOverStyleA);	
				}else{
					toStepThreeStyleA();
				}
			}
		}else if(touchEffect.Equals("2")){//是否要飞出屏幕
			Debug_our.LogError("技能飞出屏幕");
			// Keeps the caster's y and z. The effect goes to x = Screen.width when the target is
			// on the right, otherwise to x = 0.
			Vector3 targetPos=sourceRole.battleRole.transform.localPosition;
			if(firstTarget.logicRole.isRight){
				targetPos.x=Screen.width;
			}else{
				targetPos.x=0;
			}
			//特效分类
			string []qishou=qishouEffect.Split('_');
			int targetFrame = Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin);
			//先移动特效到飞出屏幕
			//特效的总帧数，除于总播放时间 只是飞行时间（不和上一个时间合并）
			int count=System.Convert.ToInt32(qishou[1]);
			flyEffectAnimation=new SpriteEffectAnimation(sourceRole.battleRole,qishouEffect, (int)Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin),false);

			//设置人物的朝右
			if(!firstTarget.logicRole.isRight){
				Quaternion rotation=flyEffectAnimation.effect.transform.localRotation;
				rotation.y=180;
				flyEffectAnimation.effect.transform.localRotation=rotation;
			}
			float time=System.Convert.ToSingle(count)/System.Convert.ToSingle(targetFrame);
			TweenPosition twPos=TweenPosition.Begin(flyEffectAnimation.effect,time,targetPos);
			twPos.onFinished=new UITweener.OnFinished(onFlyOverStyleB);
			//添加检测碰撞的代码
			FlyPositionTrigger fpt = flyEffectAnimation.effect.AddComponent<FlyPositionTrigger>();
			fpt.isRight = firstTarget.logicRole.isRight;
			FlyPositionTrigger.FlyDelegate fpd = new FlyPositionTrigger.FlyDelegate(flyCheck);
			fpt.FlyEvent+=fpd;
			//改变在飞行时的检测
			for(int i=0;i<effetives.Count;i++){
				Effetive eff=(Effetive)effetives[i];
				eff.isCurTurnCheck = false;
			}
			
		}else if(touchEffect.Equals("3")){//起手特效 先从脚下飞出去
			//找到target的位置
			Vector3 targetPos = Vector3.zero;
			if(firstTarget.logicRole.isRight){
				targetPos = BattleManager.getSelf().getRightSkillPoint("1_1");
			}else{
				targetPos = BattleManager.getSelf().getLeftSkillPoint("1_1");
			}
			
			//特效分类
			string []qishou=qishouEffect.Split('_');
			int targetFrame = Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin);
			int count=System.Convert.ToInt32(qishou[1]);
			
			//开启起手动画
			flyEffectAnimation=new SpriteEffectAnimation(sourceRole.battleRole,qishouEffect, (int)Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin),false);
			
			//设置人物的朝右
			if(!firstTarget.logicRole.isRight){
				Quaternion rotation=flyEffectAnimation.effect.transform.localRotation;
				rotation.y=180;
				flyEffectAnimation.effect.transform.localRotation=rotation;
			}

			float time=System.Convert.ToSingle(count)/System.Convert.ToSingle(targetFrame);
			
			TweenPosition twPos=TweenPosition.Begin(flyEffectAnimation.effect,time,targetPos);

			twPos.onFinished=new UITweener.OnFinished(onFlyOverStyleC);
		}else if(touchEffect.Equals("4")){//起手特效 直接在对方脚下播放
			Vector3 targetPos = Vector3.zero;
			if(firstTarget.logicRole.isRight){
				targetPos = BattleManager.getSelf().getRightSkillPoint("1_1");
			}else{
				targetPos = BattleManager.getSelf().getLeftSkillPoint("1_1");
			}
			
			//特效分类
			string []qishou=hitEffect.Split('_');
			int targetFrame = Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin);
			int count=System.Convert.ToInt32(qishou[1]);
			
			//加载对方动画
			flyEffectAnimation=new SpriteEffectAnimation(sourceRole.battleRole,hitEffect, (int)Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED*feiXingZhenPin),false);
			
			//设置人物的朝右
			if(!firstTarget.logicRole.isRight){
				Quaternion rotation=flyEffectAnimation.effect.transform.localRotation;
				rotation.y=180;
				flyEffectAnimation.effect.transform.localRotation=rotation;
			}

			SpriteEffectAnimation.PlayCompleteDelegate spCompHanle=new SpriteEffectAnimation.PlayCompleteDelegate(onShouTiPlayOver);
			flyEffectAnimation.PlayCompleteEvent +=spCompHanle;

			flyEffectAnimation.effect.transform.localPosition = targetPos;
		}else{
			//开启攻击动画
			RolePlayCompleteDelegate=new Role.PlayCompleteDelegate(onActionPlayOver);
			sourceRole.logicRole.PlayCompleteEvent+=RolePlayCompleteDelegate;
		}
	}

	/// <summary>
	/// Damages each target the effect has passed in its direction of travel: a smaller x when
	/// moving right, a larger x when moving left. For example, moving right with the effect at x
	/// 300, a target at x 250 is hit and marked, so it is not hit again.
	/// </summary>
	private void flyCheck(bool isRight){
		
		Vector3 effectPos=flyEffectAnimation.effect.transform.localPosition;
		Effetive eff =null;
		for(int i=0;i<effetives.Count;i++){
			eff=(Effetive)effetives[i];
			BattleRole eff_br= BattleManager.getSelf().getBattleRole(eff.targetId);
			if(isRight){
				if(effectPos.x>eff_br.battleRole.transform.localPosition.x && !eff.isCurTurnCheck){
					eff.isCurTurnCheck = true;
					calcTargetFightResult(eff,true);
				}
			}else{
				if(effectPos.x<eff_br.battleRole.transform.localPosition.x && !eff.isCurTurnCheck){
					eff.isCurTurnCheck = true;
					calcTargetFightResult(eff,true);
				}
			}
		}
	}

	private void onActionPlayOver(object sender, System.EventArgs e){
		toStepThreeStyleA();
	}
	
	/// <summary>
	/// A last flyCheck at the end of the tween covers targets the trigger did not report. Damage is
	/// then complete, so style B only runs checkCounter.
	/// </summary>
	private void onFlyOverStyleB(UITweener tween){
		if(firstTarget != null){
			flyCheck(firstTarget.logicRole.isRight);
		}
		flyEffectAnimation.end();
		toStepThreeStyleB();
	}

	private void onFlyOverStyleA(UITweener tween){
		flyEffectAnimation.end();
		toStepThreeStyleA();
	}

	/// <summary>
	/// Ends the touchEffect 4 hit effect, then applies damage without another hit effect, since
	/// that one has just played.
	/// </summary>
	public void onShouTiPlayOver (object sender, System.EventArgs e){
		flyEffectAnimation.end();
		if(isStepThree){
			return;
		}
		isStepThree = true;
		//根据列表计算伤害 所有的目标都是一个
		for(int i=0;i<effetives.Count;i++){		
			Effetive eff=(Effetive)effetives[i];
			calcTargetFightResult(eff,false);
		}
		checkCounter();
	}

	private void onFlyOverStyleC(UITweener tween){
		flyEffectAnimation.end();
		toStepThreeStyleC();
	}

	private void toStepThreeStyleB(){
		checkCounter();
	}

	/// <summary>
	/// Applies damage without per-target hit effects. Instead it plays a single hit effect at the
	/// target side's "1_1" skill point.
	/// </summary>
	private void toStepThreeStyleC(){
		if(isStepThree){
			return;
		}
		isStepThree = true;
		//根据列表计算伤害 所有的目标都是一个
		for(int i=0;i<effetives.Count;i++){		
			Effetive eff=(Effetive)effetives[i];
			calcTargetFightResult(eff,false);
		}
		
		//播放命中特效
		Vector3 targetPos = Vector3.zero;
		if(firstTarget.logicRole.isRight){
			targetPos = BattleManager.getSelf().getRightSkillPoint("1_1");
		}else{
			targetPos = BattleManager.getSelf().getLeftSkillPoint("1_1");
		}
		SpriteEffectAnimation shouTiEffect=new SpriteEffectAnimation(sourceRole.battleRole,hitEffect, (int)Mathf.FloorToInt(shouTiZhenPin * SpriteEffectAnimation.DEFAULT_SPEED),true);
		shouTiEffect.effect.transform.localPosition = targetPos;
		//设置人物的朝右
		if(!firstTarget.logicRole.isRight){
			Quaternion rotation=shouTiEffect.effect.transform.localRotation;
			rotation.y=180;
			shouTiEffect.effect.transform.localRotation=rotation;
		}
		
		checkCounter();
	}

	/// <summary>
	/// Damages every target, playing a hit effect on each. exec also takes this path when no target
	/// is alive.
	/// </summary>
	private void toStepThreeStyleA(){
		if(isStepThree){
			return;
		}
		isStepThree = true;
		//根据列表计算伤害 所有的目标都是一个
		for(int i=0;i<effetives.Count;i++){		
			Effetive eff=(Effetive)effetives[i];
			calcTargetFightResult(eff,true);
		}
		checkCounter();
	}

	/// <summary>
	/// The two halves of the stage-two gate: the charge effect has finished, and the big UI effect
	/// has finished.
	/// </summary>
	private bool FaqiAnimationisOK = false;
	private bool bigUIeffictive = false;
	private void onUIEffectOver()
	{
		game.log.Log.LogError("第一个阶段结束");
		bigUIeffictive = true;
		if(FaqiAnimationisOK && bigUIeffictive){
			toStepTwo();
		}
	}

	
	/// <summary>
	/// Applies one Effetive to its target. A dead target only gets death visuals. Otherwise it gets
	/// an optional hit effect, a crit or huajie label, then damage when the damage is positive.
	/// </summary>
	private void calcTargetFightResult(Effetive e,bool playShouTiEffect){
		string MyHeadMoveDir="w";
		float  delay=0;

		BattleRole target_br=BattleManager.getSelf().getBattleRole(e.targetId);

		if(target_br.isDead)
		{
			destroy(target_br);
			return;
		}
		
		if(playShouTiEffect){
			SpriteEffectAnimation shouTiEffect=new SpriteEffectAnimation(target_br.battleRole,hitEffect, (int)Mathf.FloorToInt(shouTiZhenPin * SpriteEffectAnimation.DEFAULT_SPEED),true);
			if(!target_br.logicRole.isRight){
				Quaternion rotation=shouTiEffect.effect.transform.localRotation;
				rotation.y=180;
				shouTiEffect.effect.transform.localRotation=rotation;
			}
		}

		// damageType is a bit mask. Crit is tested first, so when both flags are set only the crit
		// label above the caster shows, and the move direction is "y".
		if((e.damageType & Effetive.DAMAGE_BAOJI) == Effetive.DAMAGE_BAOJI)
		{
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight,sourceRole.battleRole, FountController.instance.getInfo(FountController.instance.baoji),delay,null);
			MyHeadMoveDir="y";
		}else if((e.damageType & Effetive.DAMAGE_HUAJIE) == Effetive.DAMAGE_HUAJIE){
			MusicManger.getSelf().playAudio("fight/huajie");
			BattleManager.getSelf().showHeadTxt(target_br.logicRole.isRight,target_br.battleRole,FountController.instance.getInfo(FountController.instance.huajie),delay,null);
			// After a huajie label, the damage number is delayed by 0.4 s.
			delay+=0.4f;
			
			MyHeadMoveDir="b";
		}
		
		if(e.damage>0){
			game.log.Log.LogError("攻击的位置》》》》"+e.targetId);
			game.log.Log.LogError("打出来的伤害》》》》》》"+e.damage);

			game.log.Log.LogError("目标在未收 攻击之前的血量》》》》》》》"+ target_br.logicRole.sbd.curHP);
			// A hit at least equal to current HP kills, and the shown damage is capped at the
			// remaining HP. For example, curHP 30 and damage 50 gives realDamage 30 and curHP 0.
			// curHP 100, damage 40 and maxHP 200 leaves 60 and a bar value of 0.3.
			bool isKill=e.damage>=target_br.logicRole.sbd.curHP;

			// isDead is set before any visuals, so checkCounter skips this target when queuing
			// counterattacks.
			target_br.isDead=isKill;

			if(isKill){
				game.log.Log.LogError("目标死亡"+ e.targetId);

				//更新初角色的死亡状态
				destroy(target_br);
				//更新初战力
				BattleManager.getSelf().updateUIChuzhan();
			}

			//目标死亡的时候，伤害值就是目标的血量
			int realDamage = isKill?target_br.logicRole.sbd.curHP:e.damage;
			
			game.log.Log.LogError("目标没有死亡 目标原来的血量"+ target_br.logicRole.sbd.curHP);
			//改变被攻击人物信息里面的血量信息
			target_br.logicRole.sbd.curHP = target_br.logicRole.sbd.curHP-System.Convert.ToInt32(realDamage);
			game.log.Log.LogError("目标没有死亡 目标收到伤害后的血量"+ target_br.logicRole.sbd.curHP);
			//改变被攻击人物的血量
			target_br.logicRole.blood.sliderValue = ((float)target_br.logicRole.sbd.curHP) / System.Convert.ToSingle(target_br.logicRole.sbd.maxHP);
			//显示头上的伤害飞行文本
			BattleManager.getSelf().showHeadBlood(target_br.logicRole.isRight, target_br.battleRole,realDamage,MyHeadMoveDir,delay,null); 
		}
	}

	/// <summary>
	/// Plays the death visuals once, using the Xuetiao child's active state as the marker. It
	/// darkens the spriteRole sprite to 0.1 RGB and hides the health bar and shadow. It fades alpha
	/// out over 0.65 s, squeezes width to 0.01 while stretching height 1.9 times over 0.6 s, and
	/// tweens position toward local x 0, y 180.
	/// </summary>
	void destroy(BattleRole br)
	{
		//如果该血条不显示的说明已经被销毁过了，直接返回
		if(!br.battleRole.transform.Find("Xuetiao").gameObject.activeSelf){
			return;
		}
		GameObject objBody = br.battleRole.transform.Find("spriteRole").gameObject;
		UISprite abc = objBody.GetComponent<UISprite>();
		Color bodyColor = abc.color;
		bodyColor.g=0.1f;
		bodyColor.b=0.1f;
		bodyColor.r=0.1f;

		abc.color=bodyColor;

		GameObject obj = br.battleRole.transform.Find("Xuetiao").gameObject;
		obj.SetActive(false);

		GameObject obj_sp=br.battleRole.transform.Find("shadow").gameObject;
		obj_sp.SetActive(false);

		TweenAlpha.Begin(objBody,0.65f,0);
		Vector3 targetPos=objBody.transform.localScale;
		targetPos.x = 0.01f;

		targetPos.y *=1.9f;
		TweenScale.Begin(objBody,0.6f,targetPos);
		Vector3 sca = objBody.transform.localScale;
		sca.x=0;
		sca.y=180;
		TweenPosition.Begin(objBody,0.6f,sca);
	}
	
	/// <summary>
	/// Unhides the caster and queues a counterattack for each living target whose counterType is
	/// nonzero. It then finishes the command with a 1 s delay.
	/// </summary>
	private void checkCounter()
	{
		//判断是否要显示人物
		if(isAttackHide){
			UIPanel uip_att=sourceRole.battleRole.GetComponent<UIPanel>();
			uip_att.alpha=1f;
		}

		//目标被反击的判定
		for(int i=0;i<effetives.Count;i++){
			Effetive eff=(Effetive)effetives[i];
			BattleRole target_br=BattleManager.getSelf().getBattleRole(eff.targetId);
			if(target_br.isDead)
			{
				destroy(target_br);
				// A dead target is skipped; later targets still get their counter check.
				continue;
			}
			


			//判断伤害类型，如果有反击就创建一个反击指令
			if(eff.counterType!=0){
				//创建伤害的集合
				ArrayList list=new ArrayList();
				//创建伤害结果，伤害的目标永远是要反击的一方
				Effetive ef=new Effetive();
				// The counter is an attack by this target back at the caster, carrying counterType
				// and counter as its damage.
				ef.targetId=sourceId;
				ef.damageType=eff.counterType;
				ef.damage=eff.counter;
				list.Add(ef);
			
				//判断配置的音效key
				
				BattleRole anctionTarget=BattleManager.getSelf().getBattleRole(eff.targetId);
				
				string effectAudioKey = "effect_can";
				// Five-digit IDs use DiZiCofigData, all others use GuaiWuConfigData; for example,
				// 10023 uses the first and 301 the second. Either way the result is the
				// normal-attack audio key with trailing whitespace removed.
				if(anctionTarget.logicRole.sbd.id.ToString().Length==5)
				{
					effectAudioKey = DiZiCofigData.getSelf().dataDic[anctionTarget.logicRole.sbd.id].putonggongji.TrimEnd();
				}else{
					effectAudioKey = GuaiWuConfigData.getSelf().getGuaiWuData(anctionTarget.logicRole.sbd.id).puTongGongJi.TrimEnd();
				}

				AttackCommand com=new AttackCommand("situ里面的反击", BattleManager.getSelf().createCommandCompleteHandle(),
				                                    eff.targetId,//目标Id
				                                    list,//伤害列表
				                                    string.Empty,//起手特效
				                                    effectAudioKey,//攻击音效
				                                    turnNum,//回合数
				                                    Role.ACTION_ATK,//攻击类型
				                                    false,//不打开固定的动画，所有技能的个数都一样
				                                    0,
				                                    false
					);
				//插入反击指令
				BattleManager.getSelf().insertBattleCommand(com);
				
				BattleManager.getSelf().showHeadTxt(target_br.logicRole.isRight,target_br.battleRole,FountController.instance.getInfo(FountController.instance.fanji),0f,null);

			}

		}

		doOver(1f);
	}

	/// <summary>
	/// Finishes the command. It refreshes the turn display when updateTurn is set, unsubscribes
	/// from the caster, ends the charge effect and passes delay to completeHandle. It also clears
	/// sourceRole, effetives and completeHandle, so it must run only once per command.
	/// </summary>
	void  doOver(float delay)
	{
		if(updateTurn){
			BattleManager.getSelf().updateUITurn(turnNum);
		}

		//移除监听
		//完成所有操作，删除特效等
		sourceRole.logicRole.PlayCompleteEvent-=RolePlayCompleteDelegate;

		//删除特效
		sourceRole=null;
		effetives=null;
		if(startEffectAnimation!=null){
			startEffectAnimation.end();
			startEffectAnimation=null;
		}
		RolePlayCompleteDelegate=null;
		completeHandle(delay);
		completeHandle=null;
	}

}
