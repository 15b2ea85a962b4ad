/*
 * Caches buff rows from the BuffSkill text table held by the TXTS proxy. The first getInstance
 * call runs initData, which parses each row into an AllBuffInfo stored under the row's first cell;
 * later calls only read the cache.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.model.proxy;
using game.facade;
using game.log;
using game.model.proxy.txts;
using game.util;
using com.game.util;

namespace game.model.config
{
    public class AllBuffInfo
    {
        public int buffId;
        public string effect;
        public string buffPicture;
        public int teXiaoId;
        public AllBuffInfo(int buffId, string effect, string buffPicture,int teXiaoId)
        {
            this.buffId = buffId;
            this.effect = effect;
            this.buffPicture = buffPicture;
            this.teXiaoId = teXiaoId;
        }

        /// <summary>
        /// Set before the rows are parsed, so initData never reads the table twice, even when some
        /// rows fail.
        /// </summary>
        protected static Boolean inited = false;
        protected static Dictionary buffs = new Dictionary();


        public static AllBuffInfo getInstance(int id)
        {
            if (!inited)
            {
                initData();
            }
            if(!buffs.ContainsKey(id)) {return null;}
            return (AllBuffInfo)buffs[id];
        }
        protected static void initData()
        {

            if (inited)
            {
                return;
            }

            TxtsProxy gameData = (TxtsProxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data;

            String[][] arr = gameData.GetData("BuffSkill");
            
            inited = true;
            // Starts at index 2, treating the first two rows as headers.
            for (int i = 2; i < arr.Length; i++)
            {
                try
                {
                    // Columns 0 to 3 are id, effect, picture and teXiaoId; a non-numeric id or
                    // teXiaoId, or a row with fewer than four cells, throws and is logged, and
                    // only that row is skipped.
                    buffs[arr[i][0]] = new AllBuffInfo(int.Parse(arr[i][0]), arr[i][1], arr[i][2], int.Parse(arr[i][3]));
                }catch(Exception e) {
                    Log.log(e);
                }
            }
        }
        /// <summary>
        /// Splits on '\n' into rows, then on '\t' into cells; "1\t2\n3" gives [["1","2"],["3"]].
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
