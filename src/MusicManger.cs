/// <summary>
/// Background music and sound effects, by their path under the sounds folder. One music plays at
/// a time and goes on until another replaces it; the settings switches silence music and effects.
/// No audio output is reached from here: what plays is written to the log.
/// </summary>
public class MusicManger
{
    private static MusicManger instance = null;

    private const string CGMusic = "scene/cg";

    /// <summary>
    /// The music of the current scene, kept while the music is switched off so it can come back.
    /// </summary>
    private string currentMusic = null;
    private bool playing = false;

    public static MusicManger getSelf()
    {
        if (instance == null)
        {
            instance = new MusicManger();
        }
        return instance;
    }

    /// <summary>
    /// Plays a scene's music; restart false leaves it running when it is already the one playing.
    /// </summary>
    public void playMusic(string path, bool restart)
    {
        if (!restart && playing && path == currentMusic)
        {
            return;
        }
        currentMusic = path;
        PlayMusic();
    }

    /// <summary>
    /// Plays the current music again, unless the music is switched off.
    /// </summary>
    public void PlayMusic()
    {
        if (currentMusic == null || DataManager.isYinYueShutdown())
        {
            return;
        }
        playing = true;
        Debug_our.Log("music " + currentMusic);
    }

    public void StopMusic()
    {
        playing = false;
    }

    public void playCGMusic()
    {
        playMusic(CGMusic, true);
    }

    /// <summary>
    /// Plays a sound effect once, unless effects are switched off.
    /// </summary>
    public void playAudio(string path)
    {
        if (DataManager.isYinXiaoShutdown())
        {
            return;
        }
        Debug_our.Log("sound " + path);
    }
}
