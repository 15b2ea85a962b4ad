/// <summary>
/// Scales this object in Start by screen size over a 960×640 reference, so 1920×1080 gives 2 by
/// 1.6875, stretching unevenly.
/// </summary>
[UnityEngine.AddComponentMenu("Kestrel/UI/Screen Adaptation")]
public class ScreenAdaptation : UnityEngine.MonoBehaviour
{
	//NGUI 背景适配
    float widthInit = 960f;
    float heightInit = 640f;
	
	void Start ()
    {
        UnityEngine.Vector3 v = UnityEngine.Vector3.one;
        v.x = UnityEngine.Screen.width / widthInit;
        v.y = UnityEngine.Screen.height / heightInit;     
        transform.localScale = v;
	}
	
}
