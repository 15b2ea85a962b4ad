/*
 * Keeps a static game.util.Dictionary that the first getConfig call creates, and returns the entry
 * stored under the given id; initOffXYConfig only makes a new empty dictionary and drops any
 * earlier one.
 */
using System;
using System.Collections.Generic;
using game.util;
using game.model.proxy.txts;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;

namespace game.model.config
{
    public class NpcsOffXYConfig
    {
        private static Dictionary dic;
        public NpcsOffXYConfig()
        {

        }

        public static Object getConfig(String id)
        {
            if (dic == null)
            {
                initOffXYConfig();
            }
            if (dic[id] == null)
            {

            }
            return dic[id];
        }


        public static void initOffXYConfig()
        {
            dic = new Dictionary();
        }
    }
}
