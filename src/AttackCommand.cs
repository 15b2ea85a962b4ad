using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A normal attack, or a counter-attack: the attacker plays its attack action, and when the action
/// ends every target takes its damage with the hit effect on it; each counter in the damage list
/// then queues a counter-attack in front of the next step.
/// </summary>
public class AttackCommand : BaseCommand
{
	private string name;
	private int sourceId;
	private ArrayList effetives;
	private BattleRole sourceRole;
	private int turnNum;

	private string qishouEffect;
	private string hitEffect;
	private string attackAction;

	/// <summary>
	/// Whether the skill banner (the fixed animation every skill shows) runs before the attack;
	/// normal attacks and counters run without it.
	/// </summary>
	private bool showBigUIEffect;
	private bool isWuxu;

	private Role.PlayCompleteDelegate RolePlayCompleteDelegate;

	public BaseCommand.CommandCompleteDelegate completeHandle;

	private bool isHit = false;

	/// <param name="name">Banner title when the banner is shown.</param>
	/// <param name="qishouEffect">Effect played on the attacker as it strikes; empty or "-1" for none.</param>
	/// <param name="hitEffect">Effect played on each target (the attacker's putonggongji).</param>
	/// <param name="isWuxu">The attacker acts in disorder: "无序" shows over it.</param>
	public AttackCommand(string name, BaseCommand.CommandCompleteDelegate completeHandle, int sourceId, ArrayList effetives, string qishouEffect, string hitEffect, int turnNum, string attackAction, bool showBigUIEffect, int skillId, bool isWuxu)
	{
		Debug_our.LogError("new 了一个 AttackCommand " + name + " skillId " + skillId);
		this.name = name;
		this.completeHandle = completeHandle;
		this.sourceId = sourceId;
		this.effetives = effetives;
		this.qishouEffect = qishouEffect;
		this.hitEffect = hitEffect;
		this.turnNum = turnNum;
		this.attackAction = attackAction;
		this.showBigUIEffect = showBigUIEffect;
		this.isWuxu = isWuxu;
		// Resolved once here, like the skill commands, so the later stages act on the role that
		// stood in the slot when the command was built.
		sourceRole = BattleManager.getSelf().getBattleRole(sourceId);
	}

	public override List<string> getTheEffetiveNames()
	{
		List<string> names = new List<string>();
		names.Add(qishouEffect);
		names.Add(hitEffect);
		return names;
	}

	public override void exec()
	{
		// A dead attacker does nothing, but still completes so the queue moves on.
		if (sourceRole.isDead)
		{
			doOver(0f);
			return;
		}
		BattleRole firstTarget = null;
		for (int i = 0; i < effetives.Count; i++)
		{
			Effetive e = (Effetive)effetives[i];
			BattleRole t = BattleManager.getSelf().getBattleRole(e.targetId);
			if (t.isDead)
			{
				destroy(t);
			}
			else
			{
				firstTarget = t;
				break;
			}
		}
		// Nobody left to hit: complete at once.
		if (firstTarget == null)
		{
			doOver(0f);
			return;
		}

		// The name panel lists the right-side role as "my" and the left-side role as "your",
		// whichever side attacks, as in the skill commands.
		BattleRole my = sourceRole.logicRole.isRight ? sourceRole : firstTarget;
		BattleRole your = sourceRole.logicRole.isRight ? firstTarget : sourceRole;
		BattleManager.getSelf().updateUIBattleRoleName(your.logicRole.sbd.name, your.logicRole.sbd.showId, my.logicRole.sbd.name, my.logicRole.sbd.showId, your.logicRole.sbd.id, my.logicRole.sbd.id);

		if (isWuxu)
		{
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "无序", 0f, null);
		}

		if (showBigUIEffect)
		{
			BaseCommand.RefUIEffectCompleteDelegate refUIDel = new BaseCommand.RefUIEffectCompleteDelegate(startAttack);
			BattleManager.getSelf().showBigUiEffect(refUIDel, name, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
		}
		else
		{
			startAttack();
		}
	}

	public override void update()
	{
	}

