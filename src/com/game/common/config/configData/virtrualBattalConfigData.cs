/*
 * Parses a tab-separated table of scripted battles into virtrualBattalConfig objects keyed by
 * stage ID and keeps them in a lazily created singleton. init first scans from the third line and
 * records the line index where each stage ID first appears. It then turns each run of lines
 * between two such indices into one config, with the last run reaching the end of the input, and
 * each line of a run becomes a turnInfo. Every turn carries the left and right role lists and one
 * BattleData per role, with positions and targets mapped through convertTheWeizhi. getThedata
 * looks a stage up once init has run.
 */
using com.game;
using game.log;
using System;
using System.Collections.Generic;

namespace com.game.common.config.configData
{
    public class virtrualBattalConfigData
    {
        private static virtrualBattalConfigData instance = null;
        private Dictionary<int, virtrualBattalConfig> allDatas;
        /// <summary>
        /// Maps a line index to the stage ID first seen on that line. It only serves to tell
        /// whether an ID has already been seen.
        /// </summary>
        private Dictionary<int, int> firstApperaIndexs;
        /// <summary>
        /// Holds the line indices of first appearances in file order. Consecutive entries bound the
        /// line range parsed for each stage.
        /// </summary>
        private List<int> indexs = new List<int>();
        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards; there is
        /// no locking.
        /// </summary>
        public static virtrualBattalConfigData getSelf()
        {
            if (instance == null)
            {
                instance = new virtrualBattalConfigData();
            }
            return instance;
        }
        /// <summary>
        /// Returns null when init has not run yet or the ID has no entry.
        /// </summary>
        public virtrualBattalConfig getThedata(int smallID)
        {
            if (allDatas != null && allDatas.ContainsKey(smallID))
            {
                return allDatas[smallID];

            }
            return null;
        }

        /// <summary>
        /// Maps a position number from the table to an internal position value. On the left side,
        /// 1, 2 and 3 give 22, 21 and 20; 4, 5 and 6 give 12, 11 and 10; 7, 8 and 9 give 2, 1 and
        /// 0; any other number gives 0. The right side adds 100 to the left result, so position 5
        /// on the right becomes 111 and an unlisted number on the right becomes 100.
        /// </summary>
        private int convertTheWeizhi(int weizhi, bool isRight)
        {
            if (!isRight)
            {
                switch (weizhi)
                {
                    case 1:
                        return 22;
                    case 2:
                        return 21;
                    case 3:
                        return 20;
                    case 4:
                        return 12;
                    case 5:
                        return 11;
                    case 6:
                        return 10;
                    case 7:
                        return 2;
                    case 8:
                        return 1;
                    case 9:
                        return 0;
                    default:
                        return 0;
                }
            }
            else
            {
                return 100 + convertTheWeizhi(weizhi, false);
            }

        }

