// Stand-in for the game's servers: the replies to the disciple jobs: advancing a
// disciple (TuPo), transfer (ChuanGong), recruiting with souls (HunPoZhaoMu), skills (level up,
// equip, remove) and meridians (level up, reset), each in the layout its response's onSuccess
// reads, with the pushes (RoleServer, WuXueServer, ZhenFaServer) that bring the player data the
// screens read up to date first. Each request makes the plainest change it names.
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class DiscipleReplies
    {
        private const int ROLES_M = MonDataInfo.GAME_ROLES_GAMESERVER_M;
        private const int MONSTER_M = MonDataInfo.GAME_MONSTER_GAMESERVER_M;
        private const int DIZI_M = 9;
        private const int JINGMAI_M = 24;

        public static void Register(Dispatch d)
        {
            d.On(DIZI_M, 1, "ChuanGong", ChuanGong);
            d.On(DIZI_M, 4, "HunPoZhaoMu", HunPoZhaoMu);
            d.On(DIZI_M, 5, "TuPo", TuPo);
            d.On(DIZI_M, 6, "WuXueZhuangBei", WuXueZhuangBei);
            d.On(DIZI_M, 7, "SkillUnload", SkillUnload);
            d.On(MONSTER_M, 1, "WuXueLevel", WuXueLevel);
            d.On(JINGMAI_M, 1, "JingMaiShengJi", JingMaiShengJi);
            d.On(JINGMAI_M, 2, "JingMaiChongZhi", JingMaiChongZhi);
        }

        /// <summary>TuPoCommand: int disciple id. TuPoResponse reads the disciple again
        /// (HeroPlayerInfoVO.bytesRead): one rank more.</summary>
        private static Reply TuPo(Session s, Request r)
        {
            PlayerRecord.DiscipleItem dizi = s.Account.Role.Record.FindDisciple(r.Args.Int());
            if (dizi == null)
            {
                return Reply.Fault("tishi.diziNotFound");
            }
            dizi.BreakLv++;
            r.Note = dizi.Config.Id + " rank " + dizi.BreakLv;
            return Reply.Ok(s.Account.Role.Record.Disciple(dizi));
        }

        /// <summary>ChuanGongCommand: long, int (the disciple that takes), long, int (the one that
        /// gives), int item. The taker gets the giver's level and experience, the giver starts
        /// again at level 1 (RoleServer 7 for both). ChuanGongResponse reads int: no new item.</summary>
        private static Reply ChuanGong(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Long();
            PlayerRecord.DiscipleItem to = record.FindDisciple(r.Args.Int());
            r.Args.Long();
            PlayerRecord.DiscipleItem from = record.FindDisciple(r.Args.Int());
            if (to == null || from == null || to == from)
            {
                return Reply.Fault("tishi.diziNotFound");
            }
            to.Lv = from.Lv;
            to.Exp = from.Exp;
            from.Lv = 1;
            from.Exp = 0;
            foreach (PlayerRecord.DiscipleItem dizi in new[] { to, from })
            {
                ExpPush(s, dizi);
            }
            r.Note = from.Config.Id + " to " + to.Config.Id + ", level " + to.Lv;
            return Reply.Ok(new ByteWriter().Int(0));
        }

        /// <summary>RoleServer's push 7: long only id, int id, int level, long exp, long needExp.</summary>
        public static void ExpPush(Session s, PlayerRecord.DiscipleItem dizi)
        {
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(7).Long(dizi.Id).Int(dizi.Config.Id).Int(dizi.Lv).Long(dizi.Exp).Long(PlayerRecord.DiscipleNeedExp));
        }

        /// <summary>A disciple joins the record: RoleServer's push 17 (u8 1, the disciple), and the
        /// achievements' progress at the disciples held.</summary>
        public static void Join(Session s, ConfigTables.Disciple config)
        {
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.DiscipleItem dizi = new PlayerRecord.DiscipleItem { Id = 200001 + record.Disciples.Count, Config = config };
            record.Disciples.Add(dizi);
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(17).Byte(1).Raw(record.Disciple(dizi)));
            AssistantReplies.CountDisciples(s);
        }

        /// <summary>HunPoZhaoMuCommand: int soul id (its disciple's id). The souls the diZi row needs
        /// are taken and the disciple joins (RoleServer 18 souls, 17 the new disciple).
        /// HunPoZhaoMuResponse reads int: the disciple's id.</summary>
        private static Reply HunPoZhaoMu(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            int id = r.Args.Int();
            string[] row = s.Server.Tables.Table("diZi", 45).FirstOrDefault(c => c[0] == id.ToString());
            ConfigTables.Disciple config = s.Server.Tables.FindDisciple(id);
            int need = row == null ? 0 : int.Parse(row[20]);
            record.HunPo.TryGetValue(id, out int held);
            if (config == null || held < need)
            {
                return Reply.Fault("tishi.hunpoNotEnough");
            }
            if (held > need)
            {
                record.HunPo[id] = held - need;
            }
            else
            {
                record.HunPo.Remove(id);
            }
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(18).Byte(1).Int(id).Int(held - need));
            if (record.FindDisciple(id) == null)
            {
                Join(s, config);
            }
            r.Note = "disciple " + id + " for " + need + " souls";
            return Reply.Ok(new ByteWriter().Int(id));
        }

        /// <summary>WuXueZhuangBei: long, int disciple, u8 slot, long skill, int skill row. The skill
        /// goes on that slot (what was there comes off). WuXueZhuangBeiResponse reads the
        /// disciple's skills.</summary>
        private static Reply WuXueZhuangBei(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Long();
            PlayerRecord.DiscipleItem dizi = record.FindDisciple(r.Args.Int());
            int loc = r.Args.Byte();
            PlayerRecord.SkillItem skill = record.FindSkill(r.Args.Long());
            if (dizi == null || skill == null)
            {
                return Reply.Fault("tishi.skillNotFound");
            }
            List<PlayerRecord.SkillItem> changed = record.Skills.Where(k => k.Wearer == dizi && k.Loc == loc).ToList();
            changed.ForEach(k => k.Wearer = null);
            skill.Wearer = dizi;
            skill.Loc = loc;
            skill.WearerName = DiscipleName(s, dizi);
            changed.Add(skill);
            r.Note = "skill " + skill.Id + " on " + dizi.Config.Id + " slot " + loc;
            return SkillsOf(s, dizi, changed);
        }

        /// <summary>SkillUnloadCommand: long, int disciple, u8 slot. The skill there comes off;
        /// SkillUnloadResponse reads the disciple's skills.</summary>
        private static Reply SkillUnload(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Long();
            PlayerRecord.DiscipleItem dizi = record.FindDisciple(r.Args.Int());
            int loc = r.Args.Byte();
            List<PlayerRecord.SkillItem> changed = record.Skills.Where(k => dizi != null && k.Wearer == dizi && k.Loc == loc).ToList();
            if (changed.Count == 0)
            {
                return Reply.Fault("tishi.skillNotFound");
            }
            changed.ForEach(k => k.Wearer = null);
            r.Note = "slot " + loc + " of " + dizi.Config.Id;
            return SkillsOf(s, dizi, changed);
        }

        /// <summary>ZhenFaServer 6 tells the skills screen who wears the changed skills; the reply
        /// is the disciple's skills.</summary>
        private static Reply SkillsOf(Session s, PlayerRecord.DiscipleItem dizi, List<PlayerRecord.SkillItem> changed)
        {
            ByteWriter push = new ByteWriter().Byte(DIZI_M).Byte(6).Short(changed.Count);
            foreach (PlayerRecord.SkillItem k in changed)
            {
                push.Long(k.Id).Int(k.ConfigId).Utf(k.Wearer == null ? "" : k.WearerName);
            }
            s.Push(push);
            ByteWriter w = new ByteWriter();
            s.Account.Role.Record.WriteDiscipleSkills(w, dizi);
            return Reply.Ok(w);
        }

        private static string DiscipleName(Session s, PlayerRecord.DiscipleItem dizi)
        {
            return s.Server.Tables.Table("diZi", 45).First(c => c[0] == dizi.Config.Id.ToString())[1];
        }

        /// <summary>WuXueLevelCommand: int skill row, long skill, u8 n, n × {int, long} the skills
        /// fed. The fed skills go (WuXueServer 2), the skill is one level more (WuXueServer 3);
        /// WuXueLevelResponse reads u8 1: it went up.</summary>
        private static Reply WuXueLevel(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Int();
            PlayerRecord.SkillItem skill = record.FindSkill(r.Args.Long());
            List<PlayerRecord.SkillItem> fed = new List<PlayerRecord.SkillItem>();
            for (int n = r.Args.Byte(); n > 0; n--)
            {
                r.Args.Int();
                PlayerRecord.SkillItem k = record.FindSkill(r.Args.Long());
                if (k != null && k != skill)
                {
                    fed.Add(k);
                }
            }
            if (skill == null || fed.Count == 0)
            {
                return Reply.Fault("tishi.skillNotFound");
            }
            ByteWriter removed = new ByteWriter().Byte(MONSTER_M).Byte(2).Byte(fed.Count);
            foreach (PlayerRecord.SkillItem k in fed)
            {
                record.Skills.Remove(k);
                removed.Long(k.Id).Int(k.ConfigId);
            }
            s.Push(removed);
            skill.Lv++;
            s.Push(PlayerRecord.WriteSkill(new ByteWriter().Byte(MONSTER_M).Byte(3), skill).Int(skill.Wearer == null ? 0 : skill.Wearer.Config.Id));
            r.Note = "skill " + skill.Id + " level " + skill.Lv;
            return Reply.Ok(new ByteWriter().Byte(1));
        }

        /// <summary>JingMaiShengJiCommand: long, int disciple, u8 slot, short n, n × {long, int} the
        /// disciples fed, short m, m × {int soul, int count}. The fed disciples go (RoleServer 24),
        /// the souls are taken (RoleServer 18), the meridian is one level more (RoleServer 23).
        /// JingMaiShengJiResponse reads nothing.</summary>
        private static Reply JingMaiShengJi(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Long();
            PlayerRecord.DiscipleItem dizi = record.FindDisciple(r.Args.Int());
            int loc = r.Args.Byte();
            List<PlayerRecord.DiscipleItem> fed = new List<PlayerRecord.DiscipleItem>();
            for (int n = r.Args.Short(); n > 0; n--)
            {
                r.Args.Long();
                PlayerRecord.DiscipleItem f = record.FindDisciple(r.Args.Int());
                if (f != null && f != dizi)
                {
                    fed.Add(f);
                }
            }
            Dictionary<int, int> souls = new Dictionary<int, int>();
            for (int m = r.Args.Short(); m > 0; m--)
            {
                souls[r.Args.Int()] = r.Args.Int();
            }
            if (dizi == null || !record.Meridians(dizi).ContainsKey(loc))
            {
                return Reply.Fault("tishi.jingmaiLocked");
            }
            if (souls.Any(h => !record.HunPo.ContainsKey(h.Key) || record.HunPo[h.Key] < h.Value))
            {
                return Reply.Fault("tishi.hunpoNotEnough");
            }
            if (fed.Count > 0)
            {
                ByteWriter gone = new ByteWriter().Byte(ROLES_M).Byte(24).Short(fed.Count);
                foreach (PlayerRecord.DiscipleItem f in fed)
                {
                    record.Disciples.Remove(f);
                    record.Skills.Where(k => k.Wearer == f).ToList().ForEach(k => k.Wearer = null);
                    gone.Long(f.Id).Int(f.Config.Id);
                }
                s.Push(gone);
                AssistantReplies.CountDisciples(s);
            }
            if (souls.Count > 0)
            {
                ByteWriter left = new ByteWriter().Byte(ROLES_M).Byte(18).Byte(souls.Count);
                foreach (KeyValuePair<int, int> h in souls)
                {
                    record.HunPo[h.Key] -= h.Value;
                    left.Int(h.Key).Int(record.HunPo[h.Key]);
                    if (record.HunPo[h.Key] == 0)
                    {
                        record.HunPo.Remove(h.Key);
                    }
                }
                s.Push(left);
            }
            record.Meridians(dizi)[loc].Lv++;
            PushMeridian(s, dizi, loc);
            r.Note = dizi.Config.Id + " meridian " + loc + " level " + record.Meridians(dizi)[loc].Lv;
            return null;
        }

        /// <summary>JingMaiChongZhiCommand: long, int disciple, u8 slot. The meridian goes back to
        /// level 0 (RoleServer 23); JingMaiChongZhiResponse reads nothing.</summary>
        private static Reply JingMaiChongZhi(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            r.Args.Long();
            PlayerRecord.DiscipleItem dizi = record.FindDisciple(r.Args.Int());
            int loc = r.Args.Byte();
            if (dizi == null || !record.Meridians(dizi).ContainsKey(loc))
            {
                return Reply.Fault("tishi.jingmaiLocked");
            }
            record.Meridians(dizi)[loc].Lv = 0;
            record.Meridians(dizi)[loc].Exp = 0;
            PushMeridian(s, dizi, loc);
            r.Note = dizi.Config.Id + " meridian " + loc + " reset";
            return null;
        }

        /// <summary>RoleServer 23: long, int disciple, u8 slot, then JingMaiInfoVO.bytesReadFrush.</summary>
        private static void PushMeridian(Session s, PlayerRecord.DiscipleItem dizi, int loc)
        {
            PlayerRecord.Meridian m = s.Account.Role.Record.Meridians(dizi)[loc];
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(23).Long(dizi.Id).Int(dizi.Config.Id).Byte(loc).Int(m.Id).Short(m.Lv).Int(m.Exp));
        }
    }
}
