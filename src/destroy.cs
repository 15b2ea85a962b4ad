using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	public void Main () {
	
	}
	public void Start () {
		// Removes this object three seconds after Start.
		Destroy(gameObject, 3);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