        //读取回合流程人名，技能，目标，伤害
        public void init(String[] allLines)
        {
            // Both dictionaries are created only when missing, so a later init call adds to what
            // is already stored.
            if (allDatas == null)
            {
                allDatas = new Dictionary<int, virtrualBattalConfig>();
            }

            if (firstApperaIndexs == null)
            {
                firstApperaIndexs = new Dictionary<int, int>();
            }

            // With two lines or fewer nothing is parsed, because table rows start at the third
            // line (index 2).
            if (allLines != null && allLines.Length > 2)
            {
                Action ac = delegate
                {
                    for (int i = 2; i < allLines.Length; i++)
                    {
                        String line = allLines[i];
                        if (line.Length == 0) continue;

                        String[] lieswithLine = line.Split('\t');

                        // Blank lines, such as an empty trailing line, are skipped above.
                        int smallID = Convert.ToInt32(lieswithLine[0]);

                        // ContainsValue scans every stored ID, so each line costs a linear search
                        // over the IDs seen so far.
                        if (!firstApperaIndexs.ContainsValue(smallID))
                        {
                            firstApperaIndexs.Add(i, smallID);
                            indexs.Add(i);
                        }
                    }
                };

                // Runs the first pass right away; the grouping loop below depends on indexs being
                // filled.
                ac();



                //读取出来了第一次出现的相邻的两个ID不冲突的··Index ,不包含最后一个最后的一个Index
                for (int i = 0; i < indexs.Count; i++)
                {
                    //最后一个Index
                    if (i != indexs.Count - 1)
                    {
                        virtrualBattalConfig data = new virtrualBattalConfig();

                        data.TurnInfos = new List<turnInfo>();

                        //从(起始Index到第二个Index-1）
                        for (int j = indexs[i], len = indexs[i + 1]; j < len; j++)
                        {
                            // A blank line inside a range produces no turn.
                            String line = allLines[j];
                            if (line.Length == 0) continue;
                            String[] lieswithLine = line.Split('\t');


                            // Only the first line of a range sets the stage ID and the group
                            // names. The stage's later lines only add turns.
                            if (j == indexs[i])
                            {
                                //把小关卡ID,同时把左右两边组的名字分配上去
                                data.smallGuanQiaID = Convert.ToInt32(lieswithLine[0]);
                                data.leftGroupName = string.Empty;
                                // Column 10 holds the right group name, while the left name is
                                // always set to empty.
                                data.rightGroupName = lieswithLine[10];
                            }


                            //描述一个回合的开始
                            turnInfo theTurnInfo = new turnInfo();
                            // Column 1 gives the turn number and column 18 the JuQingId for this
                            // turn; column 2 is not read.
                            theTurnInfo.turnNumber = Convert.ToInt32(lieswithLine[1]);
                            theTurnInfo.JuQingId = Convert.ToInt32(lieswithLine[18]);
                            theTurnInfo.Datas = new List<BattleData>();


                            //声明左边阵营的描述
                            theTurnInfo.LeftRoleInfos = new List<roleInfo>();
                            //角色ID及职业Id
                            String[] leftZhanweiString = lieswithLine[3].Split(';');
                            // Columns 3 to 9 describe the left side. Each cell lists one entry per
                            // role, separated by ';', so the same index across these seven arrays
                            // refers to the same role.
                            String[] leftRoleIDstring = lieswithLine[4].Split(';');
                            String[] leftHPString = lieswithLine[5].Split(';');

                            //释放的技能Id
                            String[] leftSkillString = lieswithLine[6].Split(';');

                            //技能作用到的部位
                            String[] leftSkillEffectiveTargetString = lieswithLine[7].Split(';');

                            //最后结果显示的血量百分比部分
                            String[] leftHPDecreasePercentResult = lieswithLine[8].Split(';');

                            //伤害类型
                            String[] damageTypeString = lieswithLine[9].Split(';');



                            //没读取一个角色技能和目标伤害情况
                            if (leftZhanweiString.Length == leftRoleIDstring.Length && leftZhanweiString.Length == leftHPString.Length && leftZhanweiString.Length == leftSkillString.Length && leftZhanweiString.Length == leftSkillEffectiveTargetString.Length && leftZhanweiString.Length == leftHPDecreasePercentResult.Length && leftZhanweiString.Length == damageTypeString.Length)
                            {
                                // Roles are built only when all seven left cells have the same
                                // number of entries. Otherwise this turn's left role list and left
                                // actions stay empty, with nothing logged in this branch.
                                for (int l = 0; l < leftZhanweiString.Length; l++)
                                {

                                    //角色的ID
                                    roleInfo roloInfo = new roleInfo();
                                    // A role entry is 'type_id' and a position entry is
                                    // 'position_flag'. For example, role '2_35' at position '4_1'
                                    // gives type 2, Id 35, zhanwei 12 and isNewAdded true. An
                                    // entry with no '_' throws IndexOutOfRangeException, and a
                                    // non-numeric part throws FormatException.
                                    roloInfo.Id = Convert.ToInt32(leftRoleIDstring[l].Split('_')[1]);
                                    roloInfo.type = Convert.ToInt32(leftRoleIDstring[l].Split('_')[0]);
                                    roloInfo.zhanwei = convertTheWeizhi(Convert.ToInt32(leftZhanweiString[l].Split('_')[0]), false);
                                    roloInfo.isNewAdded = Convert.ToInt32(leftZhanweiString[l].Split('_')[1]) == 1 ? true : false;
                                    roloInfo.currentHp = Convert.ToInt32(leftHPString[l]);
                                    roloInfo.isRight = false;
                                    theTurnInfo.LeftRoleInfos.Add(roloInfo);


                                    //释放技能
                                    BattleData battledata = new BattleData();
                                    // The action's source is the acting role's converted position,
                                    // so a left actor's value lies between 0 and 22.
                                    battledata.sourceId = roloInfo.zhanwei;
                                    battledata.skillId = Convert.ToInt32(leftSkillString[l]);
                                    battledata.Effetives = new List<Effetive>();
                                    //此处格式 targetID Damage counterType counter
                                    String[] targetIds = leftSkillEffectiveTargetString[l].Split('_');
                                    String[] damages = damageTypeString[l].Split('_');
                                    String[] damageTypes = leftHPDecreasePercentResult[l].Split('_');
                                    // Hits are built only when all three lists have equal length.
                                    // Otherwise the action is still added, but with an empty
                                    // Effetives list.
                                    if (targetIds.Length == damages.Length && targetIds.Length == damageTypes.Length)
                                    {
                                        for (int t = 0; t < targetIds.Length; t++)
                                        {
                                            Effetive effective = new Effetive();
                                            effective.counter = 0;
                                            effective.counterType = 0;
                                            // A left actor's targets are converted as right-side
                                            // positions, so target 3 becomes 120.
                                            effective.targetId = convertTheWeizhi(Convert.ToInt32(targetIds[t]), true);
                                            effective.damageType = Convert.ToInt32(damageTypes[t]);
                                            effective.damage = Convert.ToInt32(damages[t]);
                                            effective.isCurTurnCheck = false;
                                            battledata.Effetives.Add(effective);
                                        }

                                    }


                                    // Actions are appended in reading order, so all left actions
                                    // come before all right actions in Datas.
                                    theTurnInfo.Datas.Add(battledata);

                                }
                            }



                            //声明右边阵营的描述
                            theTurnInfo.RightRoleInfos = new List<roleInfo>();
                            //角色ID及职业Id
                            String[] rightZhanweiString = lieswithLine[11].Split(';');
                            // Columns 11 to 17 describe the right side, in the same order and
                            // format as columns 3 to 9 on the left.
                            String[] rightRoleIDstring = lieswithLine[12].Split(';');
                            String[] rightHPString = lieswithLine[13].Split(';');

                            //释放的技能Id
                            String[] rightSkillString = lieswithLine[14].Split(';');

                            //技能作用到的部位
                            String[] rightSkillEffectiveTargetString = lieswithLine[15].Split(';');

                            //最后结果显示的血量百分比部分
                            String[] rightHPDecreasePercentResult = lieswithLine[16].Split(';');

                            //伤害类型
                            String[] rightDamageTypeString = lieswithLine[17].Split(';');

                            //没读取一个角色技能和目标伤害情况
                            if (rightZhanweiString.Length == rightRoleIDstring.Length && rightZhanweiString.Length == rightHPString.Length && rightZhanweiString.Length == rightSkillString.Length && rightZhanweiString.Length == rightSkillEffectiveTargetString.Length && rightZhanweiString.Length == rightHPDecreasePercentResult.Length && rightZhanweiString.Length == rightDamageTypeString.Length)
                            {
                                // Right roles and their actions are built only when all seven
                                // right cells have the same entry count.
                                for (int r = 0; r < rightZhanweiString.Length; r++)
                                {

                                    roleInfo roloInfo = new roleInfo();
                                    roloInfo.Id = Convert.ToInt32(rightRoleIDstring[r].Split('_')[1]);
                                    roloInfo.type = Convert.ToInt32(rightRoleIDstring[r].Split('_')[0]);
                                    // Right roles are converted with isRight true, so their
                                    // positions lie between 100 and 122.
                                    roloInfo.zhanwei = convertTheWeizhi(Convert.ToInt32(rightZhanweiString[r].Split('_')[0]), true);
                                    roloInfo.isNewAdded = Convert.ToInt32(rightZhanweiString[r].Split('_')[1]) == 1 ? true : false;
                                    roloInfo.currentHp = Convert.ToInt32(rightHPString[r]);
                                    roloInfo.isRight = true;
                                    theTurnInfo.RightRoleInfos.Add(roloInfo);


                                    //释放技能
                                    BattleData battledata = new BattleData();
                                    battledata.sourceId = roloInfo.zhanwei;
                                    battledata.skillId = Convert.ToInt32(rightSkillString[r]);
                                    battledata.Effetives = new List<Effetive>();
                                    //此处格式 targetID Damage counterType counter
                                    String[] targetIds = rightSkillEffectiveTargetString[r].Split('_');
                                    String[] damages = rightDamageTypeString[r].Split('_');
                                    String[] damageTypes = rightHPDecreasePercentResult[r].Split('_');
                                    // Each hit pairs targetIds[t] with damages[t] and
                                    // damageTypes[t]. When the target and damage counts differ,
                                    // the action is kept with no hits.
                                    if (targetIds.Length == damages.Length)
                                    {
                                        for (int t = 0; t < targetIds.Length; t++)
                                        {
                                            Effetive effective = new Effetive();
                                            effective.counter = 0;
                                            effective.counterType = 0;
                                            // A right actor's targets are converted as left-side
                                            // positions, so target 1 becomes 22.
                                            effective.targetId = convertTheWeizhi(Convert.ToInt32(targetIds[t]), false);
                                            effective.damageType = Convert.ToInt32(damageTypes[t]);
                                            effective.damage = Convert.ToInt32(damages[t]);
                                            effective.isCurTurnCheck = false;
                                            battledata.Effetives.Add(effective);
                                        }

                                    }


                                    // The right actions follow every left action of this turn.
                                    theTurnInfo.Datas.Add(battledata);

                                }
                            }




                            //添加到回合数据描述里面
                            data.TurnInfos.Add(theTurnInfo);
                        }
                        // Dictionary.Add throws ArgumentException if this stage ID is already
                        // stored, for example from an earlier init call.
                        allDatas.Add(data.smallGuanQiaID, data);
                    }
                    else
                    {
                        // The last first-appearance index starts a group that runs to the end of
                        // the input. Each line is parsed the same way as above, except that
                        // mismatched counts are reported through Log.LogError.
                        virtrualBattalConfig data = new virtrualBattalConfig();
                        data.TurnInfos = new List<turnInfo>();

                        //从(起始Index到第二个Index-1）
                        for (int j = indexs[i], len = allLines.Length; j < len; j++)
                        {
                            String line = allLines[j];
                            if (line.Length == 0) continue;

                            String[] lieswithLine = line.Split('\t');


                            // The first line of the last range supplies its stage ID and right
                            // group name.
                            if ((j == indexs[i]))
                            {
                                //把小关卡ID,同时把左右两边组的名字分配上去
                                data.smallGuanQiaID = Convert.ToInt32(lieswithLine[0]);
                                data.leftGroupName = string.Empty;
                                data.rightGroupName = lieswithLine[10];
                            }


                            //描述一个回合的开始
                            turnInfo theTurnInfo = new turnInfo();
                            theTurnInfo.turnNumber = Convert.ToInt32(lieswithLine[1]);
                            theTurnInfo.JuQingId = Convert.ToInt32(lieswithLine[18]);
                            theTurnInfo.Datas = new List<BattleData>();


                            //声明左边阵营的描述
                            theTurnInfo.LeftRoleInfos = new List<roleInfo>();
                            //角色ID及职业Id
                            String[] leftZhanweiString = lieswithLine[3].Split(';');
                            String[] leftRoleIDstring = lieswithLine[4].Split(';');
                            String[] leftHPString = lieswithLine[5].Split(';');

                            //释放的技能Id
                            String[] leftSkillString = lieswithLine[6].Split(';');

                            //技能作用到的部位
                            String[] leftSkillEffectiveTargetString = lieswithLine[7].Split(';');

                            //最后结果显示的血量百分比部分
                            String[] leftHPDecreasePercentResult = lieswithLine[8].Split(';');

                            //伤害类型
                            String[] damageTypeString = lieswithLine[9].Split(';');



                            //没读取一个角色技能和目标伤害情况
                            //所有的前置条件都是相等的··不相等就报错
                            if (leftZhanweiString.Length == leftRoleIDstring.Length && leftZhanweiString.Length == leftHPString.Length && leftZhanweiString.Length == leftSkillString.Length && leftZhanweiString.Length == leftSkillEffectiveTargetString.Length && leftZhanweiString.Length == leftHPDecreasePercentResult.Length && leftZhanweiString.Length == damageTypeString.Length)
                            {
                                // When the left counts differ, the role list stays empty and the
                                // error below is logged instead.
                                for (int l = 0; l < leftZhanweiString.Length; l++)
                                {

                                    //角色的ID
                                    roleInfo roloInfo = new roleInfo();
                                    roloInfo.Id = Convert.ToInt32(leftRoleIDstring[l].Split('_')[1]);
                                    roloInfo.type = Convert.ToInt32(leftRoleIDstring[l].Split('_')[0]);
                                    roloInfo.zhanwei = convertTheWeizhi(Convert.ToInt32(leftZhanweiString[l].Split('_')[0]), false);
                                    roloInfo.isNewAdded = Convert.ToInt32(leftZhanweiString[l].Split('_')[1]) == 1 ? true : false;
                                    roloInfo.currentHp = Convert.ToInt32(leftHPString[l]);
                                    roloInfo.isRight = false;
                                    theTurnInfo.LeftRoleInfos.Add(roloInfo);


                                    //释放技能
                                    BattleData battledata = new BattleData();
                                    battledata.sourceId = roloInfo.zhanwei;
                                    battledata.skillId = Convert.ToInt32(leftSkillString[l]);
                                    battledata.Effetives = new List<Effetive>();
                                    //此处格式 targetID Damage counterType counter
                                    String[] targetIds = leftSkillEffectiveTargetString[l].Split('_');
                                    String[] damages = damageTypeString[l].Split('_');
                                    String[] damageTypes = leftHPDecreasePercentResult[l].Split('_');
                                    // Here the left hits are built when the target and damage
                                    // counts match. A mismatch logs an error, and the action is
                                    // kept with no hits.
                                    if (targetIds.Length == damages.Length)
                                    {
                                        for (int t = 0; t < targetIds.Length; t++)
                                        {
                                            Effetive effective = new Effetive();
                                            effective.counter = 0;
                                            effective.counterType = 0;
                                            effective.targetId = convertTheWeizhi(Convert.ToInt32(targetIds[t]), true);
                                            effective.damageType = Convert.ToInt32(damageTypes[t]);
                                            effective.damage = Convert.ToInt32(damages[t]);
                                            effective.isCurTurnCheck = false;
                                            battledata.Effetives.Add(effective);
                                        }

                                    }
                                    else
                                    {
                                        // The action is still appended after this error, with an
                                        // empty hit list.
                                        Log.LogError("左边技能配置文件有错误+++++++++++++++++++++++++++");
                                    }


                                    theTurnInfo.Datas.Add(battledata);

                                }
                            }
                            else
                            {
                                // After this error the turn keeps an empty left role list with no
                                // left actions, but the right side is still parsed and the turn is
                                // still added.
                                Log.LogError("左边人物配置文件出现错误___________________________");
                            }



                            //声明右边阵营的描述
                            theTurnInfo.RightRoleInfos = new List<roleInfo>();
                            //角色ID及职业Id
                            String[] rightZhanweiString = lieswithLine[11].Split(';');
                            String[] rightRoleIDstring = lieswithLine[12].Split(';');
                            String[] rightHPString = lieswithLine[13].Split(';');

                            //释放的技能Id
                            String[] rightSkillString = lieswithLine[14].Split(';');

                            //技能作用到的部位
                            String[] rightSkillEffectiveTargetString = lieswithLine[15].Split(';');

                            //最后结果显示的血量百分比部分
                            String[] rightHPDecreasePercentResult = lieswithLine[16].Split(';');

                            //伤害类型
                            String[] rightDamageTypeString = lieswithLine[17].Split(';');

                            //没读取一个角色技能和目标伤害情况
                            //所有的前置条件都是相等的··不相等就报错
                            if (rightZhanweiString.Length == rightRoleIDstring.Length && rightZhanweiString.Length == rightHPString.Length && rightZhanweiString.Length == rightSkillString.Length && rightZhanweiString.Length == rightSkillEffectiveTargetString.Length && rightZhanweiString.Length == rightHPDecreasePercentResult.Length && rightZhanweiString.Length == rightDamageTypeString.Length)
                            {
                                // Builds the right roles and actions for the last stage with the
                                // same conversions as the earlier right-side block.
                                for (int r = 0; r < rightZhanweiString.Length; r++)
                                {

                                    roleInfo roloInfo = new roleInfo();
                                    roloInfo.Id = Convert.ToInt32(rightRoleIDstring[r].Split('_')[1]);
                                    roloInfo.type = Convert.ToInt32(rightRoleIDstring[r].Split('_')[0]);
                                    roloInfo.zhanwei = convertTheWeizhi(Convert.ToInt32(rightZhanweiString[r].Split('_')[0]), true);
                                    roloInfo.isNewAdded = Convert.ToInt32(rightZhanweiString[r].Split('_')[1]) == 1 ? true : false;
                                    roloInfo.currentHp = Convert.ToInt32(rightHPString[r]);
                                    roloInfo.isRight = true;
                                    theTurnInfo.RightRoleInfos.Add(roloInfo);


                                    //释放技能
                                    BattleData battledata = new BattleData();
                                    battledata.sourceId = roloInfo.zhanwei;
                                    battledata.skillId = Convert.ToInt32(rightSkillString[r]);
                                    battledata.Effetives = new List<Effetive>();
                                    //此处格式 targetID Damage counterType counter
                                    String[] targetIds = rightSkillEffectiveTargetString[r].Split('_');
                                    String[] damages = rightDamageTypeString[r].Split('_');
                                    String[] damageTypes = rightHPDecreasePercentResult[r].Split('_');
                                    // Hits are built only when the target and damage counts match.
                                    // Otherwise the error below is logged and the action is added
                                    // without hits.
                                    if (targetIds.Length == damages.Length && targetIds.Length == damages.Length)
                                    {
                                        for (int t = 0; t < targetIds.Length; t++)
                                        {
                                            Effetive effective = new Effetive();
                                            effective.counter = 0;
                                            effective.counterType = 0;
                                            effective.targetId = convertTheWeizhi(Convert.ToInt32(targetIds[t]), false);
                                            effective.damageType = Convert.ToInt32(damageTypes[t]);
                                            effective.damage = Convert.ToInt32(damages[t]);
                                            effective.isCurTurnCheck = false;
                                            battledata.Effetives.Add(effective);
                                        }

                                    }
                                    else
                                    {
                                        Log.LogError("左边技能配置文件有错误lllllllllllllllllllllllll");
                                    }


                                    theTurnInfo.Datas.Add(battledata);

                                }
                            }
                            else
                            {
                                // A right-side count mismatch leaves the right role list empty,
                                // but the turn is still added to the stage.
                                Log.LogError("右边人物配置文件出现错吴lkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
                            }






                            //添加到回合数据描述里面
                            data.TurnInfos.Add(theTurnInfo);
                        }



                        // Stores the last stage; an ID that is already present throws here as
                        // well.
                        allDatas.Add(data.smallGuanQiaID, data);



                    }
                }
            }
        }


        /// <summary>
        /// Writes each element with its index through Log.LogError, one log call per element.
        /// </summary>
        private void debugforstringArray(String[] strings)
        {
            for (int i = 0; i < strings.Length; i++)
            {
                Log.LogError("i>>" + i + ">>>" + strings[i]);
            }
        }
    }

