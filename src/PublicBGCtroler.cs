/*
 * Shows or hides a background, either one NGUI sprite whose atlas comes from a prefab loaded from
 * Resources, or a pair of fixed sprites toggled together. Awake keeps the first awakened instance
 * in a static field for other code to call, and each method skips targets that are not assigned.
 */
using UnityEngine;

public class PublicBGCtroler : MonoBehaviour
{
    public static PublicBGCtroler instance = null;

    public UISprite UiSpriteBG1;
    public UISprite UiSpriteBG2;

    public UISprite UiTextureBG;

    public void ShowTextureBG(string path,bool isFromInterNal =false)
    {
        if (UiTextureBG != null)
        {
            // The path must name a Resources prefab carrying a UISprite; only its atlas and sprite
            // name are copied onto the background.
            UISprite tempSprite = ((GameObject)Resources.Load(path)).GetComponent<UISprite>();
            UiTextureBG.atlas = tempSprite.atlas;
            UiTextureBG.spriteName = tempSprite.spriteName;
            // Refreshes the UVs after swapping atlas and sprite.
            UiTextureBG.UpdateUVs(true);
            UiTextureBG.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Takes only the atlas from the prefab and picks the sprite by name.
    /// </summary>
    public void ShowTextureBG(string path, string spriteName)
    {
        if (UiTextureBG != null)
        {
            UISprite tempSprite = ((GameObject)Resources.Load(path)).GetComponent<UISprite>();
            UiTextureBG.atlas = tempSprite.atlas;
            UiTextureBG.spriteName = spriteName;
            UiTextureBG.UpdateUVs(true);
            UiTextureBG.gameObject.SetActive(true);
        }
    }

    public void HideTheTextureBG()
    {
        if(UiTextureBG!=null)
        {
            UiTextureBG.atlas= null;
            UiTextureBG.gameObject.SetActive(false);
        }    
    }

    public void HideTheSpriteBG()
    {
        if (UiSpriteBG1)
        {
            UiSpriteBG1.gameObject.SetActive(false);
        }
        if (UiSpriteBG2)
        {
            UiSpriteBG2.gameObject.SetActive(false);
        }

    }

    public void ShowSpriteBG()
    {
        if (UiSpriteBG1)
        {
            UiSpriteBG1.gameObject.SetActive(true);
        }
        if (UiSpriteBG2)
        {
            UiSpriteBG2.gameObject.SetActive(true);
        }
    }

	// Use this for initialization
	void Awake () {
        if (instance == null)
        {
            instance = this;
        }	
	}

}
