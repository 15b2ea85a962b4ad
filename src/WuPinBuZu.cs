/*
 * Fills a message dialog with a title, text and button caption, and points its OK button at a
 * named method on another object. Close removes the dialog through GUIManage.
 */
using UnityEngine;

public class WuPinBuZu : MonoBehaviour {
	
	private void InitData()
	{

	}
	
	public void InitData(string titleStr,string labelStr,GameObject target,string functionName,object data,string btStr)
	{

        UITools.SetUILabel(transform.FindChild("Label0"), titleStr);
        UITools.SetUILabel(transform.FindChild("Label1"), labelStr);
        UITools.SetUILabel(transform.FindChild("ButtonOk/Label"), btStr);
		UIButtonMessage TargetEvent = transform.FindChild("ButtonOk").GetComponent<UIButtonMessage>();
        TargetEvent.target = target;        
        TargetEvent.functionName = functionName;
        // Data goes on the OK button's GUIItem only when it is not null, so a null keeps any
        // earlier GameProperty.
        if (data != null)
            transform.FindChild("ButtonOk").GetComponent<GUIItem>().GameProperty = data;
	}
	
	private void InitAndData(object data)
	{

	}

	private void Close()
	{
		GUIManage.Instance.RemoveRequestUI(this.gameObject);
	}
}