    /// <summary>
    /// xiaoguanqia 配置文件的描述
    /// </summary>
    public class virtrualBattalConfig
    {
        /// <summary>
        /// Set from column 0 of the stage's first line and used as the key in allDatas.
        /// </summary>
        public int smallGuanQiaID = -1;
        public String leftGroupName = String.Empty;
        public String rightGroupName = String.Empty;
        /// <summary>
        /// Holds one entry per non-blank line of the stage, in file order.
        /// </summary>
        public List<turnInfo> TurnInfos;
    }

    /// <summary>
    /// 失衡的一个回合的信息
    /// </summary>
    public class turnInfo
    {
        public int turnNumber = -1;
        //触发的剧情Id
        public int JuQingId = -1;
        /// <summary>
        /// Roles built from columns 3 to 9, with positions between 0 and 22.
        /// </summary>
        public List<roleInfo> LeftRoleInfos;
        /// <summary>
        /// Roles built from columns 11 to 17, with positions between 100 and 122.
        /// </summary>
        public List<roleInfo> RightRoleInfos;
        /// <summary>
        /// Holds one action per role, with all left roles' actions first.
        /// </summary>
        public List<BattleData> Datas;
    }

    //虚拟战斗中角色的信息
    public class roleInfo
    {
        /// <summary>
        /// 角色的Id伏羲1001 女娲1002
        /// </summary>
        public int Id = -1;
        /// <summary>
        /// 角色类型主角色1兵种2
        /// </summary>
        public int type = -1;
        /// <summary>
        /// Position value produced by convertTheWeizhi: from 0 to 22 on the left and from 100 to
        /// 122 on the right.
        /// </summary>
        public int zhanwei = -1;
        /// <summary>
        /// 角色当前血量
        /// </summary>
        public int currentHp = -1;
        /// <summary>
        /// 角色是不是新引入的－－－为1＊＊右边指的是已经上阵的
        /// </summary>
        public Boolean isNewAdded;

