using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chapter story of a big level, played on the dialog prefab. GuanQiaUIControl adds it to the
/// shared background object and hides itself until the callback. The two roles of the story speak
/// their lines in the order of the lines' numbers, one per tap; after the last line the dialog and
/// this component go away and the callback runs.
/// </summary>
public class JuQingControler : MonoBehaviour
{
	private Action callback;
	private GameObject view;

	/// <summary>
	/// Line number to (is right side, text), in line order.
	/// </summary>
	private SortedDictionary<int, KeyValuePair<bool, string>> lines;
	private IEnumerator<KeyValuePair<int, KeyValuePair<bool, string>>> current;

	private string leftPicture;
	private string rightPicture;

	/// <summary>
	/// data is the story of big level bigId; a level without one ends at once.
	/// </summary>
	public void init(JuQingData data, int bigId, Action callback)
	{
		Debug_our.LogError("大关剧情 " + bigId);
		this.callback = callback;
		lines = new SortedDictionary<int, KeyValuePair<bool, string>>();
		if (data != null)
		{
			leftPicture = pictureOf(data.LeftID);
			rightPicture = pictureOf(data.RightID);
			foreach (KeyValuePair<int, string> kv in data.LeftDL)
			{
				lines[kv.Key] = new KeyValuePair<bool, string>(false, kv.Value);
			}
			foreach (KeyValuePair<int, string> kv in data.RightDL)
			{
				lines[kv.Key] = new KeyValuePair<bool, string>(true, kv.Value);
			}
		}
		current = lines.GetEnumerator();
		if (lines.Count > 0)
		{
			view = (GameObject)Instantiate(Resources.Load("Juqing/juqingduihuaPrefab"));
			view.transform.parent = GUIManage.Instance.transform.parent;
			view.transform.localPosition = new Vector3(0, 0, -200);
			// Laid out for 960x640, like the battle dialog.
			view.transform.localScale = new Vector3(Screen.width / 960f, Screen.height / 640f, 1);
			view.transform.localRotation = Quaternion.identity;
			UIButtonMessage btnMessage = view.AddComponent<UIButtonMessage>();
			btnMessage.functionName = "onNext";
			btnMessage.target = gameObject;
		}
		onNext();
	}

	/// <summary>
	/// A tap on the dialog shows the next line.
	/// </summary>
	private void onNext()
	{
		if (current == null)
		{
			return;
		}
		if (!current.MoveNext())
		{
			current = null;
			if (view != null)
			{
				Destroy(view);
			}
			Destroy(this);
			if (callback != null)
			{
				callback();
			}
			return;
		}
		bool isRight = current.Current.Value.Key;
		Transform speaker = view.transform.Find(isRight ? "Right" : "Left");
		view.transform.Find(isRight ? "Left" : "Right").gameObject.SetActive(false);
		speaker.gameObject.SetActive(true);
		UITools.SetUILabel(speaker.Find("Label"), current.Current.Value.Value);
		UITools.SetUITexture(speaker.Find("Texture"), isRight ? rightPicture : leftPicture);
	}

	/// <summary>
	/// The body picture of a role: five-digit ids are disciples, the others monsters.
	/// </summary>
	private static string pictureOf(int roleId)
	{
		string showId;
		if (roleId.ToString().Length == 5)
		{
			showId = DiZiCofigData.getSelf().dataDic[roleId].showId;
		}
		else
		{
			showId = GuaiWuConfigData.getSelf().getGuaiWuData(roleId).showId;
		}
		return "role/" + showId + "/" + showId + "_shenti";
	}
}