	private void startAttack()
	{
		playSound(sourceRole.logicRole.sbd.attackSound);
		if (isEffect(qishouEffect))
		{
			// Destroys itself when it has played.
			SpriteEffectAnimation startEffectAnimation = new SpriteEffectAnimation(sourceRole.battleRole, qishouEffect, SpriteEffectAnimation.DEFAULT_SPEED, true);
			if (!sourceRole.logicRole.isRight)
			{
				Quaternion rotation = startEffectAnimation.effect.transform.localRotation;
				rotation.y = 180;
				startEffectAnimation.effect.transform.localRotation = rotation;
			}
		}
		// The damage lands when the attack action ends; the role returns to standing first.
		RolePlayCompleteDelegate = new Role.PlayCompleteDelegate(onActionPlayOver);
		sourceRole.logicRole.PlayCompleteEvent += RolePlayCompleteDelegate;
		sourceRole.logicRole.play(attackAction);
	}

	private void onActionPlayOver(object sender, System.EventArgs e)
	{
		// The action can end more than once while this command waits; the damage is dealt once.
		if (isHit)
		{
			return;
		}
		isHit = true;
		for (int i = 0; i < effetives.Count; i++)
		{
			calcTargetFightResult((Effetive)effetives[i]);
		}
		checkCounter();
	}

	/// <summary>
	/// Same damage rule as the skill commands: a dodge shows "闪避" and takes nothing; otherwise
	/// HP drops by the damage, at most down to zero, and a kill marks the role dead.
	/// </summary>
	private void calcTargetFightResult(Effetive e)
	{
		string MyHeadMoveDir = "w";
		float delay = 0;

		BattleRole target_br = BattleManager.getSelf().getBattleRole(e.targetId);
		if (target_br.isDead)
		{
			destroy(target_br);
			return;
		}

		if ((e.damageType & Effetive.DAMAGE_SHANBI) == Effetive.DAMAGE_SHANBI)
		{
			BattleManager.getSelf().showHeadTxt(target_br.logicRole.isRight, target_br.battleRole, "闪避", delay, null);
			return;
		}

		if (isEffect(hitEffect))
		{
			SpriteEffectAnimation shouTiEffect = new SpriteEffectAnimation(target_br.battleRole, hitEffect, SpriteEffectAnimation.DEFAULT_SPEED, true);
			if (!target_br.logicRole.isRight)
			{
				Quaternion rotation = shouTiEffect.effect.transform.localRotation;
				rotation.y = 180;
				shouTiEffect.effect.transform.localRotation = rotation;
			}
		}
		playSound(target_br.logicRole.sbd.hitSound);

		if ((e.damageType & Effetive.DAMAGE_BAOJI) == Effetive.DAMAGE_BAOJI)
		{
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, FountController.instance.getInfo(FountController.instance.baoji), delay, null);
			MyHeadMoveDir = "y";
		}
		else if ((e.damageType & Effetive.DAMAGE_HUAJIE) == Effetive.DAMAGE_HUAJIE)
		{
			MusicManger.getSelf().playAudio("fight/huajie");
			BattleManager.getSelf().showHeadTxt(target_br.logicRole.isRight, target_br.battleRole, FountController.instance.getInfo(FountController.instance.huajie), delay, null);
			delay += 0.4f;
			MyHeadMoveDir = "b";
		}

