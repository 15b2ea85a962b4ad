/*
 * Turns an animation-end call into the C# PlayCompleteEvent, which fires once and then drops every
 * handler.
 */
using UnityEngine;
using System;

public class SpriteEffectTrigger : MonoBehaviour {

	/////////////////////////////////////////////////////////////////////////////////
	//                
	// Member
	//                
	/////////////////////////////////////////////////////////////////////////////////
	public delegate void PlayCompleteDelegate(object sender, EventArgs e);
	
	public event PlayCompleteDelegate PlayCompleteEvent;

	/////////////////////////////////////////////////////////////////////////////////
	//                
	// Method
	//                
	/////////////////////////////////////////////////////////////////////////////////

	private void onPlayComplete(){
		// Being private, this method can be reached from other objects only by name, for example
		// through Unity's SendMessage.
		if(PlayCompleteEvent!=null){
			PlayCompleteEvent(this, EventArgs.Empty);	
		}
		PlayCompleteEvent = null;
	}
	
}
