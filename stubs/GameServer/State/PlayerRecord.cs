// Stand-in for the game's servers: the player record that join game sends, written in the layout
// of the client's SchoolInfoVO.bytesRead and the VOs it calls (GoodsVO, EquipVO2, HeroPlayerInfoVO,
// YongChuangInfo). It holds what a new role starts with: a few items and equipment from the config
// tables, and the disciples taken at the first-disciple choice. No game rules.
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class GoodsItem
        {
            public int Loc;
            public int Id;
            public int Num;
        }

        public sealed partial class EquipItem
        {
            public long OnlyId;
            public int EquipId;
            /// <summary>The wearer's name (EquipVO2.name); empty while nobody wears it.</summary>
            public string Name;
            public string ChengZhang;
        }

        public sealed partial class DiscipleItem
        {
            public long Id;
            public ConfigTables.Disciple Config;
            public int Loc;
        }

        /// <summary>campLv.</summary>
        public int Level = 1;
        /// <summary>campWeiWang: the team's experience, which the head bar shows against the level's need.</summary>
        public long WeiWang;
        public long Money = 10000;
        public long YuanBao = 100;
        public int TiLi = 30;
        /// <summary>The stamina cap.</summary>
        public int MaxTiLi = 30;
        public int YuanQi = 30;
        /// <summary>The energy cap.</summary>
        public int MaxYuanQi = 30;
        /// <summary>Below its cap, stamina or energy comes back a point every PointSeconds (the tables
        /// and the client name no interval), counted from TiLiAt or YuanQiAt (at the cap: now).</summary>
        public const int PointSeconds = 300;
        public DateTime TiLiAt = DateTime.UtcNow, YuanQiAt = DateTime.UtcNow;
        /// <summary>nextTiLi, allTiLi, nextYuanQi, allYuanQi: the seconds until the next point and until
        /// full (0 at the cap).</summary>
        public int NextTiLi => Next(TiLi, MaxTiLi, TiLiAt);
        public int AllTiLi => TiLi < MaxTiLi ? NextTiLi + (MaxTiLi - TiLi - 1) * PointSeconds : 0;
        public int NextYuanQi => Next(YuanQi, MaxYuanQi, YuanQiAt);
        public int AllYuanQi => YuanQi < MaxYuanQi ? NextYuanQi + (MaxYuanQi - YuanQi - 1) * PointSeconds : 0;
        public readonly List<GoodsItem> Goods = new List<GoodsItem>();
        public readonly List<EquipItem> Equips = new List<EquipItem>();
        public readonly List<DiscipleItem> Disciples = new List<DiscipleItem>();

        /// <summary>The record of a new role: the first three items (one each, slots 1..3) and the
        /// first three pieces of equipment of the tables, three of the first gem and two beast souls.</summary>
        public static PlayerRecord NewRole(ConfigTables tables, int level = 1, long yuanBao = 100)
        {
            PlayerRecord r = new PlayerRecord { Level = level, YuanBao = yuanBao, VipGold = tables.VipGold() };
            r.VipBoxes.AddRange(tables.VipBoxes());
            r.OpenFirstLevel(tables);
            for (int i = 0; i < tables.Goods.Count && i < 3; i++)
            {
                r.Goods.Add(new GoodsItem { Loc = i + 1, Id = tables.Goods[i], Num = 1 });
            }
            for (int i = 0; i < tables.Equips.Count && i < 3; i++)
            {
                ConfigTables.Equip e = tables.Equips[i];
                r.Equips.Add(new EquipItem { OnlyId = 100001 + i, EquipId = e.Id, ChengZhang = e.ChengZhang, Config = e });
            }
            r.TakeFirstGems(tables);
            r.NewGoals(tables);
            r.NewTasks(tables);
            r.NewPets(tables);
            r.NewQiYu(tables);
            if (tables.Goods.Contains(BeastSoul))
            {
                r.AddGoods(BeastSoul, 2);
            }
            r.TakeFirstSkillsAndSouls(tables);
            return r;
        }

        /// <summary>The disciple ids JiaruGame offers as the first disciple.</summary>
        public static List<int> FirstDiscipleOffer(ConfigTables tables)
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < tables.Disciples.Count && i < 3; i++)
            {
                ids.Add(tables.Disciples[i].Id);
            }
            return ids;
        }

        /// <summary>CREATE_FIRST_DIZI: the chosen disciple, then two more of the table, all in
        /// the line-up (loc 1..3) at the level of their place (1..3), which the achievements count. The
        /// client keys disciples by config id, so each id comes once.</summary>
        public void TakeFirstDisciple(ConfigTables tables, int chosenId)
        {
            if (Disciples.Count > 0)
            {
                return;
            }
            List<ConfigTables.Disciple> picked = new List<ConfigTables.Disciple>();
            ConfigTables.Disciple chosen = tables.FindDisciple(chosenId);
            if (chosen != null)
            {
                picked.Add(chosen);
            }
            foreach (ConfigTables.Disciple d in tables.Disciples)
            {
                if (picked.Count >= 3) break;
                if (!picked.Contains(d)) picked.Add(d);
            }
            for (int i = 0; i < picked.Count; i++)
            {
                Disciples.Add(new DiscipleItem { Id = 200001 + i, Config = picked[i], Loc = i + 1, Lv = i + 1 });
            }
            CountDisciples(tables);
        }

        /// <summary>SchoolInfoVO.bytesRead, field by field.</summary>
        public byte[] SchoolInfo(Role role)
        {
            ByteWriter w = new ByteWriter();
            // bytesWriteForBaseInfo (with bytesWriteForUpLv)
            w.Int(role.Id).Utf(role.Name);
            w.Long(WeiWang).Int(Level).Int(1).Int(0);       // campWeiWang, campLv, maxDiZiLv, maxDiZiStrengthenLv
            w.Long(Money).Long(YuanBao).Int(ShengWang);     // money, yuanBao, ShengWang
            w.Int(TiLi).Int(NextTiLi).Int(AllTiLi);         // tiLi, nextTiLi, allTiLi
            w.Int(YuanQi).Int(NextYuanQi).Int(AllYuanQi);   // yuanQi, nextYuanQi, allYuanQi
            w.Utf(role.HeadId.ToString());                  // bytesWriteForHead
            w.Short(Goods.Count);
            foreach (GoodsItem g in Goods)
            {
                w.Short(g.Loc).Int(g.Id).Short(g.Num);      // GoodsVO
            }
            w.Short(Equips.Count);
            foreach (EquipItem e in Equips)
            {
                WriteEquip(w, e);
            }
            WriteSkills(w);                                 // skills (HeroPlayerSkillVO)
            WriteFormations(w);                             // formations, nowZhenFaId, nowChuZhanShenJia, line-up
            w.Byte(Disciples.Count);
            foreach (DiscipleItem d in Disciples)
            {
                WriteDisciple(w, d);
            }
            WriteHunPo(w);                                  // hunPo
            w.Int(BigLevels.Count);                         // big levels (BigLevelInfoVO)
            BigLevels.ForEach(b => WriteBigLevel(w, b));
            WriteVip(w);
            w.Byte(ChickenNum).Byte(YuanQiDanNum);          // hasChickenNum, hasYuanQiDanNum
            // YongChuangInfo: bytesReadForBase, then bytesReadForAttr
            WriteTower(w);
            w.Byte(GuideSteps.Count);                       // guide steps
            GuideSteps.ForEach(g => w.Byte(g));
            WriteTasks(w);                                  // chengJiu, meiRiRenWu
            w.Int(YuanShen);
            WriteBeasts(w);                                 // weiShou slots and weiShou (weishouVO)
            w.Bool(false);
            WriteHolesAndGems(w);                           // bagua holes, gems
            return w.ToArray();
        }

        /// <summary>HeroPlayerInfoVO.bytesRead: id, showId, btyesReadBase, skills, equipment, meridians,
        /// the four activated-fate lists (each led by its type byte, which the client stores back into
        /// YuanFenType, so the client's values are sent), then training; forOthers: as another player
        /// reads it (bytesReadForOtherHero, whose equipment has a star level).</summary>
        private void WriteDisciple(ByteWriter w, DiscipleItem d, bool forOthers = false)
        {
            ConfigTables.Disciple c = d.Config;
            w.Long(d.Id).Int(c.Id);
            w.Int(d.Lv).Int(d.BreakLv).Long(d.Exp).Long(DiscipleNeedExp); // lv, breakLv, exp, needExp
            w.Int(c.ShenJia);                               // price
            w.Int(c.ZhenQi).Int(c.ZhenQi);                  // nowZhenQi, maxZhenQi
            w.Int(c.QiXue).Int(c.WuLi).Int(c.NeiLi).Int(c.ShenFa).Int(c.FangYu);
            w.Int(c.MingZhong).Utf("0").Int(c.ShanBi).Utf("0").Int(c.BaoJi).Utf("0").Int(c.KangBao).Utf("0").Int(c.HuiXin).Utf("0");
            w.Byte(d.Loc);
            WriteDiscipleSkills(w, d);                      // skills
            WriteWorn(w, d, forOthers);                     // equipment
            WriteMeridians(w, d);                           // meridians
            w.Byte(5).Byte(0);                              // YuanFenType.DIZI
            w.Byte(7).Byte(0);                              // YuanFenType.ZHUANGBEI
            w.Byte(6).Byte(0);                              // YuanFenType.JINENG
            w.Byte(4).Byte(0);                              // YuanFenType.ZHENFA
            WriteTraining(w, Training(d.Id));               // xinQing, chengGongLv, training attributes
        }

        /// <summary>What JoinGameBackDCResponse reads: a zip whose one entry is named by the
        /// record's byte length and holds the record.</summary>
        public static byte[] Zip(byte[] record)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(ms))
                {
                    zip.PutNextEntry(new ZipEntry(record.Length.ToString()));
                    zip.Write(record, 0, record.Length);
                    zip.CloseEntry();
                }
                return ms.ToArray();
            }
        }

        /// <summary>Each second (StandInServer): a point of stamina or energy comes back once its
        /// time is up. Whether stamina, and whether energy, changed.</summary>
        public (bool, bool) Regen() => (Regen(ref TiLi, MaxTiLi, ref TiLiAt), Regen(ref YuanQi, MaxYuanQi, ref YuanQiAt));

        private static bool Regen(ref int value, int max, ref DateTime at)
        {
            if (value >= max)
            {
                at = DateTime.UtcNow;
                return false;
            }
            if ((DateTime.UtcNow - at).TotalSeconds < PointSeconds)
            {
                return false;
            }
            value++;
            at = at.AddSeconds(PointSeconds);
            return true;
        }

        private static int Next(int value, int max, DateTime at) => value < max ? PointSeconds - (int)(DateTime.UtcNow - at).TotalSeconds : 0;
    }
}
