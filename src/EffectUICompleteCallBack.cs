using UnityEngine;

public class EffectUICompleteCallBack : MonoBehaviour {

	private BaseCommand.RefUIEffectCompleteDelegate handle;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void setHandle(BaseCommand.RefUIEffectCompleteDelegate handle){
		this.handle = handle;
	}

	/// <summary>
	/// Fires the handle at most once: it is cleared after the call, so a second call does nothing
	/// until setHandle is called again.
	/// </summary>
	public void onEffectOver(){
		if(handle!=null){
			handle();
		}
		handle = null;
	}
}
