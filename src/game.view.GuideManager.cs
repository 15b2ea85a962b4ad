/*
 * Drives a step-by-step tutorial overlay. init caches the UI camera and child objects and hides
 * everything; each later showGuide or showGuide2 call points at one target GameObject. A show call
 * checks the target, moves the click subscription onto it, and reads the tip text from cont by id.
 * It then shifts the target's BoxCollider center in z and tweens a hand from the local origin to a
 * point just short of the target while the ring effect plays on the target. Clicking the target,
 * or calling GuideClick or GuildClickFun, stores the step id through DataManager and sends
 * GUIDE_SET on the network facade, and in most paths closes the overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.facade;
using game.log;

public class GuideManager : MonoBehaviour
{
    /// <summary>
    /// Reference resolution: getTheHandScale and getTheQiuScale divide by these, so at 960x640 the
    /// ring scale is (1, 1, 1).
    /// </summary>
    private const float StandWith = 960;
    private const float Standheight = 640;

    /// <summary>
    /// Hand size at the reference resolution. At 1920x1080 getTheHandScale gives x = 97 /
    /// (960/1920) = 194 and y = 145 / (640/1080) ≈ 244.7.
    /// </summary>
    private const float handWidth = 97;
    private const float handHeight = 145;
    /// <summary>
    /// Found by layer in init. Both show methods read it first, to test whether the target is on
    /// screen.
    /// </summary>
    private Camera uiCamera;
    public GameObject GuidQiu;
    public GameObject GuidHand;

    public GuideManager.secondShangZhenEnum secondShangZhenStatus;

    BoxCollider bc;

    UILabel label;

    GameObject content;

    GameObject hand;

    /// <summary>
    /// Set only by init and returned by Instance, so Instance is null until some instance's init
    /// has run.
    /// </summary>
    static GuideManager self;

    /// <summary>
    /// Collider of the most recent target. Its center z is set to -600 while the guide shows it,
    /// and back to 0 by closeGuide or by the next show call.
    /// </summary>
    BoxCollider targetBC;
    float targetBcZ;
    /// <summary>
    /// Step id from the last show call; GuildClick and GuildClickFun() report this value rather
    /// than an argument.
    /// </summary>
    int _id;
    /// <summary>
    /// Target that currently holds the GuildClick subscription, so the next show call can remove it
    /// before subscribing its new target.
    /// </summary>
    GameObject targett;
    /// <summary>
    /// Tip text per step, read as cont[id - 1]: step 1 is element 0, and any id outside
    /// 1..cont.Length throws IndexOutOfRangeException. An empty entry means the step shows the hand
    /// and ring with the text box hidden. As a static initializer it calls FountController.instance
    /// when GuideManager is first used, so that instance must exist by then.
    /// </summary>
    public static string[] cont = new string[]{
        FountController.instance.getInfo(FountController.instance.guideTips1),
         FountController.instance.getInfo(FountController.instance.guideTips2),
         FountController.instance.getInfo(FountController.instance.guideTips3),
         "",
        FountController.instance.getInfo(FountController.instance.guideTips4),
        "",
        FountController.instance.getInfo(FountController.instance.guideTips5),
         FountController.instance.getInfo(FountController.instance.guideTips6),
        FountController.instance.getInfo(FountController.instance.guideTips7),
        FountController.instance.getInfo(FountController.instance.guideTips8),
        "",
        "",
         FountController.instance.getInfo(FountController.instance.guideTips9),
         FountController.instance.getInfo(FountController.instance.guideTips10),
        FountController.instance.getInfo(FountController.instance.guideTips11),
        FountController.instance.getInfo(FountController.instance.guideTips12),
        "",
        FountController.instance.getInfo(FountController.instance.guideTips13),
       "",
        "",
       "",
        FountController.instance.getInfo(FountController.instance.guideTips14),
       FountController.instance.getInfo(FountController.instance.guideTips15),
      "",
     "",
      "",
         FountController.instance.getInfo(FountController.instance.guideTips16),
         "",
        FountController.instance.getInfo(FountController.instance.guideTips17),
         "",
         FountController.instance.getInfo(FountController.instance.guideTips18),
 "","","","","","","","","","","","",

         FountController.instance.getInfo(FountController.instance.guideTips19),
         "",
          FountController.instance.getInfo(FountController.instance.guideTips20),
         FountController.instance.getInfo(FountController.instance.guideTips21),
          "",
          "",
         FountController.instance.getInfo(FountController.instance.guideTips22),
        "","","","","","","","","","","","","","","","","","","","",
        FountController.instance.getInfo(FountController.instance.guideTips23),
        "","","","","",
        FountController.instance.getInfo(FountController.instance.guideTips24),

         "",
         "",

         FountController.instance.getInfo(FountController.instance.guideTips25),
       "","","","","","","","","","","","","","","","",

        FountController.instance.getInfo(FountController.instance.guideTips26),
        "","","","","","","","","","","","","","","","","","",
        
        FountController.instance.getInfo(FountController.instance.guideTips27),
         "",
         FountController.instance.getInfo(FountController.instance.guideTips28),
         "",
         "",
         };
    /// <summary>
    /// Read by Init to pick a step; Init itself sets it to 4 in cases 3 and 4.
    /// </summary>
    public static int NowIndex = 0;
    /// <summary>
    /// Set true once a target passes the null, active and viewport checks, even if it then has no
    /// BoxCollider; only closeGuide sets it false.
    /// </summary>
    public static bool isShow = false;
    /// <summary>
    /// Must run before any show or close call: it fills uiCamera, hand, content and label, which
    /// closeGuide and both show methods dereference.
    /// </summary>
    public void init()
    {
        self = this;
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        hand = GuidHand;
        hand.name = "GuideHand";
        // Widens only x and y of the overlay's own collider to 2000, keeping its z size; skipped
        // when there is no BoxCollider.
        bc = GetComponent<BoxCollider>();
        if (bc != null)
        {
            Vector3 size = bc.size;
            size.x = 2000;
            size.y = 2000;
            bc.size = size;
        }
        // The children "content" and "content/Label" must exist, or transform.Find returns null
        // and the following member access throws.
        content = transform.Find("content").gameObject;

        label = transform.Find("content/Label").GetComponent<UILabel>();
        // Starts hidden, with no target published on UICamera.
        closeGuide();
    }

    public static GuideManager Instance
    {
        get
        {
            return self;
        }
    }
    /// <summary>
    /// Forwards to the four-argument showGuide; mainui and the returned tween are dropped.
    /// </summary>
    public void showGuide(int id, GameObject target, Vector2 contentv, Vector3 offectV, bool mainui)
    {
        TweenPosition a = showGuide(id, target, contentv, offectV);

    }

    /// <summary>
    /// Same flow as showGuide, with these differences: it checks target.active, zeroes the hand and
    /// ring before the collider check, ignores offectV, and returns nothing.
    /// </summary>
    public void showGuide2(int id, GameObject target, Vector2 contentv, Vector3 offectV, bool mainui)
    {
        Debug_our.LogError((NGUITools.GetHierarchy(target)));
        if (target != null)
        {
            Debug_our.LogError(target.active);
            Debug_our.LogError(target.activeInHierarchy);
            Debug_our.LogError(target.activeSelf);
        }
		
		// Turns the loading state on first. Each early return below turns it off again, and so
		// does the end of the hand tween.
		Loading.Instance.isLoading(true);
        // Publishes the target before checking it; every failure path resets this to null.
        UICamera.CurrentGuidGameObject = target;
		if(target == null || !target.active)
		{
            Debug_our.LogError(" current  guided GameObject is null , so return");
            UICamera.CurrentGuidGameObject = null;
            Loading.Instance.isLoading(false);
			return;
		}
        // Viewport coordinates run from 0 to 1 across the camera view, so any component outside
        // that range puts the target's pivot off screen. For example, (1.2, 0.5) is rejected.
        Vector2 screentarget = uiCamera.WorldToViewportPoint(target.transform.position);
        if (screentarget.x > 1 || screentarget.x < 0 || screentarget.y < 0 || screentarget.y > 1)
        {
            Debug_our.LogError("the guided GameObject is out of the screen ");
            UICamera.CurrentGuidGameObject = null;
            Loading.Instance.isLoading(false);
            return;
        }
        Debug_our.LogError("showGuid2里面   " + target.name + "  id" + id + NGUITools.GetHierarchy(target));

        TweenPosition tp = null;
        // Removing the handler from the old target before adding it to the new one keeps a single
        // GuildClick subscription, even when the same target is shown twice.
        if (targett != null)
            UIEventListener.Get(targett).onClick -= this.GuildClick;
        targett = target;
        hand.transform.localPosition = Vector3.zero;

        GuidQiu.transform.localPosition = Vector3.zero;
        isShow = true;
        string str = GuideManager.cont[id - 1];
        _id = id;
        // Adds the handler to the current target; the previous target's handler was removed above.
        UIEventListener.Get(target).onClick += this.GuildClick;

        // The previous target's collider center z is recorded in targetBcZ and set to 0 before
        // targetBC is replaced. If the new target is the same object, it is set to -600 again just
        // below.
        if (targetBC != null)
        {
            targetBcZ = targetBC.center.z;
            Vector3 center = targetBC.center;
            center.z = 0;
            targetBC.center = center;
        }


        targetBC = target.GetComponent<BoxCollider>();

        Log.log(new object[] { "target  " + str + "    " + str.Length + "    " + targetBC });
        // Only a target with a BoxCollider gets the overlay. Otherwise the else branch clears the
        // published target and the loading state but leaves isShow true.
        if (targetBC != null)
        {
            gameObject.SetActive(true);
            content.SetActive(true);
            hand.SetActive(true);
            hand.transform.localScale = getTheHandScale();
            GuidQiu.SetActive(true);
            GuidQiu.transform.localScale = getTheQiuScale(); 
            targetBcZ = targetBC.center.z;
            Vector3 center = targetBC.center;
            // Keeps the target's collider center at local z -600 while it is shown; closeGuide
            // sets it back to 0.
            center.z = -(600);
            targetBC.center = center; 
            #region  旋转弧度计算

            Debug_our.LogError("showGuide2showGuide2目标物体的屏幕位置" + uiCamera.WorldToScreenPoint(target.transform.position));
            // x1 and y1 are the target's screen position in pixels relative to the screen center,
            // with positive x to the right and positive y up; Screen.width / 2 is integer
            // division.
            float x1 = uiCamera.WorldToScreenPoint(target.transform.position).x - Screen.width / 2;
            float y1 = uiCamera.WorldToScreenPoint(target.transform.position).y - Screen.height / 2;
            #endregion 
            float HandMoveLength=100f;//手要向x、y总共移动的长度
            float HandMoveLengthX;//手要向x轴偏移的长度
            float HandMoveLengthY;
            float x1Endpoint=0;
            float y1Endpoint=0;
            float tanx=0f;
            float endangle=0;
            // Each quadrant branch pulls the end point 100 pixels back from the target toward the
            // center, along the center-to-target line. It sets the hand angle to that line's
            // direction plus 90°. Example: (300, 400) has length 500, so the offset is (60, 80),
            // the end point (240, 320) and the angle atan(400/300) + 90° ≈ 143.1°.
            if (x1>0 && y1>0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                Debug_our.LogError("右上角的偏移" + HandMoveLengthX + "   " + HandMoveLengthY);
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan( y1 / x1);
                endangle = Mathf.Rad2Deg*(tanx + Mathf.PI / 2.0f);

            }
            // Example (300, -400): end point (240, -320), angle -53.1° + 90° = 36.9°.
            if (x1 > 0 && y1<0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt ( x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt( x1 * x1 + y1 * y1) * HandMoveLength;
                Debug_our.LogError("右下角的偏移" + HandMoveLengthX + "   " + HandMoveLengthY);
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan( y1 / x1);
                endangle = Mathf.Rad2Deg*(tanx + Mathf.PI / 2.0f);
            }
            // Here atan sees a positive y1/x1, so subtracting 90° lands in the right half turn.
            // (-300, -400) gives 53.1° - 90° = -36.9°, which is that direction's -126.9° plus 90°.
            if (x1 < 0 && y1 < 0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                Debug_our.LogError("左下角的偏移" + HandMoveLengthX + "   " + HandMoveLengthY);
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan( y1 / x1);
                endangle = Mathf.Rad2Deg*(tanx - Mathf.PI / 2.0f);

            }
            // (-300, 400): atan gives -53.1°, and minus 90° is -143.1°, the same as the
            // direction's 126.9° plus 90° modulo 360°.
            if (x1<0&&y1>0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                Debug_our.LogError("左上角的偏移" + HandMoveLengthX + "   " + HandMoveLengthY);
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan( y1 / x1);
                endangle = Mathf.Rad2Deg*( ( -(Mathf.PI) / 2.0f) + tanx);
            }
            // On the vertical axis the end point is shifted sideways by 100 pixels instead of
            // toward the center, and the angle is fixed at ±90°.
            if (x1==0&&y1>0)
            {
                x1Endpoint = x1 - HandMoveLength;
                y1Endpoint = y1;
                endangle = 90.0f;
            }
            if (x1 == 0 && y1 < 0)
            {
                x1Endpoint = x1 + HandMoveLength;
                y1Endpoint = y1;
                endangle = -90.0f;
            }
            // A target exactly at the center leaves the hand on it at angle 0. When y1 is 0 and x1
            // is not, no branch matches, so the hand ends at (0, 0) with angle 0.
            if (x1 == 0 && y1 == 0)
            {
                x1Endpoint = x1  ;
                y1Endpoint = y1  ;
                endangle = 0.0f;
            }
                // Resetting to identity makes each 0.5 s rotation tween start from 0° and turn to
                // endangle about the z axis.
                hand.transform.localRotation = Quaternion.identity;
                Debug_our.LogError("我草 在showguid2里面 旋转的角度+++++++++++++：" + endangle);
                TweenRotation tr = TweenRotation.Begin(hand, 0.5f, Quaternion.AngleAxis(endangle, Vector3.forward));
            #region  目标物体的位置 以及手的位置的确定

                Debug_our.LogError("showGuide2showGuide2目标物体的屏幕位置" + uiCamera.WorldToScreenPoint(target.transform.position));
            x1 = uiCamera.WorldToScreenPoint(target.transform.position).x - Screen.width / 2;
            y1 = uiCamera.WorldToScreenPoint(target.transform.position).y - Screen.height / 2;
            // Hand and ring both use local z -500; vv is the target's own pixel offset, where the
            // ring goes.
            System.Single z = -500;
            Vector3 vv = new Vector3(x1, y1, z);
            Vector3 HandEndPoint;
            HandEndPoint = new Vector3(x1Endpoint, y1Endpoint, z);
            #endregion
            // Empty tip text hides the text box; otherwise the box is placed at contentv, with z =
            // 0, and filled.
            if (str != null && !str.Equals(""))
            {
                content.transform.localPosition = contentv;
                label.text = str;
            }
            else
            {
                content.SetActive(false);
                Log.log(new object[] { "content:"+content.activeSelf });
            }
            Log.log(new object[] {"target2  "+ str });

           // The hand slides in 0.5 s from the local origin, set above, to the end point. Loading
           // turns off only when this tween finishes.
           tp= TweenPosition.Begin(hand, 0.5f, HandEndPoint);
           tp.onFinished += (UITweener tween) =>
           {
               Loading.Instance.isLoading(false);
               return;
           };
            // The ring sits on the target's own offset and starts its looping effects.
            GuidQiu.transform.localPosition = vv;
            GuidQiu.GetComponent<GuidHandControler>().StartTexiao();
        }
        else
        {
            Log.log(new object[] { "target no BoxCollider!!!!!!!!!!!!!!!!!!" });
            UICamera.CurrentGuidGameObject = null;
            Loading.Instance.isLoading(false);
        }
    }
    /// <summary>
    /// Hand scale is its reference size stretched per axis by the screen-to-reference ratio; at
    /// 960x640 it is (97, 145, 1).
    /// </summary>
    Vector3 getTheHandScale()
    {
        return new Vector3(handWidth / (StandWith / Screen.width), handHeight / (Standheight / Screen.height), 1);
    }
     /// <summary>
     /// Ring scale is the plain screen-to-reference ratio; at 1920x1280 it is (2, 2, 1).
     /// </summary>
     Vector3 getTheQiuScale()
    {
        return new Vector3(Screen.width / StandWith, Screen.height / Standheight, 1);
    }

    /// <summary>
    /// Checks activeSelf, so a target whose own flag is on passes even under an inactive parent.
    /// Returns the hand's position tween, or null when any check fails.
    /// </summary>
    public TweenPosition showGuide(int id, GameObject target, Vector2 contentv, Vector3 offectV)
    {
        Debug_our.LogError((NGUITools.GetHierarchy(target)));
        if (target != null)
        {
            Debug_our.LogError(target.activeInHierarchy);
            Debug_our.LogError(target.activeSelf);
        }

		Loading.Instance.isLoading(true);
        UICamera.CurrentGuidGameObject = target;
		if(target == null ||!target.activeSelf)
		{
            Debug_our.LogError(" current  guided GameObject is null , so return");
			// This path turns the loading block off.
			Loading.Instance.isLoading(false);
			UICamera.CurrentGuidGameObject = null;
			return null;
		}
        Vector2 screentarget =uiCamera.WorldToViewportPoint( target.transform.position);
        if (screentarget.x >1 || screentarget.x <0 || screentarget.y <0 || screentarget.y >1)
        {
            Debug_our.LogError("the guided GameObject is out of the screen ");
           
            UICamera.CurrentGuidGameObject = null;
            Loading.Instance.isLoading(false);
            return null;
        }

        if (targett != null)
            UIEventListener.Get(targett).onClick -= this.GuildClick;
        targett = target;
        Debug_our.LogError("showGuide 里面   " + target.name + "  id" + id + NGUITools.GetHierarchy(target));

        isShow = true;
        string str = GuideManager.cont[id - 1];
        _id = id;
        UIEventListener.Get(target).onClick += this.GuildClick;

        if (targetBC != null)
        {
            targetBcZ = targetBC.center.z;
            Vector3 center = targetBC.center;
            center.z = 0;
            targetBC.center = center;
        }


        targetBC = target.GetComponent<BoxCollider>();

        Log.log(new object[] { "target  " + str + "    " + str.Length + "    " + targetBC });
        // Unlike showGuide2, the hand and ring are zeroed only after the collider check passes.
        if (targetBC != null)
        {
            gameObject.SetActive(true);
            content.SetActive(true);
            hand.SetActive(true);
            hand.transform.localScale = getTheHandScale();
            GuidQiu.SetActive(true);
            GuidQiu.transform.localScale = getTheQiuScale(); 
            hand.transform.localPosition = Vector3.zero;
            GuidQiu.transform.localPosition = Vector3.zero;
			
            targetBcZ = targetBC.center.z;
            Vector3 center = targetBC.center;
            center.z = -(600);
            targetBC.center = center; 

            #region 旋转弧度计算
            float x1 = uiCamera.WorldToScreenPoint(target.transform.position).x - Screen.width / 2;
            float y1 = uiCamera.WorldToScreenPoint(target.transform.position).y - Screen.height / 2;
            #endregion
            float HandMoveLength = 100f; //手要向x、y总共移动的长度
            float HandMoveLengthX; //手要向x轴偏移的长度
            float HandMoveLengthY;//手要向y轴偏移的长度
            float x1Endpoint = 0;
            float y1Endpoint = 0;
            float tanx = 0f;
            float endangle = 0f;
            // Same geometry as in showGuide2: the end point lies 100 pixels short of the target
            // toward the center, and the angle is the center-to-target direction plus 90°.
            if (x1 > 0 && y1 > 0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan(y1 / x1);
                endangle = Mathf.Rad2Deg * (tanx + Mathf.PI / 2.0f);
            }
            if (x1 > 0 && y1 < 0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan(y1 / x1);
                endangle = Mathf.Rad2Deg * (tanx + Mathf.PI / 2.0f);
            }
            if (x1 < 0 && y1 < 0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan(y1 / x1);
                endangle = Mathf.Rad2Deg * (tanx - Mathf.PI / 2.0f);

            }
            if (x1 < 0 && y1 > 0)
            {
                HandMoveLengthX = x1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                HandMoveLengthY = y1 / Mathf.Sqrt(x1 * x1 + y1 * y1) * HandMoveLength;
                x1Endpoint = x1 - HandMoveLengthX;
                y1Endpoint = y1 - HandMoveLengthY;
                tanx = Mathf.Atan(y1 / x1);
                endangle = Mathf.Rad2Deg * ((-(Mathf.PI) / 2.0f) + tanx);
            }
            if (x1 == 0 && y1 > 0)
            {
                x1Endpoint = x1 - HandMoveLength;
                y1Endpoint = y1;
                endangle = 90.0f;
            }
            if (x1 == 0 && y1 < 0)
            {
                x1Endpoint = x1 + HandMoveLength;
                y1Endpoint = y1;
                endangle = -90.0f;
            }
            if (x1 == 0 && y1 == 0)
            {
                x1Endpoint = x1;
                y1Endpoint = y1;
                endangle = 0.0f;
            }
            hand.transform.localRotation = Quaternion.identity;
            hand.SetActive(true);
            TweenRotation tr = TweenRotation.Begin(hand, 0.5f, Quaternion.AngleAxis(endangle, Vector3.forward));
            #region 目标物体的位置 以及手的位置的确定
            if (uiCamera == null)
            {
                uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
            }
           
            x1 = uiCamera.WorldToScreenPoint(target.transform.position).x - Screen.width / 2;
            y1 = uiCamera.WorldToScreenPoint(target.transform.position).y - Screen.height / 2;
            System.Single z = -500;
            Vector3 vv = new Vector3(x1, y1, z);
            Vector3 HandEndPoint;
            HandEndPoint = new Vector3(x1Endpoint, y1Endpoint, z);
            #endregion
            if (str != null && !str.Equals(""))
            {
                // A nonzero offectV contributes only its z: contentv (100, 50) with offectV (0, 0,
                // -20) puts the text box at (100, 50, -20).
                if (offectV == Vector3.zero)
                    content.transform.localPosition = contentv;
                else
                    content.transform.localPosition = new Vector3(contentv.x, contentv.y, offectV.z);
                label.text = str;
            }
            else
            {
                content.SetActive(false);
                Log.log(new object[] { "content:" + content.activeSelf });
            }
            Log.log(new object[] { "target2  " + str });

            GuidQiu.transform.localPosition = vv;
            GuidQiu.GetComponent<GuidHandControler>().StartTexiao();
            // Started after the ring effects. onFinished is added with +=, so callers that receive
            // this tween can attach their own handlers too.
            TweenPosition tp = TweenPosition.Begin(hand, 0.5f, HandEndPoint);
            tp.onFinished += (UITweener tween) =>
            {
                Loading.Instance.isLoading(false);
                return;
            };
            return tp;
        }
        else
        {
            Log.log(new object[] { "target no BoxCollider!!!!!!!!!!!!!!!!!!" });
            UICamera.CurrentGuidGameObject = null;
            Loading.Instance.isLoading(false);
        }
        return null;
    }
    void onfinish(UITweener tween)
    {
	}
    /// <summary>
    /// 提示点击方法
    /// </summary>
    /// <param name="id"></param>
    public void GuideClick(int id)
    {
        // Reports the given id instead of _id. It is stored via DataManager.SetGuild as a string
        // and sent as "index" in a GUIDE_SET notification on the network facade, then the overlay
        // closes.
        DataManager.SetGuild("" + id);

        Dictionary dict = new Dictionary();
        dict["index"] = id;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dict);

        closeGuide();
    }

    /// <summary>
    /// Subscribed to the current target's onClick by the show methods. It reports _id, the last
    /// shown step, then closes; the clicked object is only logged.
    /// </summary>
    private void GuildClick(GameObject t)
    {
        Debug_our.LogError("==========================================>Guild clikc: " + t.name);
        DataManager.SetGuild("" +_id);
        Debug_our.LogError("=========nowindex " + NowIndex);
        Dictionary dict = new Dictionary();
        dict["index"] = _id;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dict);

        closeGuide();
    }

    /// <summary>
    /// Hides the text, hand and ring and clears the published target. It leaves GuildClick
    /// subscribed on the last target and the overlay GameObject itself active.
    /// </summary>
    public void closeGuide()
    {

        Log.log(new object[] { "==========================================>Guild close " });

        UICamera.CurrentGuidGameObject = null;

        content.SetActive(false);
        hand.SetActive(false);
        GuidQiu.SetActive(false);
        isShow = false;

        // Puts the last target's collider center z back to 0. targetBC is kept, so the next show
        // call zeroes it again before switching.
        if (targetBC != null)
        {

            targetBcZ = targetBC.center.z;
            Vector3 center = targetBC.center;
            center.z = 0;
            targetBC.center = center;
        }
    }

    /// <summary>
    /// Same reporting as GuildClick, but needs no GameObject argument.
    /// </summary>
    public void GuildClickFun()
    {

        Debug_our.LogError("==========================================>GuildClickFun  Guild clikc:      NowIndex: " + NowIndex + " _id:" + _id);
        DataManager.SetGuild("" +_id);
        Debug_our.LogError("=========nowindex " + NowIndex);
        Dictionary dict = new Dictionary();
        dict["index"] = _id;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dict);

        closeGuide();
    }

    /// <summary>
    /// 由内部调用的方法。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isCloseGuide"></param>
    public void GuildClickFun(int id,bool isCloseGuide)
    {

        // Reports the id passed in rather than _id, and closes only when isCloseGuide is true, so
        // the hand and text can stay up.
        Debug_our.LogError("==========================================>GuildClickFun  Guild clikc:      NowIndex: " + NowIndex + " _id:" + _id);
        DataManager.SetGuild("" + id);
        Dictionary dict = new Dictionary();
        dict["index"] = id;
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dict);
        if(isCloseGuide)
            closeGuide();
    }


    /// <summary>
    /// Unlike init, this acts on NowIndex. A value of 1 or any unlisted value does nothing, and 2
    /// opens the level through Guide2. Case 3 first reports step 3 with GUIDE_SET and moves to 4,
    /// and both 3 and 4 end in Guide4.
    /// </summary>
    public void Init()
    {

        Log.log(new object[] { "INIT111111111" });
        switch (NowIndex)
        {
            case 1: 
                break;
            case 2:
                Log.log(new object[] { "INIT2" });
                Guide2();
                break;

            case 3:
                Log.log(new object[] { "INIT3" });
                Dictionary dict = new Dictionary();
                dict["index"] = 3;
                GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dict);
                NowIndex = 4;
                Guide4();
                break;
            case 4:
                Log.LogError("INIT4");
                NowIndex = 4;
                Guide4();
                break;
        }
        Log.log(new object[] { "INIT222222222222222" });

    }

    /// <summary>
    /// Asks GuanQiaManager to click the level entry named "xiaoguankaUI_1"; getSelf must return a
    /// live manager.
    /// </summary>
    private void Guide2()
    {
        GuanQiaManager.getSelf().clickGuanQia("xiaoguankaUI_1");
    }

    /// <summary>
    /// Performs the same level click as Guide2, between two log lines.
    /// </summary>
    private void Guide4()
    {
        Log.LogError("Guide4890");
        GuanQiaManager.getSelf().clickGuanQia("xiaoguankaUI_1");
        Log.LogError("Guide4890");
    }
    public enum secondShangZhenEnum
    {
        Zero = 0,
        First = 1,
        Second = 2
    }

}