		if (e.damage > 0)
		{
			bool isKill = e.damage >= target_br.logicRole.sbd.curHP;
			target_br.isDead = isKill;
			if (isKill)
			{
				destroy(target_br);
				BattleManager.getSelf().updateUIChuzhan();
			}
			// A kill shows the HP that was left, not the whole damage.
			int realDamage = isKill ? target_br.logicRole.sbd.curHP : e.damage;
			target_br.logicRole.sbd.curHP = target_br.logicRole.sbd.curHP - realDamage;
			target_br.logicRole.blood.sliderValue = ((float)target_br.logicRole.sbd.curHP) / System.Convert.ToSingle(target_br.logicRole.sbd.maxHP);
			BattleManager.getSelf().showHeadBlood(target_br.logicRole.isRight, target_br.battleRole, realDamage, MyHeadMoveDir, delay, null);
		}
	}

	/// <summary>
	/// Every living target whose entry carries a counter strikes back at the attacker with the
	/// counter's damage and type; the counters play before anything already queued.
	/// </summary>
	private void checkCounter()
	{
		for (int i = 0; i < effetives.Count; i++)
		{
			Effetive eff = (Effetive)effetives[i];
			BattleRole target_br = BattleManager.getSelf().getBattleRole(eff.targetId);
			if (target_br.isDead || eff.counterType == 0)
			{
				continue;
			}
			ArrayList list = new ArrayList();
			Effetive ef = new Effetive();
			ef.targetId = sourceId;
			ef.damageType = eff.counterType;
			ef.damage = eff.counter;
			list.Add(ef);

			// Five-digit ids are disciples, the others monsters, as for every normal attack.
			string effectName = "effect_can";
			if (target_br.logicRole.sbd.id.ToString().Length == 5)
			{
				effectName = DiZiCofigData.getSelf().dataDic[target_br.logicRole.sbd.id].putonggongji.TrimEnd();
			}
			else
			{
				effectName = GuaiWuConfigData.getSelf().getGuaiWuData(target_br.logicRole.sbd.id).puTongGongJi.TrimEnd();
			}
			AttackCommand com = new AttackCommand("反击", BattleManager.getSelf().createCommandCompleteHandle(), eff.targetId, list, string.Empty, effectName, turnNum, Role.ACTION_ATK, false, 0, false);
			BattleManager.getSelf().insertBattleCommand(com);

			BattleManager.getSelf().showHeadTxt(target_br.logicRole.isRight, target_br.battleRole, FountController.instance.getInfo(FountController.instance.fanji), 0f, null);
		}
		// One second leaves the floating numbers time to play before the next step.
		doOver(1f);
	}

	/// <summary>
	/// Death visuals, as in the skill commands; a hidden health bar marks a role already handled.
	/// </summary>
	private void destroy(BattleRole br)
	{
		if (!br.battleRole.transform.Find("Xuetiao").gameObject.activeSelf)
		{
			return;
		}
		GameObject objBody = br.battleRole.transform.Find("spriteRole").gameObject;
		UISprite sprite = objBody.GetComponent<UISprite>();
		Color bodyColor = sprite.color;
		bodyColor.r = 0.1f;
		bodyColor.g = 0.1f;
		bodyColor.b = 0.1f;
		sprite.color = bodyColor;
		br.battleRole.transform.Find("Xuetiao").gameObject.SetActive(false);
		br.battleRole.transform.Find("shadow").gameObject.SetActive(false);
		TweenAlpha.Begin(objBody, 0.65f, 0);
		Vector3 scale = objBody.transform.localScale;
		scale.x = 0.01f;
		scale.y *= 1.9f;
		TweenScale.Begin(objBody, 0.6f, scale);
		Vector3 pos = objBody.transform.localScale;
		pos.x = 0;
		pos.y = 180;
		TweenPosition.Begin(objBody, 0.6f, pos);
	}

	private static bool isEffect(string effectName)
	{
		return !string.IsNullOrEmpty(effectName) && !effectName.Equals("-1");
	}

	/// <summary>
	/// Role sounds come from the sound table under Icons/sound/fight; "-1" means none.
	/// </summary>
	private static void playSound(string sound)
	{
		if (!isEffect(sound))
		{
			return;
		}
		MusicManger.getSelf().playAudio("fight/" + sound.Replace("\r", string.Empty));
	}

	private void doOver(float delay)
	{
		if (updateTurn)
		{
			BattleManager.getSelf().updateUITurn(turnNum);
		}
		if (RolePlayCompleteDelegate != null)
		{
			sourceRole.logicRole.PlayCompleteEvent -= RolePlayCompleteDelegate;
			RolePlayCompleteDelegate = null;
		}
		sourceRole = null;
		effetives = null;
		completeHandle(delay);
		completeHandle = null;
	}
}
