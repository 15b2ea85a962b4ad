/*
 * Holds one task item's configuration plus a static table of them, built on the first getInstance
 * call from the "Taskconf" table of TxtsProxy. initData skips the two leading rows and maps fixed
 * column positions onto the fifteen constructor parameters. getInstance returns null whenever
 * ContainsKey does not report the id.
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
    public class AllTaskGoodsInfo
    {
        public string name;
        public string ico;
        public string description;
        public string className;
        public int quality;
        public int goodsGrade;
        public int userGrade;
        public int rightUse;
        public int bindPrice;
        public int price;
        public int bindRecyclePrice;
        public int RecyclePrice;
        public int bandingRule;
        public int pileNumber;
        public int titleType;

        /// <summary>
        /// Parameters are taken in this fixed order, which initData follows positionally.
        /// _titleType is stored in titleType.
        /// </summary>
        public AllTaskGoodsInfo(
                string name,
                string ico, 
                string description,
                string className,
                int quality,
                int goodsGrade,             
                int userGrade,
                int rightUse,
                int bindPrice,
                int price,
                int bindRecyclePrice,
                int RecyclePrice,
                int bandingRule,
                int pileNumber,
                int _titleType
            )
        {
            this.name = name;
            this.ico = ico;
            this.description = description;
            this.className = className;
            this.quality = quality;
            this.goodsGrade = goodsGrade;
            this.userGrade = userGrade;
            this.rightUse = rightUse;
            this.bindPrice = bindPrice;
            this.price = price;
            this.bindRecyclePrice = bindRecyclePrice;
            this.RecyclePrice = RecyclePrice;
            this.bandingRule = bandingRule;
            this.pileNumber = pileNumber;
            titleType = _titleType;
        }


        /// <summary>
        /// Set by initData before the rows are parsed, so its body runs at most once, even if
        /// parsing throws partway through.
        /// </summary>
        protected static bool inited = false;
        protected static Dictionary skills = new Dictionary();

        public static AllTaskGoodsInfo getInstance(int id)
        {
            if (!inited)
            {
                initData();
            }
            if (!skills.ContainsKey(id))
            {
                return null;
            }
            return skills[id] as AllTaskGoodsInfo;
        }

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            TxtsProxy TxtsData = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;
            string[][] data = TxtsData.GetData("Taskconf");
            // inited is set right after the table is fetched, before any row is converted.
            inited = true;
                for (int i = 2, n = data.Length; i < n; i++)
                {
                    // Each row's key is the text in column 0. Columns are not in ascending order;
                    // for example, pileNumber comes from column 18 and userGrade from column 19. A
                    // row needs at least 50 cells because titleType is read from column 49.
                    skills[data[i][0]] = new AllTaskGoodsInfo(
                        data[i][2], //name
                        data[i][4],	//ico
                         data[i][5],	//description
                         data[i][6],	//className
                        Convert.ToInt32(data[i][8]),	//int quality
                        Convert.ToInt32(data[i][9]),	//int goodsGrade
                        Convert.ToInt32(data[i][19]),	//int useGrade
                        Convert.ToInt32(data[i][13]),	//int rongUse
                        Convert.ToInt32(data[i][28]),	//int bindPrice
                        Convert.ToInt32(data[i][29]),	//int price
                        Convert.ToInt32(data[i][30]),	//int bindRecyclePrice
                        Convert.ToInt32(data[i][31]),	//int RecyclePrice
                        Convert.ToInt32(data[i][33]),	//int bandingRule
                        Convert.ToInt32(data[i][18]),	//int pileNumber
                        Convert.ToInt32(data[i][49]));//titleType
                }
        }
    }
}
