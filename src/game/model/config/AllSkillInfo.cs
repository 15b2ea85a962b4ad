/*
 * Caches skill rows from the Skill text table held by the TXTS proxy. getInstance and getMSkill
 * both run initData on first use; it converts each row after the first two into an AllSkillInfo
 * stored in skills under its integer id. getInstance returns one entry or null, and getMSkill
 * scans every cached skill for a matching scholl. No row is guarded: a bad cell throws out of
 * initData, and because inited is already true, later calls see only the rows parsed before it.
 */
using System;
using PureMVC.Patterns;
using game.model.proxy;
using game.facade;
using game.log;
using game.model.proxy.txts;
using game.util;
using com.game.util;

namespace game.model.config
{
    public class AllSkillInfo
    {
        /// <summary>
        /// Column 0, also the key of the skills cache.
        /// </summary>
        public int skillId;
        public string skillName;
        public string skillDic;
        public string value;
        public int levelNeed;
        /*
	    前端反馈类型
	    1-瞬间表现( 播放读条----结算----播放命中聚气：播放施放-----检查命中/清除聚气----播放结果----扣血 )
	    2-持续变化( 播放持续----播放读条----结算----播放命中聚气：播放施放-----检查命中/清除聚气----播放结果----扣血)
	    3-持续效果（播放读条----结算----检查成功 15步循环(扣血-----播放效果-----读条等待)）
		4-瞬间变化（播放读条----结算----播放命中聚气：播放施放-----检查命中/清除聚气----播放结果----扣血 ）
		5-有限循环效果（播放读条----结算----最多15步循环（扣血-----播放效果-----读条等待））
		6-射线技能( 播放读条----结算----播放施放-----检查命中/清除聚气----播放结果----扣血 )
        */
        public int frontShow;
        /// <summary>
        /// Column 7; getMSkill compares it with its mid argument.
        /// </summary>
        public int scholl;
        public int targetType;
        public int rightDistance;
        /// <summary>
        /// Column 10 split on commas; an empty cell gives an array holding one empty string.
        /// </summary>
        public string[] skillTarget;
        public string skillIco;
        
        public int outAction;
        public int skillPicId;
        public string learnLevel;
        public string moneyCost;
        public int maxLevel;
        public string shifangType;
        /// <summary>
        /// cd and cost come from columns 17 and 18, split on commas the same way.
        /// </summary>
        public string[] cd;
        public string[] cost;
        public int cdGroup;
        public int cdGroupTime;
        public int continueTime;
        public string[] skillGroup;

        public int skillAddDel;
        public string outSound;
        public string hitSound;

        public int isGuajiShow;
        public int isPuGong;
        public string describe;

        /// <summary>
        /// skillIco is the third parameter, fed from column 2, though its field is declared later;
        /// arguments are stored without checks and arrays by reference.
        /// </summary>
        public AllSkillInfo(int skillId, string skillName, string skillIco, string skillDic, string value, int levelNeed, int frontShow,
            int scholl, int targetType, int rightDistance, string[] skillTarget, int outAction, int skillPicId, string learnLevel,
             string moneyCost, int maxLevel, string shifangType, string[] cd, string[] cost, int cdGroup, int cdGroupTime, int continueTime,
             string[] skillGroup,int	skillAddDel,string outSound,string	hitSound,int isGuajiShow,int isPuGong,string	describe)
        {
            this.skillId = skillId;
            this.skillName = skillName;
            this.skillIco = skillIco;
            this.skillDic = skillDic;
            this.value = value;
            this.levelNeed = levelNeed;
            this.frontShow = frontShow;
            this.scholl = scholl;
            this.targetType = targetType;
            this.rightDistance = rightDistance;
            this.skillTarget = skillTarget;
            this.outAction = outAction;
            this.skillPicId = skillPicId;
            this.learnLevel = learnLevel;
            this.moneyCost = moneyCost;
            this.maxLevel = maxLevel;
            this.shifangType = shifangType;
            this.cd = cd;
            this.cost = cost;
            this.cdGroup = cdGroup;
            this.cdGroupTime = cdGroupTime;
            this.continueTime = continueTime;
            this.skillGroup = skillGroup;

            this.skillAddDel=skillAddDel;
            this.outSound=outSound;
            this.hitSound=hitSound;
             this.isGuajiShow=isGuajiShow;
             this.isPuGong=isPuGong;
             this.describe=describe;
         
        }

