// Stand-in for the MMT plugin's MobileMovieTexture: a movie that plays onto a texture. There is
// no movie here: it ends at once, on the frame after Play, and says so through onFinished.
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
		/// The movie has no frames: it ends on the first frame after Play, where the plugin's frame
		/// update reports the end.
		/// </summary>
		public void Play()
		{
			playing = true;
		}

		void Update()
		{
			if (playing)
			{
				playing = false;
				if (onFinished != null)
				{
					onFinished(this);
				}
			}
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
