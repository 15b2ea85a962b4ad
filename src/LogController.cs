/*
 * Static logging helpers that prefix each message with the current time and a source name, each
 * switchable by its own public flag.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.util;
using com.game.common.game.model.vo.system;
using game.facade;
using game.model.proxy;
using game.model.proxy.txts;
using com.game.common.config.configData;

public class LogController : MonoBehaviour
{
    public static bool isLog = true;
    public static bool isErroe = true;
    public static void Log(string csName,string ob)
    {
        if (isLog)
        {
            // Produces "[time]{csName.cs}message"; the "g" format gives the current culture's
            // short date and short time.
            Debug_our.Log("[" + System.DateTime.Now.ToString("g") + "]{" + csName + ".cs}" + ob);
        }
    }
    public static void LogError(string csName, string ob)
    {
        if (isErroe)
        {
            Debug_our.LogError("[" + System.DateTime.Now.ToString("g") + "]{" + csName + ".cs}" + ob);
        }
    }
}
