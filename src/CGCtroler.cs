/*
 * Plays a movie texture through a dedicated camera with its own music. Playback ends either when
 * the movie reports it has finished or when the on-screen close button is pressed. Both endings
 * pass through the isFinished guard, so the callback, the camera and music shutdown, the
 * destruction of this object and the asset unload happen at most once.
 */
using UnityEngine;

public class CGCtroler : MonoBehaviour
{
    /// <summary>
    /// CG摄像机
    /// </summary>
    public Camera camera;

    /* 回调函数 */
    public delegate void OnFinish();
    public OnFinish onFinish;

    /* kino 引用 */
    public MMT.MobileMovieTexture PMobileMovieTexture;

    /* 单例 */
    public static CGCtroler instance = null;

    /// <summary>
    /// 播放完成标志
    /// </summary>
    public bool isFinished = false;

    /* 视频源名称 */
    private string CGSourceName = string.Empty;


    private Texture2D texture = null;
    private Rect rect;
    private int space = 10;//间距

    private void Awake()
    {
        instance = this;
        camera = GetComponent<Camera>();
        //防闪黑其他摄像机，这个方式不好
        if (camera)
        {
            // The CG camera stays off until PlayCG, so it does not render before the movie starts.
            camera.enabled = false;

        }
    }

    /// <summary>
    /// 播放CG
    /// </summary>
   public void PlayCG()
    {
        if (PMobileMovieTexture != null)
        {
            if (onFinish != null)
            {

                // The finish event is hooked only when a callback is already set, so onFinish must
                // be assigned before PlayCG for automatic completion to run.
                PMobileMovieTexture.onFinished += Onfinished;
            }
            camera.enabled = true;
            PMobileMovieTexture.Play();
            MusicManger.getSelf().playCGMusic();
        }
    }

    /// <summary>
    /// 停止播放
    /// </summary>
    public void Stop()
    {
        if (PMobileMovieTexture && PMobileMovieTexture.isPlaying)
        {
            PMobileMovieTexture.Stop();
        }
		camera.enabled = false;
        MusicManger.getSelf().StopMusic();
    }

    /// <summary>
    /// 完成回调
    /// </summary>
    public void Onfinished(MMT.MobileMovieTexture texture)
    {
        Debug_our.LogError("开始回调函数");
        if (isFinished)
        {
            return;
        }
        isFinished = true;

        if (onFinish != null)
        {
            camera.enabled = false;
            MusicManger.getSelf().StopMusic();
            onFinish();
        }

        // This runs whether or not onFinish is set, so the first completion always removes the
        // controller's object.
        Destroy();
        //释放资源
       Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// 立即完成
    /// </summary>
    private void toFinish()
    {
        if (isFinished)
        {
            return;
        }
        isFinished = true;

        if (onFinish != null)
        {
            camera.enabled = false;
            MusicManger.getSelf().StopMusic();
            onFinish();
        }
        Destroy();
        //释放资源
        Resources.UnloadUnusedAssets();

    }

    public void Destroy()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        texture = Resources.Load("Close") as Texture2D;
        // The margin scales with screen height: a height of 1080 pixels gives a margin of 10.
        space = Screen.height / 100;

        // Places the button in the bottom-right corner of GUI space, where y grows downward. For
        // example, a 64x64 texture on a 1920x1080 screen gives x 1846 and y 1006. Requires a
        // Texture2D named Close under Resources, because its width and height are read here.
        rect = new Rect(Screen.width - texture.width - space, Screen.height - texture.height - space, texture.width, texture.height);
    }

    void OnGUI()
    {
        if (GUI.Button(rect, texture, GUIStyle.none))
        {
            // Closing early uses the same once-only path as natural completion.
            toFinish();
        }
    }
}
