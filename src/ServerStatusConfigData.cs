/*
 * Loads server status rows from tab-separated text into a table keyed by status id, turning each
 * row's join flag and color code into typed fields. The constructor is private, so GetSelf is the
 * only way to get the shared instance. Init fills the table and GetServerStatusForStatusID reads
 * it, returning null for an unknown id.
 */
using System;
using System.Collections.Generic;

public class ServerStatusConfigData
{
	//config 数据保存
	private Dictionary<int, ServerStatusConfig> datas;
	private ServerStatusConfigData() { 
		datas = new Dictionary<int, ServerStatusConfig>(); 
	}
	//配置的实例
	private static ServerStatusConfigData instance = null;
	public static ServerStatusConfigData GetSelf() 
	{ 
		if (instance == null)
		{
			instance = new ServerStatusConfigData();
		}
		return instance; 
	}

	//取得某个配置 (状态ID)
	public ServerStatusConfig GetServerStatusForStatusID(int id)
	{
		ServerStatusConfig data = null;
		bool isGot = datas.TryGetValue(id, out data);
		if (isGot)
		{
			return data;
		}
		return null;
	}


	//加载服务器配置
	public void Init(string[] allTextsLines)
	{
		// With two or fewer lines the method returns before Clear, so statuses loaded earlier are
		// kept.
		if (allTextsLines == null || allTextsLines.Length <= 2)
		{
			return;
		}
		// Clearing first lets Init reload without Add failing on ids that are already present.
		datas.Clear();
		for (int i = 2; i < allTextsLines.Length; i++)
		{
			ServerStatusConfig oneStatus = new ServerStatusConfig();
			// Blank lines, such as a trailing empty line, are skipped.
			if (string.IsNullOrEmpty(allTextsLines[i]) || allTextsLines[i].Trim().Length == 0)
			{
				continue;
			}
			string[] values = allTextsLines[i].Split('\t');
			oneStatus.statusID = Convert.ToInt32(values[0]);
			oneStatus.StatusName = values[1];
			oneStatus.canJoin = (values[2]=="1");
			oneStatus.Tips = values[3];
			int colorType = Convert.ToInt32(values[4]);
			// Codes 1, 2 and 3 map to Green, Grey and Red; any other number, such as 0 or 4,
			// becomes None.
			switch (colorType)
			{
				case 1:
					oneStatus.Color = ServerStatusConfig.ServerColorEnum.Green;
					break;
				case 2:
					oneStatus.Color = ServerStatusConfig.ServerColorEnum.Grey;
					break;
				case 3:
					oneStatus.Color = ServerStatusConfig.ServerColorEnum.Red;
					break;
				default:
					oneStatus.Color = ServerStatusConfig.ServerColorEnum.None;					
					break;
			}
			datas.Add(oneStatus.statusID, oneStatus);
		}
	}
}


public class ServerStatusConfig
{
	//服务器状态存取
	public enum ServerColorEnum
	{
		None =0,
		Green = 1,//绿色 推荐甚至
		Grey,//灰色 可以进入
		Red,//红色 不可以进入
	}


	//服务器的状态 保存
	public int statusID;
	//状态名称
	public string StatusName = string.Empty;
	public bool canJoin;
	public string Tips = string.Empty;
	public ServerColorEnum Color;
}
