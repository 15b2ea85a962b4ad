using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dialog shown inside a battle, on the Juqing/juqingduihuaPrefab that BattleManager creates.
/// The lines of both sides play in the order of their step numbers, one per tap on the dialog, with
/// the speaking side's portrait and text shown; after the last line the dialog is destroyed and the
/// battle goes on through the callback.
/// </summary>
public class zhandouneiJuqingControler : MonoBehaviour
{
	private Action callback;

	/// <summary>
	/// Step number to (is right side, text), in step order.
	/// </summary>
	private SortedDictionary<int, KeyValuePair<bool, string>> lines;
	private IEnumerator<KeyValuePair<int, KeyValuePair<bool, string>>> current;

	private string leftPicture;
	private string rightPicture;

	/// <summary>
	/// id is the stage's small level for a server battle (zhandouneijuqing table), or the turn's
	/// JuQingId for a virtual battle (virtrualBattalJuqing table).
	/// </summary>
	public void init(int id, Action callback, bool isVirtualBattle)
	{
		this.callback = callback;
		Dictionary<int, string> leftDL = null;
		Dictionary<int, string> rightDL = null;
		if (isVirtualBattle)
		{
			virtrualBattleJuqingConfig data = virtrualBattleJuqingConfigData.GetSelf().getTheData(id);
			if (data != null)
			{
				leftPicture = data.LeftPictrueName;
				rightPicture = data.RightPitrueName;
				leftDL = data.LeftDL;
				rightDL = data.RightDL;
			}
		}
		else
		{
			zhandouneiJuqingConfig data = zhandouneiJuqingConfigData.GetSelf().getTheData(id);
			if (data != null)
			{
				leftPicture = data.LeftPictrueName;
				rightPicture = data.RightPitrueName;
				leftDL = data.LeftDL;
				rightDL = data.RightDL;
			}
		}

		lines = new SortedDictionary<int, KeyValuePair<bool, string>>();
		if (leftDL != null)
		{
			foreach (KeyValuePair<int, string> kv in leftDL)
			{
				lines[kv.Key] = new KeyValuePair<bool, string>(false, kv.Value);
			}
		}
		if (rightDL != null)
		{
			foreach (KeyValuePair<int, string> kv in rightDL)
			{
				lines[kv.Key] = new KeyValuePair<bool, string>(true, kv.Value);
			}
		}
		current = lines.GetEnumerator();
		showNext();
	}

	/// <summary>
	/// A tap on the dialog shows the next line.
	/// </summary>
	void OnClick()
	{
		if (current != null)
		{
			showNext();
		}
	}

	private void showNext()
	{
		if (!current.MoveNext())
		{
			current = null;
			Destroy(gameObject);
			if (callback != null)
			{
				callback();
			}
			return;
		}
		bool isRight = current.Current.Value.Key;
		string text = current.Current.Value.Value;
		Transform speaker = transform.Find(isRight ? "Right" : "Left");
		transform.Find(isRight ? "Left" : "Right").gameObject.SetActive(false);
		speaker.gameObject.SetActive(true);
		UITools.SetUILabel(speaker.Find("Label"), text);
		UITools.SetUITexture(speaker.Find("Texture"), picturePath(isRight ? rightPicture : leftPicture));
	}

	/// <summary>
	/// Portraits are role body pictures named showId_shenti, kept with the role at
	/// role/showId/showId_shenti.
	/// </summary>
	private static string picturePath(string pictureName)
	{
		int cut = pictureName.LastIndexOf('_');
		string showId = cut > 0 ? pictureName.Substring(0, cut) : pictureName;
		return "role/" + showId + "/" + pictureName;
	}
}
