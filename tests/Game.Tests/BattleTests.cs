using System;
using System.Collections;
using System.Collections.Generic;
using game.facade.data;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Levels and battle, on the engine stand-in with the art missing. Battle playback (B3/B4):
    /// BattleManager plays the server's turns through the battle commands; two monsters face each
    /// other, the left one at slot 1_1 (battle id 11), the right one at slot 1_1 of its side
    /// (battle id 111). The full-star panel (B7) reads the level's difficulties.
    /// </summary>
    public class BattleTests : IDisposable
    {
        private const string BattleUI = "UI Root (2D)/Camera/Anchor/UI/battleUI";
        private const int Left = 11;
        private const int Right = 111;
        private const int SkillId = 390001;
        private const int TeXiaoId = 390001;

        private readonly GameRun run = new GameRun();
        private readonly BattleManager battle;

        public BattleTests()
        {
            GameObject parent = new GameObject("UI Root (2D)");
            GameObject camera = null;
            foreach (string level in new[] { "Camera", "Anchor", "UI", "battleUI" })
            {
                GameObject child = new GameObject(level);
                child.transform.parent = parent.transform;
                if (level == "Camera")
                {
                    camera = child;
                }
                if (level == "UI")
                {
                    child.AddComponent<GUIManage>();
                }
                parent = child;
            }
            GameObject scene = new GameObject("Scene");
            scene.AddComponent<PublicBGCtroler>();
            scene.AddComponent<ResourceLoader>();
            scene.AddComponent<DelayManager>();

            FountController.GetSelf().init(new[] { "TurnNumber[Turn" });
            GuaiWuConfigData.getSelf().init(new[] { "header", "header", Monster(1001, "guai1"), Monster(1002, "guai2") });
            SoundConfigData.getSelf().init(new[] { "header", "header", "guai1\t1\t-1\t-1", "guai2\t1\t-1\t-1" });

            battle = camera.AddComponent<BattleManager>();
        }

        public void Dispose()
        {
            run.Dispose();
        }

        /// <summary>
        /// A counter plays before the next queued attack: the left attacker's counter kills it, so
        /// its second attack of the turn is skipped, and the turn still ends with that last step.
        /// </summary>
        [Fact]
        public void CounterPlaysBeforeTheNextAttackAndTheTurnEndsWithItsLastStep()
        {
            StartBattleInfo sbi = Battle(
                NormalAttack(Left, Hit(Right, 30, 100)),
                NormalAttack(Left, Hit(Right, 30, 0)));
            battle.initData(sbi);
            BattleRole left = battle.getBattleRole(Left);
            BattleRole right = battle.getBattleRole(Right);

            PlayTurnOne();

            Assert.True(left.isDead);
            Assert.Equal(0, left.logicRole.sbd.curHP);
            Assert.False(right.isDead);
            Assert.Equal(170, right.logicRole.sbd.curHP);
        }

        /// <summary>
        /// A skill from the battle data (charge type 1) plays through its charge, banner and attack
        /// to its damage; a kill takes only the HP that was left; the skill ends the turn.
        /// </summary>
        [Fact]
        public void SkillLandsItsDamageAndEndsTheTurn()
        {
            if (!JiNengConfigData.getSelf().dataDic.ContainsKey(SkillId))
            {
                string[] skill = Columns(40);
                skill[0] = SkillId.ToString();
                skill[1] = "Sword";
                skill[12] = "1";
                skill[26] = "1";
                skill[27] = "1";
                skill[39] = TeXiaoId.ToString();
                JiNengConfigData.getSelf().init(new[] { "header", "header", string.Join("\t", skill) });
            }
            if (TeXiaoConfigData.GetSelf().GetTheTexiao(TeXiaoId) == null)
            {
                TeXiaoConfigData.GetSelf().Init(new[] { "header", "header",
                    TeXiaoId + "\tfaqi_eff\thit_eff\t-1\t-1\t-1\t0\t1\t1\t1\t0\t-1\t0" });
            }
            BattleData cast = new BattleData();
            cast.sourceId = Left;
            cast.skillId = SkillId;
            cast.effetives = new ArrayList { Hit(Right, 500, 0) };
            battle.initData(Battle(cast));
            BattleRole right = battle.getBattleRole(Right);

            PlayTurnOne();

            Assert.True(right.isDead);
            Assert.Equal(0, right.logicRole.sbd.curHP);
        }

        /// <summary>
        /// Both sides outlive the turns, so the showdown starts; a role at the front slot 0_0 (battle
        /// id 0) takes its place in it.
        /// </summary>
        [Fact]
        public void ShowdownPlacesARoleFromTheFrontSlot()
        {
            StartBattleInfo sbi = Battle(NormalAttack(0, Hit(Right, 30, 0)));
            StartBattleData front = (StartBattleData)sbi.leftList[0];
            front.groupX = 0;
            front.groupY = 0;
            battle.initData(sbi);
            BattleRole left = battle.getBattleRole(0);

            PlayTurnOne();
            for (int i = 0; i < 3000 && left.battleRole.transform.parent.name != "JuezhanUI(Clone)"; i++)
            {
                run.Frames(1);
            }

            Assert.Equal("JuezhanUI(Clone)", left.battleRole.transform.parent.name);
        }

        /// <summary>
        /// B7: the full-star panel reads each difficulty (1 easy, 2 medium, 3 hard) under the same
        /// number in the server's claim records, the player's stage stars and the level table: easy
        /// is claimable, medium has no record and counts its stars, hard is already claimed.
        /// </summary>
        [Fact]
        public void StarPanelShowsEachDifficultyFromItsServerRecord()
        {
            DaGuanQiaConfigData.getSelf().init(new[] { "header", "header",
                "901\tlevel\t0\t1\t1;2\t3;4;5\t6\t0,0\t1\t1\t1\t-1\t-1\t-1" });
            BigLevelInfoVO level = new BigLevelInfoVO();
            level.id = 901;
            level.slvList = new Dictionary<int, BigLevelTypeInfoVO>();
            for (int type = 1; type <= 3; type++)
            {
                level.slvList[type] = new BigLevelTypeInfoVO { type = type, smallArr = new SmallLevelInfoVO[0] };
            }
            level.slvList[2].smallArr = new[] { new SmallLevelInfoVO { starLv = 3 }, new SmallLevelInfoVO { starLv = 2 } };
            level.DifficultyToAwards = new Dictionary<int, difficultyToAward>();
            level.DifficultyToAwards[1] = new difficultyToAward { dificultyLevel = 1, currentStarsNumber = 6, maxStarsNumber = 6, LingQuFlag = 1 };
            level.DifficultyToAwards[3] = new difficultyToAward { dificultyLevel = 3, currentStarsNumber = 3, maxStarsNumber = 3, LingQuFlag = 2 };
            SchoolInfoVO school = new SchoolInfoVO();
            school.bigLvList = new List<BigLevelInfoVO> { level };
            if (!DataFacade.GetInstance().HasProxy(ProxyName.HERO_PLAYER_INFO))
            {
                DataFacade.GetInstance().RegisterProxy(new HeroPlayerInfoProxy());
            }
            ((HeroPlayerInfoProxy)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO)).setData(school);
            Transform tips = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/GuanQiaUI"))).transform.Find("TipsManXingJiangliTips");

            tips.GetComponent<GuanQiaUIStarsTips>().Init(901);

            Assert.True(tips.Find("Buttonputong/lvse/LabelMiddle").gameObject.activeSelf);
            Assert.False(tips.Find("Buttonputong/lvse/Label").gameObject.activeSelf);
            Assert.Equal("5/9", tips.Find("Buttongaoshou/lvse/Label").GetComponent<UILabel>().text);
            Assert.True(tips.Find("Buttonzongshi/yilingqu").gameObject.activeSelf);
            Assert.False(tips.Find("Buttonzongshi/lvse").gameObject.activeSelf);
        }

        /// <summary>
        /// Runs the intro and the first turn: frames go on until the turn counter shows turn 1 done.
        /// </summary>
        private void PlayTurnOne()
        {
            UILabel turn = GameObject.Find(BattleUI + "/combatUI(Clone)/Label").GetComponent<UILabel>();
            Assert.Equal("Turn\n5/5", turn.text);
            for (int i = 0; i < 3000 && turn.text != "Turn\n4/5"; i++)
            {
                run.Frames(1);
            }
            Assert.Equal("Turn\n4/5", turn.text);
        }

        private static StartBattleInfo Battle(params BattleData[] turnOne)
        {
            BattleTurnData turn = new BattleTurnData();
            turn.turnNum = 1;
            turn.turnList.AddRange(turnOne);
            StartBattleInfo sbi = new StartBattleInfo();
            sbi.battleType = BattleType.KuaFU;
            sbi.leftName = "left";
            sbi.rightName = "right";
            sbi.leftList = new ArrayList { Fighter(1001, "guai1", 100) };
            sbi.rightList = new ArrayList { Fighter(1002, "guai2", 200) };
            sbi.battleTurnStack = new ArrayList { turn };
            return sbi;
        }

        private static StartBattleData Fighter(int id, string showId, int hp)
        {
            StartBattleData sbd = new StartBattleData();
            sbd.id = id;
            sbd.name = showId;
            sbd.showId = showId;
            sbd.groupX = 1;
            sbd.groupY = 1;
            sbd.curHP = hp;
            sbd.maxHP = hp;
            sbd.staticCurHp = hp;
            return sbd;
        }

        private static BattleData NormalAttack(int sourceId, Effetive hit)
        {
            BattleData bd = new BattleData();
            bd.sourceId = sourceId;
            bd.skillId = 0;
            bd.effetives = new ArrayList { hit };
            return bd;
        }

        private static Effetive Hit(int targetId, int damage, int counter)
        {
            Effetive e = new Effetive();
            e.targetId = targetId;
            e.damage = damage;
            e.counterType = counter > 0 ? 1 : 0;
            e.counter = counter;
            return e;
        }

        /// <summary>
        /// A monster table row: id, name, show id, quality 1, the normal-attack effect and its speed.
        /// </summary>
        private static string Monster(int id, string showId)
        {
            string[] cols = Columns(28);
            cols[0] = id.ToString();
            cols[1] = showId;
            cols[2] = showId;
            cols[3] = "1";
            cols[26] = "atk_eff";
            cols[27] = "10";
            return string.Join("\t", cols);
        }

        private static string[] Columns(int count)
        {
            string[] cols = new string[count];
            for (int i = 0; i < count; i++)
            {
                cols[i] = "0";
            }
            return cols;
        }
    }
}
