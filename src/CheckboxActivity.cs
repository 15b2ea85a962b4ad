/*
 * Passes a checkbox's on/off state to a listener. A set delegate receives it directly; otherwise
 * the state goes out by SendMessage to a named function, packed in a dictionary with the attached
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckboxActivity : MonoBehaviour {

	public CheckboxType checkboxType;
	
	/// <summary>
	/// Activity passes on only a true state; None passes on both true and false.
	/// </summary>
	public enum CheckboxType {
		Activity,
		None
	}

    private object data;
    public object Data
    {
        get { return data; }
        set { data = value; }
    }
	
	public delegate void CheckboxDelegate(bool Activity,GameObject dataObject, object dataobject);

    public CheckboxDelegate checkboxDelegate;

    public GameObject target;

    public string functionName;

    void OnActivate(bool isActivity)
    {
        switch (checkboxType)
        {
            case CheckboxType.Activity:
                if (isActivity)
                {
                    NoneFunction(isActivity);
                }
                break;
            case CheckboxType.None:
                NoneFunction(isActivity);
                break;
        }
    }

    /// <summary>
    /// A set delegate takes precedence and the SendMessage path is skipped. Without one, an empty
    /// functionName sends nothing.
    /// </summary>
    private void NoneFunction(bool isActivity)
    {
        if (checkboxDelegate != null)
        {
            checkboxDelegate(isActivity,gameObject,Data);
        }
        else
        {
            if (string.IsNullOrEmpty(functionName))
            {
                return;
            }

            if (target == null)
            {
                // The fallback is stored in the field, so later calls also target this object.
                target = gameObject;
            }
            game.util.Dictionary dic = new game.util.Dictionary();
            dic["activity"] = isActivity;
            // When Data is null, this GameObject goes under the data key instead.
            if (Data == null)
            {
                dic["data"] = gameObject;
            }
            else
            {
                dic["data"] = Data;
            }
            target.SendMessage(functionName, dic, SendMessageOptions.DontRequireReceiver);
        }
    }
}
