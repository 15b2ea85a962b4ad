/*
 * Lazily created singleton that maps notification ids to configs, filled by init from
 * tab-separated text lines.
 */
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
		// Created on first call but empty until init is called on it.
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
		// An unknown id yields null rather than throwing.
		return (!this.notificationConfigDic.ContainsKey(id)) ? null : this.notificationConfigDic[id];
	}

	public void init(string[] txts)
	{
		// Parsing starts at index 2, so the first two lines are never read.
		int i = 2;
		int lineCount = txts.Length;
		while (i < lineCount)
		{
			// Only zero-length lines are skipped; a whitespace-only line is still split and will
			// fail on the missing columns.
			bool isEmptyLine = txts[i].Length == 0;
			if (!isEmptyLine)
			{
				string[] columns = txts[i].Split(new char[]
				{
					'\t'
				});
				NotificationConfig notificationConfig = new NotificationConfig();
				// ToInt16 throws on non-numeric text or values outside -32768..32767.
				notificationConfig.id = Convert.ToInt16(columns[0]);
				notificationConfig.time = columns[1];
				notificationConfig.cycle = (int)Convert.ToInt16(columns[2]);
				notificationConfig.desc = columns[3];
				// The first row with a given id is kept, and later duplicates are ignored.
				bool isNewId = !this.notificationConfigDic.ContainsKey(notificationConfig.id);
				if (isNewId)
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
