/*
 * Drives a character's sprite animation through UISpriteAnimation, switching between a looping
 * stand clip and one-shot clips such as attack or walk. Start fetches the animation control, plays
 * stand and registers the game object for the animation's play-complete event. onPlayComplete
 * returns the role to stand before raising PlayCompleteEvent. play builds each clip's sprite name
 * prefix from sbd.showId and the action name.
 */
using UnityEngine;
using System;


public class Role : MonoBehaviour
{

    public static String ACTION_STAND = "stand";
    public static String ACTION_ATK = "attack";
    public static String ACTION_WALK = "walk";
    /// <summary>
    /// Target duration in seconds for one-shot clips, used to derive their frame rate.
    /// </summary>
    private const float ACTION_ATK_LASTTIME = 0.6f;

    public delegate void PlayCompleteDelegate(object sender, EventArgs e);
    public event PlayCompleteDelegate PlayCompleteEvent;

    private UISpriteAnimation roleAnimationCtrl;

    public int area;
    public bool isRight;

    public StartBattleData sbd;

    public UISlider blood;


    private IAnimation effect;//正在播放的技能动画


    void Start()
    {
        this.roleAnimationCtrl = (UISpriteAnimation)GetComponent("UISpriteAnimation");
        play(ACTION_STAND);
        roleAnimationCtrl.framesPerSecond = 10;
        roleAnimationCtrl.addEventListener(gameObject, UISpriteAnimation.EVENT_PLAY_EOMPLETE);
    }

    // Update is called once per frame
    void Update()
    {

    }




    public void showEffect()
    {
        this.effect = new TaijiEffectAnimation(this.gameObject, "battleAssets/waibao3/fx_fa_shi/fx_fs_taijixi");
        EffectManager.getSelf().addAnimation(this.effect);
    }

    private void onPlayComplete()
    {
        // Stand is set before the event fires, so a listener may immediately start another action.
        play(ACTION_STAND);
        if (PlayCompleteEvent != null)
        {
            PlayCompleteEvent(this, EventArgs.Empty);
        }
    }

    public void play(String action)
    {

        // Repeating the current action does nothing, so a running clip is not restarted; curAction
        // starts null, so the first call always applies.
        if (action != curAction)
        {
            curAction = action;
            if (this.roleAnimationCtrl != null)
            {
                this.roleAnimationCtrl.Reset();
            }
            if (curAction == ACTION_STAND)
            {
                this.roleAnimationCtrl.framesPerSecond = 10;
                this.roleAnimationCtrl.loop = true;
            }
            else
            {
                this.roleAnimationCtrl.loop = false;//不循环
                UIAtlas atlas = this.roleAnimationCtrl.gameObject.GetComponent<UISprite>().atlas;
                var spl = atlas.spriteList;
                int count = 0;
                if (spl != null && spl.Count > 0)
                {
                    for (int i = 0; i < spl.Count; i++)
                    {
                        UIAtlas.Sprite s = spl[i];
                        // Counts atlas sprites whose names begin with showId_action, i.e. the
                        // clip's frames.
                        if (s.name.StartsWith(sbd.showId + "_" + curAction))
                        {
                            count++;
                        }
                    }
                }
                if (count != 0)
                {
                    // For example, 5 frames gives ceil(5 / 0.6) = ceil(8.33) = 9 fps, so the clip
                    // plays in about 0.6 s; with no frames the previous rate stays.
                    this.roleAnimationCtrl.framesPerSecond = Mathf.CeilToInt(count / ACTION_ATK_LASTTIME);
                }
            }
            this.roleAnimationCtrl.namePrefix = sbd.showId + "_" + curAction;
        }
    }

    private String curAction;

}
