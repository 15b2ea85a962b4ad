/*
 * Raises FlyEvent with its isRight flag every frame while subscribed.
 */
using UnityEngine;

public class FlyPositionTrigger : MonoBehaviour {


	public bool isRight;

	public delegate void FlyDelegate(bool isRight);

	public event FlyDelegate FlyEvent;

	void Update(){
		if(FlyEvent!=null){
			FlyEvent(isRight);
		}
	}
}