        protected static Boolean inited = false;
        protected static game.util.Map<int, AllSkillInfo> skills = new game.util.Map<int, AllSkillInfo>();


        public static AllSkillInfo getInstance(int id)
        {
            if (!inited)
            {
                initData();
            }
            if(!skills.ContainsKey(id)) {return null;}
            return skills[id];
        }

        /// <summary>
        /// Builds a new list on each call; it is empty when no skill has the given scholl, and
        /// follows the iteration order of skills.Values.
        /// </summary>
        public static ArryList<AllSkillInfo> getMSkill(int mid)
        {
            ArryList<AllSkillInfo> arr = new ArryList<AllSkillInfo>();
            if (!inited)
            {
                initData();
            }
            foreach (AllSkillInfo allSkillInfo in skills.Values)
            {
                if (allSkillInfo.scholl == mid)
                {
                    arr.Add(allSkillInfo);
                }
            }
            return arr;
        }
        protected static void initData()
        {

            if (inited)
            {
                return;
            }

            TxtsProxy gameData = (TxtsProxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data;

            String[][] arr = gameData.GetData("Skill");
            
            inited = true;
            // Begins at row 2, skipping the first two rows; every row needs at least 29 cells,
            // columns 0 to 28.
            for (int i = 2; i < arr.Length; i++)
            {
                // Convert.ToInt32 throws FormatException on an empty or non-numeric cell, so
                // numeric columns such as 5, 6 and 7 must hold digits.
                skills[Convert.ToInt32(arr[i][0])] = new AllSkillInfo(Convert.ToInt32(arr[i][0]), arr[i][1], arr[i][2], arr[i][3], arr[i][4], Convert.ToInt32(arr[i][5]),
                Convert.ToInt32(arr[i][6]), Convert.ToInt32(arr[i][7]), Convert.ToInt32(arr[i][8]), Convert.ToInt32(arr[i][9]), targetArr(arr[i][10]),
                    Convert.ToInt32(arr[i][11]), Convert.ToInt32(arr[i][12]), arr[i][13], arr[i][14], Convert.ToInt32(arr[i][15]), arr[i][16], targetArr(arr[i][17]), targetArr(arr[i][18]),
                      Convert.ToInt32(arr[i][19]), Convert.ToInt32(arr[i][20]), Convert.ToInt32(arr[i][21]), targetArr(arr[i][22]), Convert.ToInt32(arr[i][23]), arr[i][24],
                      arr[i][25], Convert.ToInt32(arr[i][26]), Convert.ToInt32(arr[i][27]), arr[i][28]
                              );
                 
            }
        }
        /// <summary>
        /// Splits on commas without trimming: "3, 4" gives "3" and " 4".
        /// </summary>
        protected static String[] targetArr(String str)
        {
            String[] arr = str.Split(new Char[] { ',' });
            return arr;
        }
        /// <summary>
        /// Same newline-then-tab splitting as in AllBuffInfo; each element of the result is one
        /// row's cells.
        /// </summary>
        protected static String[][] getTxtsArr(String str) {
            String[] arrStr=str.Split(new Char[]{'\n'});
            String[][] arr=new String[arrStr.Length][];
            for (int i = 0; i < arrStr.Length; i++)
            {
                arr[i] = arrStr[i].Split(new Char[] { '\t' });
            }
            return arr;
        
        }
    }
}
