/*
 * Plain holder for one parsed notification row.
 */
using UnityEngine;

public class NotificationConfig
{
	public int id;

	public string time;

	public int cycle;

	public string desc;
}
