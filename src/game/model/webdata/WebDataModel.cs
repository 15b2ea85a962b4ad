/*
 * Holds process-wide settings as static fields, which every reader shares without synchronization.
 * init copies six entries from a body dictionary, under the keys canshu, host, id, t, offectW and
 * offectH, and must run before those fields are read. init does not touch the screen, map and
 * readiness fields.
 */
using System;
using game.util;

namespace game.model.webdata
{
    public class WebDataModel
    {

        public static string autoLogin = null;

        public static string host;
        public static string id;
        public static string key;
        public static int offectW;
        public static int offectH;

        public static int SCREEN_WIDTH;

        public static int SCREEN_HEIGHT;

        public static int MAP_WIDTH;

        public static int MAP_HEIGHT;

        public static Boolean isAssetsReady = false;

        public static Boolean isMapReady = false;
        public static int JINENGKUANG_X;
        public static int JINENGKUANG_Y;
        public static decimal worldX = 0;
        public static decimal worldY = 0;

        public static void init(Dictionary body)
        {
            autoLogin = (string)body["canshu"];
            host = (string)body["host"];
            id = (String)body["id"];
            key = (String)body["t"];
            offectW = (int)body["offectW"];
            offectH = (int)body["offectH"];
        }

    }
}
