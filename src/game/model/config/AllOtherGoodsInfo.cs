/*
 * Holds one miscellaneous item's configuration plus a static lookup table, built on first use from
 * the "StuffAndOther" table of the TxtsProxy. initData skips two leading rows and builds one
 * object per row from fixed column positions. If the table is missing, it logs the missing name
 * and leaves inited false, so the next getInstance tries again. getInstance returns null whenever
 * ContainsKey does not report the id.
 */
using System;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using game.model.proxy.txts;
using game.util;
using game.log;
using game.facade.data;
using UnityEngine;

namespace game.model.config
{
    public class AllOtherGoodsInfo
    {
        public string name;
        public string ico;
        public string description;
        public string className;
        public int goodsGrade;
        public int userGrade;
        public int rightUse;
        public int bindPrice;
        public int price;
        public int bindRecyclePrice;
        public int RecyclePrice;
        public int bandingRule;
        public int pileNumber;

        /// <summary>
        /// Takes thirteen values in this fixed order, and initData supplies them positionally.
        /// </summary>
        public AllOtherGoodsInfo(
                string name,
                string ico, 
                string description,
                string className,
                int goodsGrade,             
                int userGrade,
                int rightUse,
                int bindPrice,
                int price,
                int bindRecyclePrice,
                int RecyclePrice,
                int bandingRule,
                int pileNumber
            )
        {
            this.name = name;
            this.ico = ico;
            this.description = description;
            this.className = className;
            this.goodsGrade = goodsGrade;
            this.userGrade = userGrade;
            this.rightUse = rightUse;
            this.bindPrice = bindPrice;
            this.price = price;
            this.bindRecyclePrice = bindRecyclePrice;
            this.RecyclePrice = RecyclePrice;
            this.bandingRule = bandingRule;
            this.pileNumber = pileNumber;

        }


        /// <summary>
        /// Stays false until the table has been found, so a missing table causes loading to be
        /// retried on every lookup.
        /// </summary>
        protected static bool inited = false;
        protected static Dictionary skills = new Dictionary();

        public static AllOtherGoodsInfo getInstance(int id)
        {
            if (!inited)
            {
                initData();
            }
            if (!skills.ContainsKey(id))
            {
                return null;
            }
            return skills[id] as AllOtherGoodsInfo;
        }

        protected static void initData()
        {
            if (inited)
            {
                return;
            }

            TxtsProxy TxtData = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;
            string[][] skillsdate = TxtData.GetData("StuffAndOther");
            // Returns without setting inited, so the lookup that triggered this load gets null.
            if (skillsdate == null)
            {
                Log.log("未找到 StuffAndOther");
                return;
            }
            // Set before parsing. An exception from a malformed row ends loading for good, with
            // only the rows before it stored.
            inited = true;
            for (int i = 2, n = skillsdate.Length; i < n; i++)
            {
                // Each row's key is the text in column 0. Columns are read by fixed position and
                // not in order; for example, the last argument, pileNumber, comes from column 14.
                // A row with fewer than 31 cells throws IndexOutOfRangeException.
                skills[skillsdate[i][0]] = new AllOtherGoodsInfo(
                    skillsdate[i][1],	//name
                    skillsdate[i][3],	//ico
                     skillsdate[i][5],	//description
                     skillsdate[i][7],	////className
                     Convert.ToInt32(skillsdate[i][8]),	////int type
                     Convert.ToInt32(skillsdate[i][15]),	//goodsGrade
                     Convert.ToInt32(skillsdate[i][24]),	//useGrade
                     Convert.ToInt32(skillsdate[i][25]),	//rongUse
                     Convert.ToInt32(skillsdate[i][26]),	//bindPrice
                    Convert.ToInt32(skillsdate[i][27]),	//price
                     Convert.ToInt32(skillsdate[i][28]),	//bindRecyclePrice
                    Convert.ToInt32(skillsdate[i][30]),	//RecyclePrice
                    Convert.ToInt32(skillsdate[i][14]) //are
                    );
            }
        }

    }
}
