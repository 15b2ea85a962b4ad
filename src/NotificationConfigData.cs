using System;
using System.Collections.Generic;
using UnityEngine;

public class NotificationConfigData
{
	public NotificationConfigData()
	{
		this.notificationConfigDic = new Dictionary<int, NotificationConfig>();
	}

	public static NotificationConfigData getSelf()
	{
		if (NotificationConfigData.instance == null)
		{
			NotificationConfigData.instance = new NotificationConfigData();
		}
		return NotificationConfigData.instance;
	}

	public Dictionary<int, NotificationConfig> getNotificationConfigDic()
	{
		return this.notificationConfigDic;
	}

	public NotificationConfig getNotificationConfig(int id)
	{
		return (!this.notificationConfigDic.ContainsKey(id)) ? null : this.notificationConfigDic[id];
	}

	/// <summary>
	/// Skips the first two lines and empty lines. Columns are tab-separated id, time, cycle, desc;
	/// "5&lt;tab&gt;x&lt;tab&gt;7&lt;tab&gt;text" gives id 5, cycle 7. id and cycle must fit Int16
	/// or Convert throws. A duplicate id keeps its first row, across calls too.
	/// </summary>
	public void init(string[] txts)
	{
		int i = 2;
		int num = txts.Length;
		while (i < num)
		{
			bool flag = txts[i].Length == 0;
			if (!flag)
			{
				string[] array = txts[i].Split(new char[]
				{
					'\t'
				});
				NotificationConfig notificationConfig = new NotificationConfig();
				notificationConfig.id = Convert.ToInt16(array[0]);
				notificationConfig.time = array[1];
				notificationConfig.cycle = (int)Convert.ToInt16(array[2]);
				notificationConfig.desc = array[3];
				bool flag2 = !this.notificationConfigDic.ContainsKey(notificationConfig.id);
				if (flag2)
				{
					this.notificationConfigDic.Add(notificationConfig.id, notificationConfig);
				}
			}
			i++;
		}
	}

	public static NotificationConfigData instance;

	private Dictionary<int, NotificationConfig> notificationConfigDic;
}
