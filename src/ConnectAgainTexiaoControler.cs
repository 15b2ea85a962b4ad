/*
 * Shows a spinning indicator whenever the static flag ConnectionAgainLoadingFlag.shouldShowLoad is
 * set, and hides it when the flag is cleared. Update reads the flag every frame; ringIng records
 * that a spin was started, and ringFlag decides whether the object is shown and rotated. Init must
 * run first to register the singleton and hide the indicator.
 */
using UnityEngine;

public class ConnectAgainTexiaoControler : MonoBehaviour {
    public static ConnectAgainTexiaoControler instance = null;
    public GameObject ZhuanquanGameObject;
    private bool ringIng = false;
    private bool ringFlag = false;
    private const float RingSpeed = 300.0f;


    public void Init()
    {
        // Only the first call registers; any later Init leaves instance as it is and resets
        // nothing.
        if (instance == null)
        {
            instance = this;
            ZhuanquanGameObject.SetActive(false);
            ringIng = false;
            ringFlag = false;
        }
    }

    void Update()
    {
        if (ConnectionAgainLoadingFlag.shouldShowLoad)
        {
            // 使得没显示和没在进行的时候开始转圈圈
            if (!ZhuanquanGameObject.activeSelf && !ringIng)
            {
                ringIng = true;
                ringFlag = true;
            }
        }
        else
        {
            // 关闭转圈圈的显示
            if (ZhuanquanGameObject.activeSelf && ringIng)
            {
                ringIng = false;
                ringFlag = false;
            }
        }

        // At 300 degrees per second, a 1/60 s frame turns the object 5 degrees in the negative z
        // direction.
        if (ringFlag)
        {
            ZhuanquanGameObject.SetActive(true);
            ZhuanquanGameObject.transform.Rotate(new Vector3(0, 0, 1), -Time.deltaTime * RingSpeed, Space.Self);
        }
        else
        {
            ZhuanquanGameObject.SetActive(false);
        }
    }
}

public static class ConnectionAgainLoadingFlag
{
    public static bool shouldShowLoad = false;
    public static bool ConnectionOuttime = false; // 转圈圈超时的判断
    public static bool CanIshowConectionTips = false; // 转圈圈超时判断结果
}
