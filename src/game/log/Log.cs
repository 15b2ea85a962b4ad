/*
 * Builds a line from the local time, the managed thread id in brackets and StringUtils.ToString of
 * the arguments, then hands it to Unity logging when AppKit.isUnity() is true.
 */
using System;
using com.game.util;
using System.Threading;
using com.game.log;

namespace game.log
{
    public class Log
    {
		public Log(){
		}

		public static void log(params object[] v){
			  
			string str= DateTime.Now.ToLocalTime()+" ["+Thread.CurrentThread.ManagedThreadId+"] "+StringUtils.ToString(v);
			if(AppKit.isUnity()){
				UnityLog.log(str);
			}else{
			}
		}
        public static void RuntimeLog(params object[] v){

            string str = "Net: " + DateTime.Now.ToLocalTime() + " [" + Thread.CurrentThread.ManagedThreadId + "] " + StringUtils.ToString(v);
        }
        /// <summary>
        /// Sends the text to Debug.LogError unchanged, with no time or thread prefix, and only
        /// under Unity.
        /// </summary>
        public static void LogError(string Errorcontent)
        {
            if (AppKit.isUnity())
            {
                UnityEngine.Debug.LogError(Errorcontent);
            }
        }
		/// <summary>
		/// Outside Unity this variant writes the line to Console.WriteLine.
		/// </summary>
		public static void error(params object[] v){
			
			
			string str= DateTime.Now.ToLocalTime()+" ["+Thread.CurrentThread.ManagedThreadId+"] "+StringUtils.ToString(v);
			if(AppKit.isUnity()){
				UnityLog.error(str);
			}else{
                Console.WriteLine(str);
			}
		}	
	}	
}
