/*
 * Builds and updates NGUI widgets that show money. CreateMoneyComponent splits an amount into jin,
 * yin and tong parts and reuses or creates a container under a named child. For each part it
 * reuses or instantiates a prefab from Resources, or removes it when the part is not shown. It
 * lays the parts out right to left, or left to right when isRight is false. CreateYBComponent
 * builds a single yuanbao label the same way, and the two XiuXian formatters rewrite font markup
 * into NGUI color tags.
 */
using System;
using UnityEngine;

public class UIUtil
{
    public UIUtil()
    {
    }
    /// <summary>
    /// Safe to call repeatedly on the same target: the container and its parts are found by name
    /// and updated in place, not duplicated.
    /// </summary>
    public static void CreateMoneyComponent(int money, string componentName, UnityEngine.Transform targetTrans, UnityEngine.Vector3 position, bool isBinding, bool isStyle, string jinStrColor, string yinStrColor, string tongStrColor, bool isRight = true)
    {
        int count = 0;
        // Base 100 per unit: 1234567 gives jin 123, yin 45 and tong 67.
        int jinLength = money / 10000;
        int yinLength = (money % 10000) / (100);
        int tongLength = money % 100;
        // A new container starts at the scene root with layer "ui8"; the nested initializer sets
        // properties on the transform of the new object, which is attached to targetTrans only at
        // the end.
        Transform componen = targetTrans.FindChild(componentName);
        if (componen == null)
        {
            componen = new GameObject(componentName)
            {
                layer = LayerMask.NameToLayer("ui8"),
                transform =
                   {
					   localPosition = -Vector3.forward,
					   localEulerAngles = Vector3.zero,
					   localScale = Vector3.one
				   }
            }.transform;
        }
        // Holds a running negative x offset: tong sits at x 0, yin to its left at minus tong's
        // width, and jin further left at minus both widths.
        float componensize = 0;
        // Tong shows when it is nonzero, when money is 0 (so an empty purse reads "0"), or when
        // isStyle forces all three parts. For example 50000 without isStyle shows only jin 5.
        if (tongLength > 0 || money == 0 || isStyle)
        {
            Transform tonggameobj = GetMoneyComponent(isBinding, "tong", "tong", tongStrColor + tongLength + "[-]", componen, -Vector3.forward, Vector3.one);
            float tongsize = MoneyComponentRealSize(tonggameobj);
            componensize -= tongsize;
            count++;
        }
        else
        {
            // Removal clears a part left over from an earlier call on the same container that did
            // show it.
            RemoveMoneyComponent(componen, "tong");
        }
        if (yinLength > 0 || isStyle)
        {
            Transform yingameobj = GetMoneyComponent(isBinding, "yin", "yin", yinStrColor + yinLength + "[-]", componen, new Vector3(componensize, 0, -1), Vector3.one);

            float yinsize = MoneyComponentRealSize(yingameobj);

            componensize -= yinsize;
            count++;
        }
        else
        {
            RemoveMoneyComponent(componen, "yin");
        }
        if (jinLength > 0 || isStyle)
        {
            // Jin's width is not measured, since nothing is placed to its left in this pass.
            Transform jingameobj = GetMoneyComponent(isBinding, "jin", "jin", jinStrColor + jinLength + "[-]", componen, new Vector3(componensize, 0, -1), Vector3.one);
        }
        else
        {
            RemoveMoneyComponent(componen, "jin");
        }

        if (!isRight)
        {
            componensize = 0;
            // Only parts that survived removal are found here. Each is placed at the running
            // offset plus its width minus 55: jin width 40 goes to x -15, then yin width 30 goes
            // to 40 - 25 = 15.
            Transform jingameobj = componen.FindChild("jin");
            Transform yingameobj = componen.FindChild("yin");
            Transform tonggameobj = componen.FindChild("tong");
            if (jingameobj != null)
            {
                float jinsize = MoneyComponentRealSize(jingameobj);
                jingameobj.localPosition = new Vector3(componensize - (55 - jinsize), jingameobj.localPosition.y, jingameobj.localPosition.z);
                componensize += jinsize;
            }
            if (yingameobj != null)
            {
                float yinsize = MoneyComponentRealSize(yingameobj);
                yingameobj.localPosition = new Vector3(componensize - (55 - yinsize), yingameobj.localPosition.y, yingameobj.localPosition.z);
                componensize += yinsize;
            }
            if (tonggameobj != null)
            {
                float tongsize = MoneyComponentRealSize(tonggameobj);
                tonggameobj.localPosition = new Vector3(componensize - (55 - tongsize), tonggameobj.localPosition.y, tonggameobj.localPosition.z);

            }
        }
        // Parenting happens before localPosition and localScale are set, so both are relative to
        // targetTrans.
        componen.parent = targetTrans;
        componen.localPosition = position;
        componen.localScale = Vector3.one;
    }

