// Stand-in for the MMT plugin's MobileMovieTexture: a movie that plays onto a texture. There is
// no movie here: Play ends it at once and says so through onFinished.
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture sender);

		public event OnFinished onFinished;

		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		/// <summary>
		/// The movie has no frames, so it finishes as soon as it starts and is not playing after.
		/// </summary>
		public void Play()
		{
			playing = false;
			if (onFinished != null)
			{
				onFinished(this);
			}
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
