/*
 * Supplies the sprite-style table as one tab-separated string: a Chinese header line, an English
 * header naming seventeen columns, then one row per style. The rows are grouped by id range, with
 * blank or tab-only lines between some groups. The class keeps no state.
 * RoleSourceCache.initRoleStyleConfig splits the string by newline and then by tab, and turns each
 * row that has a numeric id column into a SpriteConfig. The column order here must therefore match
 * the indexes that method reads.
 */
namespace game.model.config
{
    /// <summary>
    /// 人物角色图片源文件配置文件
    /// </summary>
    public class RoleConfig
    {
        
        /// <summary>
        /// Never needed by callers: roleTxt is static and builds the same string again on every
        /// call.
        /// </summary>
        public RoleConfig()
        {
        }

        /// <summary>
        /// Row groups by id: 1-8 are the characters (girl_ rows 1-4, boy_ rows 5-8), each with 2
        /// stand, 8 walk, 12 attack, 5 spell and 3 death frames and offset -250,-300, and only
        /// boy_fashi has isNew set. 10043-10051 and 10092 are luodi_ rows with one stand frame and
        /// their own offsets. 20028 is renshenguoshu. 30001-30008 are the _dazuo rows with derc 0,
        /// and 30009 daoguangjianying has only 8 attack frames. 40001-40025 are npc_ rows with 2
        /// stand frames and no other actions. 50001-50044 are monster_ rows, all with 14 death
        /// frames. 20136-20144 close the table.
        /// </summary>
        public static string roleTxt()
        {
            // Columns by index: 0 name; 1-6 frame counts for stand, walk, physical attack, spell,
            // death and dazuo; 7 derc (clockwise); 8-9 drawing offset x and y; 10 id; 11-12 trail
            // centre x and y; 13 isNew (0 old, 1 new); 14 isWuQi (weapon flag per the Chinese
            // header); 15 remove; 16 trail effect path. Most monster_ and pet_ rows stop at column
            // 15. The leading "\r\n" makes the first split row a lone "\r", so the Chinese header
            // becomes row 1 and the English header row 2.
            string _rst = "\r\n" +

                           "资源名\t站立的帧数\t走动的帧数\t物理攻击的帧数\t法术施法的帧数\t死亡的帧数\t打坐的帧数\t顺时针\t偏移量xx\t偏移量yy\t资源对应的styleid(1-10000人物形象 10000-20000npc形象 20000-X怪物形象)\t刀光剑影重心X\t刀光剑影重心Y\t是否新形象（0-旧 1-新）\t武器(0-无 1-有)\t删除\t对应的刀光剑影\r\n" +

                           "name\tstandCount\twalkCount\tdamageCount\tspellCount\tdieCount\tdazuoCount\tderc\toffx\toffy\tid\t_roffX\t_roffY\tisNew\tisWuQi\tremove\tequipEffectPath\r\n" +

                           "girl_zhanshi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t1\t250\t250\t0\t1\t1\t \r\n" +

                           "girl_fashi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t2\t250\t250\t0\t1\t1\t \r\n" +

                           "girl_mushi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t3\t250\t250\t0\t1\t1\t \r\n" +

                           "girl_cike\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t4\t250\t250\t0\t1\t1\t \r\n" +

                           "boy_zhanshi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t5\t250\t250\t0\t1\t1\t \r\n" +

                           "boy_fashi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t6\t250\t250\t1\t1\t1\t \r\n" +

                           "boy_mushi\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t7\t250\t250\t0\t1\t1\t \r\n" +

                           "boy_cike\t2\t8\t12\t5\t3\t1\t1\t-250\t-300\t8\t250\t250\t0\t1\t1\t \r\n" +

                           "luodi_baoxiang\t1\t0\t0\t0\t0\t1\t1\t-17\t-21\t10043\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_mutou\t1\t0\t0\t0\t0\t1\t1\t-65\t-50\t10044\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_shitou\t1\t0\t0\t0\t0\t1\t1\t-70\t-50\t10045\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_taohua\t1\t0\t0\t0\t0\t1\t1\t-30\t-36\t10046\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_wanglinghunpo\t1\t0\t0\t0\t0\t1\t1\t-30\t-34\t10047\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_zhenzhu\t1\t0\t0\t0\t0\t1\t1\t-15\t-20\t10048\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_xiancao\t1\t0\t0\t0\t0\t1\t1\t-23\t-54\t10049\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_maan\t1\t0\t0\t0\t0\t1\t1\t-36\t-58\t10050\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_mucai\t1\t0\t0\t0\t0\t1\t1\t-34\t-22\t10051\t250\t250\t0\t0\t1\t \r\n" +

                           "luodi_jinbaoxiang\t1\t0\t0\t0\t0\t1\t1\t-31\t-32\t10092\t250\t250\t0\t0\t1\t \r\n" +
                           "renshenguoshu\t1\t0\t0\t0\t1\t1\t1\t-178\t-422\t20028\t250\t250\t0\t0\t1\t  \r\n" +
                        "\r\n" +

                        "boy_cike_dazuo\t1\t0\t0\t0\t0\t1\t0\t-207\t-240\t30001\t250\t250\t0\t0\t1\t \r\n" +

                           "boy_fashi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-205\t-250\t30002\t250\t250\t0\t0\t1\t \r\n" +

                           "boy_mushi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-205\t-250\t30003\t250\t250\t0\t0\t1\t \r\n" +

                           "boy_zhanshi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-200\t-230\t30004\t250\t250\t0\t0\t1\t \r\n" +

                           "girl_cike_dazuo\t1\t0\t0\t0\t0\t1\t0\t-207\t-240\t30005\t250\t250\t0\t0\t1\t \r\n" +

                           "girl_fashi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-205\t-250\t30006\t250\t250\t0\t0\t1\t \r\n" +

                           "girl_mushi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-205\t-250\t30007\t250\t250\t0\t0\t1\t \r\n" +

                           "girl_zhanshi_dazuo\t1\t0\t0\t0\t0\t1\t0\t-200\t-230\t30008\t250\t250\t0\t0\t1\t \r\n" +

                           "daoguangjianying\t0\t0\t8\t0\t0\t1\t0\t0\t0\t30009\t250\t250\t0\t0\t1\t \r\n" +

                        "\t\t\t\t\r\n" +

                        "npc_biaotou\t2\t0\t0\t0\t0\t0\t1\t-255\t-320\t40001\t250\t250\t0\t0\t1\t\r\n" +

                           "npc_budianlaoban\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40002\t250\t250\t0\t0\t1\t\r\n" +

                           "npc_cangkuguanli\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40003\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_fubenguanli\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40004\t250\t250\t0\t0\t1\t \r\n" +
                           "npc_fubenguanli2\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40005\t250\t250\t0\t0\t1\t \r\n" +
                        "npc_huanyingdashi\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40006\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_liehu\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40007\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_liuda\t2\t0\t0\t0\t0\t0\t1\t-255\t-324\t40008\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_meirirenwu\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40009\t250\t250\t0\t0\t1\t \r\n" +
                           "npc_shengwangzhuangbeidian\t2\t0\t0\t0\t0\t0\t1\t-252\t-300\t40010\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_shengwangzhuangbeidian2\t2\t0\t0\t0\t0\t0\t1\t-252\t-323\t40011\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_shipindian\t2\t0\t0\t0\t0\t0\t1\t-252\t-300\t40012\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_shoushidian\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40013\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_shusheng2\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40014\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_tiejiang\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40015\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_wanrendi\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40016\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_wenshuangshuang\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40017\t250\t250\t0\t0\t1\t \r\n" +

                          "npc_wuqidian\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40018\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_wushi\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40019\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_xiaoqigai\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40020\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_xidiandashi\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40021\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_yaodianlaoban2\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40022\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_yuxiaofan\t2\t0\t0\t0\t0\t0\t1\t-252\t-290\t40023\t250\t250\t0\t0\t1\t \r\n" +

                           "npc_zahuodian\t2\t0\t0\t0\t0\t0\t1\t-255\t-326\t40024\t250\t250\t0\t0\t1\t \r\n" +
                        "npc_zhuanlunwang\t2\t0\t0\t0\t0\t0\t1\t-252\t-293\t40025\t250\t250\t0\t0\t1\t \r\n" +

                        " \r\n" +

                        "\t\t\t\t\r\n" +

                        "monster_xiyuqiangdao\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50001\t250\t250\t0\t0\t1\r\n" +

                           "monster_xiyugongshou\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50002\t250\t250\t0\t0\t1\r\n" +

                           "monster_hudie\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50003\t250\t250\t0\t0\t1\t \r\n" +

                           "monster_liyuan\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50004\t250\t250\t0\t0\t1\r\n" +

                         "monster_jiutouniao\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50005\t250\t250\t0\t0\t1\r\n" +

                           "monster_quwu\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50006\t250\t250\t0\t0\t1\t\r\n" +

                           "monster_mengjishou\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50007\t250\t250\t0\t0\t1\r\n" +

                           "monster_panjunqianshao\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50008\t250\t250\t0\t0\t1\r\n" +

                           "monster_wushe\t4\t4\t4\t6\t14\t1\t1\t-250\t-300\t50009\t250\t250\t0\t0\t1\r\n" +

                           "monster_gudiao\t4\t6\t6\t6\t14\t1\t1\t-250\t-300\t50010\t250\t250\t0\t0\t1\r\n" +

                           "monster_bifang\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50011\t250\t250\t0\t0\t1\r\n" +

                           "monster_dianjingguiying\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50012\t250\t250\t0\t0\t1\r\n" +

                           "monster_guiwang\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50013\t250\t250\t0\t0\t1\r\n" +

                           "monster_huashe\t2\t4\t4\t6\t14\t1\t1\t-250\t-300\t50014\t250\t250\t0\t0\t1\r\n" +

                           "monster_kuifu\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50015\t250\t250\t0\t0\t1\r\n" +

                           "monster_shihuang\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50016\t250\t250\t0\t0\t1\r\n" +

                           "monster_shuiyao\t2\t6\t4\t6\t14\t1\t1\t-250\t-300\t50017\t250\t250\t0\t0\t1\r\n" +

                           "monster_wanguhuanling\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50018\t250\t250\t0\t0\t1\r\n" +

                           "monster_yinzhu\t2\t6\t4\t6\t14\t1\t1\t-250\t-300\t50019\t250\t250\t0\t0\t1\r\n" +

                           "monster_zhaogeweibing\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50020\t250\t250\t0\t0\t1\r\n" +

                           "monster_bingpo\t2\t6\t6\t6\t14\t1\t1\t-250\t-300\t50021\t250\t250\t0\t0\t1\r\n" +

                           "monster_guiling\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50022\t250\t250\t0\t0\t1\r\n" +

                           "monster_guinu\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50023\t250\t250\t0\t0\t1\r\n" +

                           "monster_wangurongguai\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50024\t250\t250\t0\t0\t1\r\n" +

                           "monster_xiagengshi\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50025\t250\t250\t0\t0\t1\r\n" +

                           "monster_yuanling\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50026\t250\t250\t0\t0\t1\r\n" +

                           "monster_zhanglao\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50027\t250\t250\t0\t0\t1\r\n" +

                           "monster_zhujian\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50028\t250\t250\t0\t0\t1\r\n" +

                           "monster_shuangtoulongniao\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50029\t250\t250\t0\t0\t1\r\n" +

                           "monster_xiaowu\t4\t6\t6\t4\t14\t1\t1\t-250\t-300\t50030\t250\t250\t0\t0\t1\r\n" +

                           "monster_daoqin\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50031\t250\t250\t0\t0\t1\r\n" +

                           "monster_heituzhujiao\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50032\t250\t250\t0\t0\t1\r\n" +

                           "monster_jinwei\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50033\t250\t250\t0\t0\t1\r\n" +

                           "monster_meiyinghongsha\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50034\t250\t250\t0\t0\t1\r\n" +

                           "monster_songshu_huangse\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50035\t250\t250\t0\t0\t1\r\n" +

                           "monster_songshu_juse\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50036\t250\t250\t0\t0\t1\r\n" +

                           "monster_songshu_lanse\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50037\t250\t250\t0\t0\t1\r\n" +

                          "monster_songshu_lvse\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50038\t250\t250\t0\t0\t1\r\n" +

                           "monster_songshu_zongse\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50039\t250\t250\t0\t0\t1\r\n" +

                           "monster_tanglang\t3\t6\t6\t4\t14\t1\t1\t-250\t-300\t50040\t250\t250\t0\t0\t1\r\n" +

                           "monster_tujiuyao\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50041\t250\t250\t0\t0\t1\r\n" +

                           "monster_xueguai\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50042\t250\t250\t0\t0\t1\r\n" +

                           "monster_zhaizhu\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50043\t250\t250\t0\t0\t1\r\n" +

                           "monster_zhujiang\t2\t6\t6\t4\t14\t1\t1\t-250\t-300\t50044\t250\t250\t0\t0\t1\r\n" +

                        "\t\t\t\t\r\n" +

                        "monster_new_lujing\t2\t6\t4\t4\t1\t1\t1\t-320\t-300\t20136\t250\t250\t0\t0\t1 \r\n" +

                           "pet_gui\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20137\t250\t250\t0\t0\t1\t \r\n" +

                           "pet_yuelingshou\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20138\t250\t250\t0\t0\t1\r\n" +

                           "pet_laohu\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20139\t250\t250\t0\t0\t1\r\n" +

                           "pet_rongyanguai\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20140\t250\t250\t0\t0\t1\r\n" +

                           "pet_zhu\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20141\t250\t250\t0\t0\t1\r\n" +

                           "pet_jialong\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20142\t250\t250\t0\t0\t1\r\n" +

                           "pet_shuijingguai\t2\t6\t4\t4\t1\t1\t1\t-250\t-300\t20143\t250\t250\t0\t0\t1\r\n" +

                           "pet_eyu\t2\t6\t6\t4\t1\t1\t1\t-250\t-300\t20144\t250\t250\t0\t0\t1\r\n";


            // RoleSourceCache converts columns 1-6 and 8-14 with Convert.ToInt32, reads 0 and 16
            // as text and ignores 7 and 15, so any cell in 1-6 or 8-14 must hold an integer or
            // building the cache throws. Splitting only on '\n' leaves each line's '\r' on its
            // last field. That lands only in column 15 (a monster row reads "1\r") or 16, and
            // neither is converted. A new row needs at least 15 fields and a numeric column 10, or
            // it is skipped.
            return _rst;
        }
    }
}