    private static void RemoveMoneyComponent(Transform parent, string gameObjName)
    {
        // The child is detached before Destroy because Unity destroys objects only at the end of
        // the frame; detaching stops a later FindChild in the same frame from returning it.
        Transform trans = parent.FindChild(gameObjName);
        if (trans != null)
        {
            trans.parent = null;
            MonoBehaviour.Destroy(trans.gameObject);
        }
    }

    private static float MoneyComponentRealSize(Transform trans)
    {
        // Width is the sliced sprite's x scale plus the label's relativeSize.x times its x scale.
        // Both components must exist among the children, or the null component throws.
        var label = trans.GetComponentInChildren<UILabel>();
        float labelsize = label.relativeSize.x * label.transform.localScale.x;
        var sp = trans.GetComponentInChildren<UISlicedSprite>();
        return sp.transform.localScale.x + labelsize;
    }

    private static Transform GetMoneyComponent(bool isBanding, string gameObjName, string spriteName, string labelValue, Transform parent, Vector3 position, Vector3 scale)
    {
        // A missing child is instantiated from "UI/Common/Binding" when isBanding is true, or from
        // "FBinding" otherwise. It is renamed to gameObjName so later FindChild calls find it. The
        // prefab must hold "Background" and "Label" children.
        Transform trans = parent.FindChild(gameObjName);
        if (trans == null)
        {
            string cname = "FBinding";
            if (isBanding)
            {
                cname = "Binding";
            }
            GameObject gameObj = MonoBehaviour.Instantiate(Resources.Load("UI/Common/" + cname) as GameObject) as GameObject;
            trans = gameObj.transform;
            trans.name = gameObjName;
        }
        trans.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = spriteName;
        trans.FindChild("Label").GetComponent<UILabel>().text = labelValue;
        // Parent, position and scale are set on every call, for reused parts as well as new ones.
        trans.parent = parent;
        trans.localPosition = position;
        trans.localScale = scale;
        return trans;
    }
    public static void CreateYBComponent(int ybCount, string gameObjName, string colorStr, Vector3 position, bool isBanding, Transform parent)
    {
        // Uses the same reuse-or-instantiate pattern as GetMoneyComponent, with the "BindingYB" or
        // "FBindingYB" prefab, a fixed "yuanbao" sprite, and the count wrapped in colorStr and
        // "[-]".
        Transform trans = parent.FindChild(gameObjName);
        if (trans == null)
        {
            string cname = "FBindingYB";
            if (isBanding)
            {
                cname = "BindingYB";
            }
            GameObject gameObj = MonoBehaviour.Instantiate(Resources.Load("UI/Common/" + cname) as GameObject) as GameObject;
            trans = gameObj.transform;
            trans.name = gameObjName;
        }
        trans.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "yuanbao";
        trans.FindChild("Label").GetComponent<UILabel>().text = colorStr + ybCount.ToString() + "[-]";
        trans.parent = parent;
        trans.localPosition = position;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// Each replacement runs over the whole string in order: an opening tag becomes "[", then every
    /// "'》" becomes "]", closings become "[-]" and "@@" becomes two newlines. For example "《font
    /// color='#abcdef'》A《/font》@@" becomes "[abcdef]A[-]" followed by two newlines.
    /// </summary>
    public static string XiuXianFormat2SelfFormat(string value)
    {
        //原始：《font color='#ddf6fa'》魂魄可兑换300点宗门贡献。在#@开启对魂魄的兑换功能。@@《font color='#00ff6c'》派别《/font》：所有系@@《font color='#00ff6c'》介绍：《/font》处理宗门杂务，炼制不可多得的灵药@@
        string result = value.Replace("《font color='#", "[").Replace("'》", "]").
            Replace("《/font》", "[-]").Replace("@@", "\n\n");
        return result;
    }

    /// <summary>
    /// Uses the same order of replacements for angle-bracket tags, so "&lt;font
    /// color='#abcdef'&gt;A&lt;/font&gt;5" becomes "[abcdef]A[-]5"; "@@" is left untouched here.
    /// </summary>
    public static string XiuXianFormat2SelfFormat2(string value)
    {
       // <font color='#E8EDFF'>世界等级：</font>999
        string result = value.Replace("<font color='#", "[").Replace("'>", "]").Replace("</font>", "[-]");
        return result;
    }

    public static Vector2 getUILabelArea()
    {
        // Takes no input and returns (0, 0) on every call.
        return Vector2.zero;
    }
}
