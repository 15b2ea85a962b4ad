/*
 * Runs a moving-skill battle command. exec goes straight to completion if the caster is dead or no
 * target is alive; otherwise it updates the portrait names, plays the caster's attack action, and
 * starts the optional start sprite effect and the big UI effect. Whichever of those two finishes
 * last calls toStepTwo, which finds the first living target again, may launch a fly effect tweened
 * toward it, and then calls doOver. doOver refreshes the turn display, releases references, ends
 * the start effect and reports completion through completeHandle.
 */
using UnityEngine;
using System;
using System.Collections;
public class MoveSkillCommand:BaseCommand
    {
        private ArrayList effetives;
        private int sourceId;
        private bool isTargetRight;
        private BattleRole sourceRole;
        private int turnNum;
        private string attackAction;
        private string hitAction;

        private Role.PlayCompleteDelegate RolePlayCompleteDelegate;

        private string qishouEffect;
        private string faqiEffect;
        private string hitEffect;

        public BaseCommand.CommandCompleteDelegate completeHandle;

        private bool isStart;

        private SpriteEffectAnimation startEffectAnimation;

        private string skillName;

        private bool isAttackHide;

        private float faQiZhenPin;
        private float feiXingZhenPin;
        private float shouTiZhenPin;
        private string touchEffect;
        private int skillId;
        private bool FaqiAnimationisOK;
        private bool bigUIeffictive;
        private SpriteEffectAnimation flyEffectAnimation;
        private BattleRole firstTarget;

        /// <summary>
        /// Resolves the caster from BattleManager once, here, so sourceId must already map to a
        /// battle role when the command is built.
        /// </summary>
        public MoveSkillCommand(BaseCommand.CommandCompleteDelegate completeHandle,string skillName,int sourceId,ArrayList effetives,string faqiEffect,string qishouEffect,string hitEffect,string attackAction,string hitAction,int turnNum, bool isAttackHide,string touchEffect,float faQiZhenPin,float feiXingZhenPin,float shouTiZhenPin,int skillId)
        {
            Debug_our.LogError("new 了一个新的 moveskill ,技能的名称："+skillName);
            this.skillId = skillId;
            this.isAttackHide = isAttackHide;
            this.skillName = skillName;
            this.sourceId = sourceId;
            this.effetives = effetives;
            this.turnNum = turnNum;
            this.attackAction = attackAction;
            this.hitAction = hitAction;
            this.faqiEffect = faqiEffect;
            this.qishouEffect = qishouEffect;
            this.hitEffect = hitEffect;
            this.completeHandle = completeHandle;

            this.sourceRole = BattleManager.getSelf().getBattleRole(sourceId);
            this.touchEffect = touchEffect;
            this.faQiZhenPin = faQiZhenPin;
            this.feiXingZhenPin = feiXingZhenPin;
            this.shouTiZhenPin = shouTiZhenPin;
        }


        public override void exec()
        {
            // A dead caster skips all visuals but still goes through doOver, so the turn display
            // and the completion callback still happen.
            if (sourceRole.isDead)
            {
                doOver();
                return;
            }
            // This local hides the firstTarget field; the field is only filled in toStepTwo.
            BattleRole firstTarget=null;
            Effetive e=null;
            // Targets are scanned in list order: each dead one before the first living one gets
            // the death visual, and entries after the first living one are not looked at.
            for (int i = 0; i < effetives.Count; i++) {
				 e = (Effetive) effetives[i];
				 BattleRole t = BattleManager.getSelf().getBattleRole(e.targetId);
				 if(t.isDead){
				 		this.destroy(t);
				 }else{
					   firstTarget = t;
					   break;
				 }
			}
			
            if(firstTarget==null){
            	doOver();
                return;
            }
            string sourceName = null;
            string targetName = null;
            string sourceId,targetId;
            int sourceSkinId,targetSkinId;
            // When the caster is on the right, its data fills the source slots; otherwise caster
            // and first target swap, so the source slots hold the target's data.
            if (sourceRole.logicRole.isRight)
            {
                sourceName = sourceRole.logicRole.sbd.name;
                sourceId = sourceRole.logicRole.sbd.showId;
                sourceSkinId = sourceRole.logicRole.sbd.id;
                targetName = firstTarget.logicRole.sbd.name;
                targetId = firstTarget.logicRole.sbd.showId;
                targetSkinId = firstTarget.logicRole.sbd.id;
            }
            else
            {
                sourceName = firstTarget.logicRole.sbd.name;
                sourceId = firstTarget.logicRole.sbd.showId;
                sourceSkinId = firstTarget.logicRole.sbd.id;
                targetName = sourceRole.logicRole.sbd.name;
                targetId = sourceRole.logicRole.sbd.showId;
                targetSkinId = sourceRole.logicRole.sbd.id;
            }
            BattleManager.getSelf().updateUIBattleRoleName(targetName, targetId, sourceName, sourceId, targetSkinId, sourceSkinId);
            this.isStart = true;
            sourceRole.logicRole.play(this.attackAction);
            // A start effect of "-1" means none: its flag is set at once, and only the big UI
            // effect is awaited before step two.
            if (!"-1".Equals(this.qishouEffect))
            {
                // Created with autoDestroy true and attached to the caster's battleRole object;
                // its completion event drives onFaqiOver.
                this.startEffectAnimation = new SpriteEffectAnimation(sourceRole.battleRole, this.qishouEffect, SpriteEffectAnimation.DEFAULT_SPEED, true);
                if (!sourceRole.logicRole.isRight)
                {
                    Quaternion tq = this.startEffectAnimation.effect.transform.localRotation;
                    tq.y = 180f;
                    this.startEffectAnimation.effect.transform.localRotation = tq;
                }

                SpriteEffectAnimation.PlayCompleteDelegate handle = new SpriteEffectAnimation.PlayCompleteDelegate(this.onFaqiOver);
                this.startEffectAnimation.PlayCompleteEvent += handle;
            }
            else
            {
                this.FaqiAnimationisOK = true;
            }
            // The big UI effect always runs; its completion calls onUIEffectOver, the other gate
            // before toStepTwo.
            BaseCommand.RefUIEffectCompleteDelegate hhandle = new BaseCommand.RefUIEffectCompleteDelegate(this.onUIEffectOver);
            Debug_our.LogError("开始播放大头像特效》》moveskill");
            Debug_our.LogError("move sikill>>>>>" + this.skillName);
            BattleManager.getSelf().showBigUiEffect(hhandle, this.skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
        }

        /// <summary>
        /// Both handlers set their own flag and test both, so toStepTwo runs from whichever
        /// finishes second; e.g. if the UI effect ends first, bigUIeffictive is set,
        /// FaqiAnimationisOK is still false, and nothing more happens until onFaqiOver.
        /// </summary>
        private void onUIEffectOver()
        {
            this.bigUIeffictive = true;
            if (this.FaqiAnimationisOK && this.bigUIeffictive)
            {
                this.toStepTwo();
            }
        }

        public void onFaqiOver(object sender, EventArgs e)
        {
            // Destroys the start effect before step two; the field stays non-null, so doOver calls
            // end on it again.
            this.startEffectAnimation.end();
            this.FaqiAnimationisOK = true;
            if (this.FaqiAnimationisOK && this.bigUIeffictive)
            {
                this.toStepTwo();
            }
        }


        public override void update()
        {
            if (!this.isStart)
            {
            }
        }

        /// <summary>
        /// Fired by the fly tween, possibly after doOver has already reported completion; it only
        /// destroys the fly effect.
        /// </summary>
        private void onFlyOver(UITweener tween)
        {
            this.flyEffectAnimation.end();
        }

        /// <summary>
        /// Plays the death visual on a role at most once: a hidden "Xuetiao" child marks a role
        /// already handled, so later scans return early. The role needs children named "Xuetiao",
        /// "spriteRole" and "shadow".
        /// </summary>
        private void destroy(BattleRole br)
        {
            if (!br.battleRole.transform.Find("Xuetiao").gameObject.activeSelf)
            {
                return;
            }
            GameObject np = br.battleRole.transform.Find("spriteRole").gameObject;
            UISprite sr = np.GetComponent<UISprite>();
            Color toc = sr.color;
            toc.g = 0.1f;
            toc.b = 0.1f;
            toc.r = 0.1f;
            sr.color = toc;
            GameObject go = br.battleRole.transform.Find("Xuetiao").gameObject;
            go.SetActive(false);
            GameObject gg = br.battleRole.transform.Find("shadow").gameObject;
            gg.SetActive(false);
            // The sprite, already darkened to 0.1 RGB, fades to alpha 0 over 0.65 s while its
            // width is squashed to 0.01 and its height stretched 1.9 times over 0.6 s.
            TweenAlpha.Begin(np, 0.65f, 0f);
            Vector3 vv = np.transform.localScale;
            vv.x = 0.01f;
            vv.y *= 1.9f;
            TweenScale.Begin(np, 0.6f, vv);
            // The position target takes its z from the sprite's localScale z, while x and y are
            // set to 0 and 180.
            vv = np.transform.localScale;
            vv.x = 0f;
            vv.y = 180f;
            TweenPosition.Begin(np, 0.6f, vv);
        }

        /// <summary>
        /// Scans the targets again because some may have died while the start effects played; the
        /// first living one is stored in the field.
        /// </summary>
        private void toStepTwo()
        {
            Debug_our.LogError("第二阶段");
            firstTarget = null;
            Effetive e = null;
            game.log.Log.LogError("在moveskil 里面 effective的个数是 " + this.effetives.Count);
            for (int i = 0; i < this.effetives.Count; i++)
            {
                e = (Effetive)this.effetives[i];
                BattleRole t = BattleManager.getSelf().getBattleRole(e.targetId);
                if (t.isDead)
                {
                    this.destroy(t);
                }
                else
                {
                    Debug_our.LogError("移动攻击 我要攻击的目标的名字" + t.battleRole.name);
                    firstTarget = t;
                    break;
                }
            }
            // The fly effect runs only when touchEffect is "1" and a living target remains;
            // otherwise step two goes straight to doOver.
            if (firstTarget != null && this.touchEffect.Equals("1"))
            {
                float flyT = 2f;
                // The start-effect name also describes the fly: if its first '_' part is
                // "picture", the second part is read as a frame count and must parse as an int.
                string[] str = this.qishouEffect.Split(new char[]{'_'});
                if ("picture".Equals(str[0]))
                {
                    int pictures = System.Convert.ToInt32(str[1]);
                    // Duration is frames over fps, shortened by 0.8: e.g. "picture_12" with
                    // feiXingZhenPin 1 gives fps floor(24*1)=24 and flyT 12/24*0.8=0.4 s. fps
                    // stays positive only when feiXingZhenPin is at least 1/24.
                    int fps = Mathf.FloorToInt(SpriteEffectAnimation.DEFAULT_SPEED * this.feiXingZhenPin);
                    flyT = System.Convert.ToSingle(pictures) / System.Convert.ToSingle(fps);
                    flyT *= 0.8f;
                    // Unlike the start effect, this one is not auto-destroyed; onFlyOver ends it
                    // when the tween finishes.
                    this.flyEffectAnimation = new SpriteEffectAnimation(sourceRole.battleRole, this.qishouEffect, fps, false);
                    if (!firstTarget.logicRole.isRight)
                    {
                        Quaternion tq = this.flyEffectAnimation.effect.transform.localRotation;
                        tq.y = 180f;
                        this.flyEffectAnimation.effect.transform.localRotation = tq;
                    }
                    // Tweens the effect toward the target's localPosition over flyT seconds and
                    // hooks onFlyOver to the tween's end.
                    TweenPosition tween = TweenPosition.Begin(this.flyEffectAnimation.effect, flyT, firstTarget.battleRole.transform.localPosition);
                    tween.onFinished = new UITweener.OnFinished(onFlyOver);
                }
            }
            // Completion is reported without waiting for the fly tween, so the next command can
            // start while the effect is still moving.
            this.doOver();
        }

        /// <summary>
        /// Must run at most once: it nulls sourceRole and completeHandle, which a second call would
        /// dereference.
        /// </summary>
        private void doOver()
        {
            // updateTurn comes from BaseCommand; when it is set, the UI turn counter shows
            // turnNum.
            if (updateTurn)
            {
                BattleManager.getSelf().updateUITurn(turnNum);
            }
            this.sourceRole.logicRole.PlayCompleteEvent -= this.RolePlayCompleteDelegate;
            this.sourceRole = null;
            this.effetives = null;
			if(this.startEffectAnimation!=null){
			    this.startEffectAnimation.end();
			    this.startEffectAnimation = null;			
			}
			this.RolePlayCompleteDelegate = null;
            // Reports completion with 0f, then drops the handle.
            this.completeHandle(0f);
            this.completeHandle = null;
        }
    }
