using UnityEngine;
using game.util;

public class ButtonClick : MonoBehaviour
{
    public GameObject parent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The parent receives a Dictionary holding only this object's name under "name", so sibling
    /// buttons are told apart by their GameObject names.
    /// </summary>
    void Click()
    {
        Dictionary data = new Dictionary();
        data["name"] = this.gameObject.name;
        parent.SendMessage("Click", data);
    }
}
