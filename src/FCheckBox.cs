/*
 * Two-state check box: Select and UnSelect set isSelect and show either selectObj or unSelectObj.
 * Click only sends this object's name to parent through CheckBoxClick.
 */
using UnityEngine;

public class FCheckBox : MonoBehaviour {

	public GameObject selectObj;
	public GameObject unSelectObj;
	
	public GameObject parent;
	public bool isSelect;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Select()
	{
		isSelect = true;
		selectObj.SetActive(true);
		unSelectObj.SetActive(false);
	}
	
	public void UnSelect()
	{
		isSelect = false;
		selectObj.SetActive(false);
		unSelectObj.SetActive(true);
	}
	
	public void Click()
	{
		parent.SendMessage("CheckBoxClick",name);
	}
}