        //阵营
        public Boolean isRight;

    }

    //虚拟战斗中 所有角色释放溪技能的攻击情况的描述
    public class BattleData
    {
        /// <summary>
        /// Converted position of the acting role, equal to that role's roleInfo.zhanwei.
        /// </summary>
        public int sourceId = -1;
        public int skillId = -1;
        /// <summary>
        /// Holds one hit per '_'-separated target of the action.
        /// </summary>
        public List<Effetive> Effetives;
        /// <summary>
        /// 是否属于伍虚战斗中读配置的技能－－没有信息描述的技能－－－有溅射效果的技能
        /// </summary>
        public Boolean IsWuXu;

    }
    //每个技能对一个部位的伤害情况
    public class Effetive
    {
        /// <summary>
        /// These three flags are distinct single-bit values: 2, 4 and 8.
        /// </summary>
        public static int DAMAGE_BAOJI = 1 << 1;
        public static int DAMAGE_SHANBI = 1 << 2;
        public static int DAMAGE_HUAJIE = 1 << 3;
        /// <summary>
        /// 作用到的身体部位
        /// </summary>
        public int targetId;
        /// <summary>
        /// 伤害类型暴击则1闪避则2 化解3
        /// </summary>
        public int damageType;
        /// <summary>
        /// 伤害百分比
        /// </summary>
        public int damage;
        /// <summary>
        /// 反伤的类型
        /// </summary>
        public int counterType;
        /// <summary>
        /// 反伤的伤害
        /// </summary>
        public int counter;
        //技能影响到的这个战位是由于技能伤害的扩散，并不是这个这个战位本身要造成的伤害
        public Boolean isCurTurnCheck;
    }
}
