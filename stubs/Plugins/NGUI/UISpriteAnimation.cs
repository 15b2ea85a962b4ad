// Stand-in for NGUI 2.x's UISpriteAnimation as this project extended it (framesChange,
// framesPerSecond2, autoDestroy, addEventListener and its completion event). It steps the sprite
// through the atlas sprites whose names start with namePrefix; with no such sprites (no art) the
// animation is one frame long, so it still runs its course and ends.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	/// <summary>
	/// Sent by name to each listener when an animation that does not loop ends.
	/// </summary>
	public static string EVENT_PLAY_EOMPLETE = "onPlayComplete";

	public int framesPerSecond = 30;

	/// <summary>
	/// From frame framesChange on, the animation runs at framesPerSecond2 (0: no change).
	/// </summary>
	public int framesChange = 0;

	public int framesPerSecond2 = 0;

	public string namePrefix = "";

	public bool loop = true;

	/// <summary>
	/// Destroys the object once an animation that does not loop has ended.
	/// </summary>
	public bool autoDestroy = false;

	List<GameObject> mListeners = new List<GameObject>();

	List<string> mListenerEvents = new List<string>();

	float mDelta = 0f;

	int mIndex = 0;

	bool mActive = true;

	public bool isPlaying { get { return mActive; } }

	/// <summary>
	/// Sends eventName to target when the animation ends.
	/// </summary>
	public void addEventListener(GameObject target, string eventName)
	{
		mListeners.Add(target);
		mListenerEvents.Add(eventName);
	}

	/// <summary>
	/// Plays again from the first frame.
	/// </summary>
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		ShowFrame();
	}

	void Update()
	{
		int fps = (framesChange > 0 && mIndex >= framesChange) ? framesPerSecond2 : framesPerSecond;
		if (!mActive || fps <= 0) return;

		mDelta += Time.deltaTime;
		float rate = 1f / fps;
		if (mDelta < rate) return;
		mDelta -= rate;

		if (++mIndex >= Frames().Count)
		{
			mIndex = 0;
			mActive = loop;
			if (!mActive)
			{
				Complete();
				return;
			}
		}
		ShowFrame();
	}

	void Complete()
	{
		for (int i = 0; i < mListeners.Count; ++i)
		{
			if (mListeners[i] != null) mListeners[i].SendMessage(mListenerEvents[i], SendMessageOptions.DontRequireReceiver);
		}
		if (autoDestroy) Destroy(gameObject);
	}

	void ShowFrame()
	{
		List<string> frames = Frames();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && mIndex < frames.Count && frames[mIndex] != null) sprite.spriteName = frames[mIndex];
	}

	/// <summary>
	/// The frames' sprite names in order; a single unnamed frame when the atlas has none.
	/// </summary>
	List<string> Frames()
	{
		List<string> frames = new List<string>();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && sprite.atlas != null)
		{
			foreach (UIAtlas.Sprite s in sprite.atlas.spriteList)
			{
				if (string.IsNullOrEmpty(namePrefix) || s.name.StartsWith(namePrefix)) frames.Add(s.name);
			}
			frames.Sort(System.StringComparer.Ordinal);
		}
		if (frames.Count == 0) frames.Add(null);
		return frames;
	}
}
