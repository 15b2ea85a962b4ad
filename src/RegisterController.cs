/*
 * Registers an account through the simple/regist HTTP endpoint. On success it logs in with the
 * same name and password by calling SendToLogin on the login UI found at a fixed scene path. The
 * reply is an int result followed by a UTF string. A non-zero result shows that string, localized
 * when it is a language key, and hides the loading view.
 */
using UnityEngine;
using System.Collections;
using System;
using PureMVC.Interfaces;
using com.game.net;
using game.util;

public class RegisterController  {
	
	
	public static IEnumerator ExecuteRegister(string realName, string password)
	{
        

		string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/simple/regist?name=" + WWW.EscapeURL(realName, System.Text.Encoding.UTF8) + "&password=" + WWW.EscapeURL(password, System.Text.Encoding.UTF8)+"&platform="+PlatformSelector.Instance.PlatformID;

		WWW www = new WWW(url);
		yield return www;
		// The buffer is filled before its length is checked. An empty reply shows the
		// registration-failure text with the WWW error and ends the coroutine.
		IByteBuffer message = ByteBufferFactory.getNewByteBuffer(www.bytes.Length);
		message.writeBytes (www.bytes, 0, www.bytes.Length);
        if (message.Length() <= 0)
        {
            Debug_our.Log("");
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ZhuCeFailXinXi) + www.error);
            Loading.Instance.isLoading (false);
            yield break;
        }
        
		int result = message.readInt ();
		string content = message.readUTF ();

        if (result == 0)
        {
            Dictionary dic = new Dictionary();

            dic["realName"] = realName;
            dic["password"] = password;
            dic["sid"] = content;

            // Login continues through the UI control, so the object must exist at this path or the
            // next call fails with a null reference.
            GameObject login = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/dengluUI");

            login.GetComponent<LoginAboutControl>().SendToLogin(realName,password);

        }
        else
        {

            // A content value that is a language key is shown localized in a system window;
            // otherwise the raw text follows the failure prefix.
            if (LanguageConfigData.getSelf().dataDic.ContainsKey(content))
            {
                Debug_our.LogError("content>>>" + content);
            NoticeManager.sendSysWindow(new LanguageData() {contLast= FountController.instance.getInfo(FountController.instance.ZhuCeFailXinXi) + LanguageConfigData.getSelf().dataDic[content].cont });
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ZhuCeFailXinXi) + content);

        }
            Loading.Instance.isLoading (false);
            Debug_our.Log("ע��ʧ����Ϣ �� " + content);
        }
		
	}
	
}
