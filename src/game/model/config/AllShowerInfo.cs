/*
 * Serves NPC display records and head-image names from two text tables held by TxtsProxy.
 * "LingXiaoBaoDian" and "npc_material" are fetched in static field initialisers, so TxtsProxy must
 * already be registered in the data facade when this class is first used. getInstance builds, on
 * its first call, one dictionary per NPC row, keyed by hashcode of the NPC id text. getImage
 * likewise builds, on its first call, one dictionary per image row, keyed by the integer in column
 * 1.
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
    public class AllShowerInfo
    {
        private static Dictionary dic;
        private static Dictionary headDic;
        public AllShowerInfo() { }
        private static  TxtsProxy txtdata = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;
        private static string[][] npcc = txtdata.GetData("LingXiaoBaoDian");
        private static string[][] headImage = txtdata.GetData("npc_material");
        public static Dictionary getInstance(int id)
        {
            if (dic == null)
            {
                initData();
            }
            // When dic[id] yields null, the first data row (row 2) is rebuilt, stored under the
            // hash of its own id and returned. A miss therefore returns the first NPC's record.
            if (dic[id] == null)
            {
                Dictionary reDic = new Dictionary();
                reDic["npcId"] = npcc[2][0];
                reDic["npcName"] = npcc[2][1];
                reDic["imageId"] = npcc[2][2];
                reDic["dialog"] = npcc[2][3];
                reDic["functionDescription"] = npcc[2][4];
                reDic["shuXing"] = Convert.ToInt32(npcc[2][5]);
                reDic["attackType1"] = Convert.ToInt32(npcc[2][6]);
                reDic["flyPet"] = Convert.ToInt32(npcc[2][7]);
                dic[hashcode(npcc[2][0])] = reDic;
                return   dic[hashcode(npcc[2][0])] as Dictionary;
            }
            return dic[id] as Dictionary;
        }
        private static void initData()
        {
            dic = new Dictionary();

            // Rows 0 and 1 are skipped. Columns 5 to 7 go through Convert.ToInt32, so a
            // non-numeric cell there throws and stops the build.
            for (int i = 2, n = npcc.Length; i < n; i++)
            {
                Dictionary reDic = new Dictionary();
                reDic["npcId"] = npcc[i][0];
                reDic["npcName"] = npcc[i][1];
                reDic["imageId"] = npcc[i][2];
                reDic["dialog"] = npcc[i][3];
                reDic["functionDescription"] = npcc[i][4];
                reDic["shuXing"] = Convert.ToInt32(npcc[i][5]);
                reDic["attackType1"] = Convert.ToInt32(npcc[i][6]);
                reDic["flyPet"] = Convert.ToInt32(npcc[i][7]);
                dic[hashcode(npcc[i][0])] = reDic;
            }
        }
        /// <summary>
        /// Computes hash = 31 * hash + character for each character and wraps on int overflow in an
        /// unchecked context. Example: "12" gives 31 * 49 + 50 = 1569. Both null and the empty
        /// string give 0.
        /// </summary>
        public static  int hashcode(string s)
        {
            if (s == null)
                return 0;
            int hash = 0;
            for (int i = 0, n = s.Length; i < n; i++)
                hash = 31 * hash + s[i];
            return hash;
        }
        /// <summary>
        /// When id is absent, returns a new dictionary whose image is "UI_MOREN_HEAD". That default
        /// is not stored in headDic, so each miss builds a fresh one.
        /// </summary>
        public static Dictionary getImage(int id)
        {
            if (headDic == null)
            {
                imageinitData();
            }
            if (!headDic.ContainsKey(id))
            {
                Dictionary reDic = new Dictionary();
                reDic["image"] = "UI_MOREN_HEAD";
                return reDic;
            }
            return headDic[id] as Dictionary;
        }
        private static void imageinitData()
        {
            headDic = new Dictionary();
            for (int i = 2, n = headImage.Length; i < n; i++)
            {
                Dictionary reDic = new Dictionary();
                reDic["image"] = headImage[i][0];
                // Column 0 holds the image name and column 1 the integer key. A non-numeric key
                // cell throws during the build.
                headDic[Convert.ToInt32(headImage[i][1])] = reDic;
            }
        }
    }
}
