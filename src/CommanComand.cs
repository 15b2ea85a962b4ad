using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A skill cast from the battle data (skillId other than 0). It reads the skill and its effect
/// settings from the JiNeng and TeXiao tables and, when it runs, plays them through the command
/// the skill's charge type calls for: SituSkillCommand for charge type 1, MoveSkillCommand for the
/// others. It stands in the queue for that command, passing on its turn flag, its updates and its
/// completion.
/// </summary>
public class CommanComand : BaseCommand
{
	private BattleData battleData;
	private int turnNum;
	public BaseCommand.CommandCompleteDelegate completeHandle;

	private JiNengData jiNengData;
	private TeXiaoConfig teXiao;
	private string faqiEffect;

	private BaseCommand skillCommand;
	private PatAnimation faqi3DAnimation;

	public CommanComand(BattleData battleData, int turnNum, BaseCommand.CommandCompleteDelegate completeHandle)
	{
		this.battleData = battleData;
		this.turnNum = turnNum;
		this.completeHandle = completeHandle;
		jiNengData = JiNengConfigData.getSelf().getWuXueData(battleData.skillId);
		teXiao = TeXiaoConfigData.GetSelf().GetTheTexiao(jiNengData.TeXiaoID);
	}

	/// <summary>
	/// The charge, wind-up and hit effects. A 3D charge effect is not among them: BattleManager
	/// preloads those under the battle root before the battle starts.
	/// </summary>
	public override List<string> getTheEffetiveNames()
	{
		List<string> names = new List<string>();
		string faqi = getFaqiEffect();
		if (!faqi.EndsWith("_3D"))
		{
			names.Add(faqi);
		}
		names.Add(teXiao.QiShouTeXiao);
		names.Add(teXiao.shouJiTeXiaoId);
		return names;
	}

	public override void exec()
	{
		BattleRole sourceRole = BattleManager.getSelf().getBattleRole(battleData.sourceId);
		string faqi = getFaqiEffect();
		// A 3D charge effect plays from the copy preloaded under the battle root, beside the
		// banner; the skill command then runs as one without a charge effect.
		if (faqi.EndsWith("_3D") && !sourceRole.isDead)
		{
			faqi3DAnimation = new PatAnimation(faqi);
			faqi3DAnimation.PlayCompleteEvent += new PatAnimation.PlayCompleteDelegate(onFaqi3DOver);
			faqi = "-1";
		}
		if (battleData.IsWuxu && !sourceRole.isDead)
		{
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "无序", 0f, null);
		}
		playSounds(teXiao.faQiYinXiao);

		BaseCommand.CommandCompleteDelegate onSkillOver = new BaseCommand.CommandCompleteDelegate(onSkillCommandOver);
		if (jiNengData.faQiTeXiaoLeiXing == 1)
		{
			skillCommand = new SituSkillCommand(onSkillOver, jiNengData.name, battleData.sourceId, battleData.effetives,
			                                    faqi, teXiao.QiShouTeXiao, teXiao.shouJiTeXiaoId, Role.ACTION_ATK, jiNengData.shouJiDongZuoId,
			                                    turnNum, jiNengData.isFeixingActionHide, teXiao.TouchEffect.ToString(),
			                                    teXiao.FaQiZhenPin, teXiao.FeixingZhenPin, teXiao.ShouJiZhenPin, battleData.skillId);
		}
		else
		{
			skillCommand = new MoveSkillCommand(onSkillOver, jiNengData.name, battleData.sourceId, battleData.effetives,
			                                    faqi, teXiao.QiShouTeXiao, teXiao.shouJiTeXiaoId, Role.ACTION_ATK, jiNengData.shouJiDongZuoId,
			                                    turnNum, jiNengData.isFeixingActionHide, teXiao.TouchEffect.ToString(),
			                                    teXiao.FaQiZhenPin, teXiao.FeixingZhenPin, teXiao.ShouJiZhenPin, battleData.skillId);
		}
		skillCommand.updateTurn = updateTurn;
		skillCommand.exec();
	}

	public override void update()
	{
		if (skillCommand != null)
		{
			skillCommand.update();
		}
	}

	/// <summary>
	/// The skill's own effect, or its disciple effect when the caster is one of the roles the
	/// effect names. In a virtual battle skill 330012 swaps its lightning charge for the 3D one,
	/// the same swap BattleManager.preload makes.
	/// </summary>
	private string getFaqiEffect()
	{
		string effectName = teXiao.faQiTeXiaoID;
		BattleRole sourceRole = BattleManager.getSelf().getBattleRole(battleData.sourceId);
		foreach (int teXiaoRoleId in teXiao.jueseId)
		{
			if (teXiaoRoleId > 0 && teXiaoRoleId == sourceRole.logicRole.sbd.id)
			{
				effectName = teXiao.diziTexiao;
				break;
			}
		}
		if (BattleManager.getSelf().isVirtualBattle && effectName == "picture_7_leiqie_xin_faqi" && battleData.skillId == 330012)
		{
			effectName = "sidaimu_eff_3D";
		}
		return effectName;
	}

	private void onFaqi3DOver(object sender, System.EventArgs e)
	{
		((PatAnimation)sender).end();
		if (faqi3DAnimation == sender)
		{
			faqi3DAnimation = null;
		}
	}

	/// <summary>
	/// Effects that need it shake every living role when the skill has landed; the next step does
	/// not wait for the shake.
	/// </summary>
	private void onSkillCommandOver(float delay)
	{
		if (teXiao.NeedShake)
		{
			BattleManager.getSelf().shakeLiveTheBattleRole(null);
		}
		playSounds(teXiao.ShouJiYinXiao);
		if (faqi3DAnimation != null)
		{
			faqi3DAnimation.end();
			faqi3DAnimation = null;
		}
		skillCommand = null;
		BaseCommand.CommandCompleteDelegate handle = completeHandle;
		completeHandle = null;
		handle(delay);
	}

	/// <summary>
	/// The sound cells hold ';'-separated names under Icons/sound/fight; "-1" means none.
	/// </summary>
	private static void playSounds(string sounds)
	{
		if (string.IsNullOrEmpty(sounds))
		{
			return;
		}
		string[] names = sounds.Replace("\r", string.Empty).Split(';');
		for (int i = 0; i < names.Length; i++)
		{
			if (names[i].Length > 0 && !names[i].Equals("-1"))
			{
				MusicManger.getSelf().playAudio("fight/" + names[i]);
			}
		}
	}
}
