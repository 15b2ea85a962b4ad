/*
 * Forwards messages to Unity's Debug console. Both log and error cast the argument to String; if
 * it contains "NullReferenceException" or "thrown", they print a fixed warning and call
 * Debug.Break to pause the editor. error logs the message itself at warning level.
 */
using System;
using UnityEngine;

namespace com.game.log{
	public class UnityLog{ 
		public UnityLog(){
		}
		public static void log(System.Object v){
			if (((String)v).Contains ("NullReferenceException") || ((String)v).Contains ("thrown")) {
				Debug.LogWarning ("发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针" 
				                  + "1");
				Debug.Break();
			}

			Debug.Log (v);
		}
		public static void break1(){
			Debug.Break();
		}	
		public static void error(System.Object v){
			if (((String)v).Contains ("NullReferenceException") || ((String)v).Contains ("thrown")) {
				Debug.LogWarning ("发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针");
				Debug.Break();	
				
			}
			
			Debug.LogWarning (v);
		}

	}

}
