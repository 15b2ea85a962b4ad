using UnityEngine;

public class shadow : MonoBehaviour {
    //武器尾迹脚本
    private WeaponTrail wt;
	void Start () {
		wt = (WeaponTrail)GetComponent ("WeaponTrail");//取得对象中的脚本组件
		AnimationController anm = (AnimationController)GetComponent ("AnimationController");
		// AnimationController must be on this same object, or this call throws.
		anm.AddTrail (wt);//添加武器尾迹脚本的组件
	}
	
	// Update is called once per frame
	void Update () {
		// The trail is restarted every frame with the same two arguments.
		wt.StartTrail(0.5f,0.4f);//启动武器尾迹
	}
}
