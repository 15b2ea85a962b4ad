/*
 * Holds one medicine item's configuration plus a static table of all such items, keyed by integer
 * id. The first getInstance call runs initData. initData reads the "Medicine" table from the
 * TxtsProxy in the data facade, skips its first two rows and builds one object per remaining row
 * from fixed column positions. While that table is unavailable, inited stays false, so every
 * lookup tries loading again and returns null.
 */
using System;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using game.model.proxy.txts;
using game.util;
using game.facade.data;
using UnityEngine;

namespace game.model.config
{
    public class AllMedicineInfo
    {
        public string name;
        public string ico;
        public string description;
        public string className;
        public int quality;
        public int type;
        public int time;
        public int goodsGrade;
        public int userGrade;
        public int rightUse;
        public int bindPrice;
        public int price;
        public int bindRecyclePrice;
        public int RecyclePrice;
        public int bandingRule;
        public string value1;
        public int pileNumber;
        public string effect1;
        public int titleType;
        /// <summary>
        /// Stone type ids parsed from the constructor's ';'-separated text. The list is empty when
        /// that text has no entries.
        /// </summary>
        public ArryList<int> stoneType = new ArryList<int>();

        /// <summary>
        /// Parameter order differs from field order: goodsGrade comes before type here. initData
        /// passes the arguments in exactly this positional order.
        /// </summary>
        public AllMedicineInfo(
                string name,
                string ico, 
                string description,
                string className,
                int quality,
                int goodsGrade,             
                int type,
                int time,
                int userGrade,
                int rightUse,
                int bindPrice,
                int price,
                int bindRecyclePrice,
                int RecyclePrice,
                int bandingRule,
                string value1,
                int pileNumber,
                string effect1,
                string stoneType,
                int _titleType
            )
        {
            this.name = name;
            this.ico = ico;
            this.description = description;
            this.className = className;
            this.quality = quality;
            this.type = type;
            this.time = time;
            this.goodsGrade = goodsGrade;
            this.userGrade = userGrade;
            this.rightUse = rightUse;
            this.bindPrice = bindPrice;
            this.price = price;
            this.bindRecyclePrice = bindRecyclePrice;
            this.RecyclePrice = RecyclePrice;
            this.bandingRule = bandingRule;
            this.value1 = value1;
            this.pileNumber = pileNumber;
            this.effect1 = effect1;
            // RemoveEmptyEntries drops empty pieces. For example, "7;8;9;" gives 7, 8, 9 and ""
            // gives an empty list. A non-numeric piece makes Convert.ToInt32 throw
            // FormatException, so the whole construction fails.
            string[] sTrArr = stoneType.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0,n=sTrArr.Length;i<n;i++ )
            {
                this.stoneType.Add(Convert.ToInt32(sTrArr[i]));
            }
            titleType = _titleType;

        }


        /// <summary>
        /// Becomes true only after the Medicine table has been fetched. If the table is missing it
        /// stays false, and loading is tried again on the next lookup.
        /// </summary>
        protected static bool inited = false;
        /// <summary>
        /// Maps the integer id from column 0 of each row to its AllMedicineInfo. All callers share
        /// it, and it is filled by initData.
        /// </summary>
        protected static Dictionary skills = new Dictionary();

        /// <summary>
        /// Returns null for any id that ContainsKey does not report. This includes every id when
        /// the table could not be loaded.
        /// </summary>
        public static AllMedicineInfo getInstance(int id)
        {
            if (!inited)
            {
                initData();
            }
            if (!skills.ContainsKey(id))
            {
                return null;
            }
            return skills[id] as AllMedicineInfo;
        }

        protected static void initData()
        {
            if (inited)
            {
                return;
            }

            TxtsProxy TxtData = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;
            // The returned table includes two leading rows, which the loop below skips by starting
            // at index 2.
            string[][] skillsdate = TxtData.GetData("Medicine");
            if (skillsdate == null)
            {
                return;
            }
            // Set before the rows are parsed. If a row throws during conversion, the rows already
            // stored stay in the table, and initData does not parse again.
            inited = true;
            for (int i = 2, n = skillsdate.Length; i < n; i++)
            {
                // Columns are read by fixed position and not in ascending order; for example,
                // RecyclePrice comes from column 31 and bindRecyclePrice from column 32. A row
                // needs at least 51 cells because titleType is read from column 50; a shorter row
                // throws IndexOutOfRangeException.
                skills[Convert.ToInt32(skillsdate[i][0])] = new AllMedicineInfo(
                    skillsdate[i][2],	//name
                    skillsdate[i][4],	//ico
                     skillsdate[i][7],	//description
                     skillsdate[i][8],	//className
                     Convert.ToInt32(skillsdate[i][9]),	//quality
                     Convert.ToInt32(skillsdate[i][10]),	//goodsGrade
                     Convert.ToInt32(skillsdate[i][14]),	//type
                    Convert.ToInt32(skillsdate[i][17]),	//time
                    Convert.ToInt32(skillsdate[i][20]),	//userGrade
                     Convert.ToInt32(skillsdate[i][5]),	//rightUse
                    Convert.ToInt32(skillsdate[i][29]),	//bindPrice
                     Convert.ToInt32(skillsdate[i][30]),	//price
                    Convert.ToInt32(skillsdate[i][32]),	//bindRecyclePrice
                    Convert.ToInt32(skillsdate[i][31]),	//RecyclePrice
                    Convert.ToInt32(skillsdate[i][34]),	//bandingRule
                    skillsdate[i][11],	//value1
                    Convert.ToInt32(skillsdate[i][19]),		//pileNumber
                    skillsdate[i][45],	//effect1   //1;HP;150+50X,1~10
                    skillsdate[i][46],	//stone类型 7;8;9
                    Convert.ToInt32(skillsdate[i][50])	//titleType
                    );
            }
        }
    }
}
