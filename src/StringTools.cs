using UnityEngine;
using System;

public class StringTools
{

    public static string ConvertAS3ToNGUIFormat(string as3String)
    {
        //原始：    《font color='#ddf6fa'》武器：无《/font》@@
        string Result = string.Empty;
        string[] strs = { "《/font》" };
        // Each closing tag becomes the color-end marker "[-]" before splitting on the tag;
        // empty pieces are dropped.
        string[] strs2 = as3String.Replace(strs[0], "[-]" + strs[0]).Split(strs, StringSplitOptions.RemoveEmptyEntries);

        foreach (string item in strs2)
        {
            // "@@" is the paragraph marker in the source markup.
            string str = item.Replace("@@", "\n\n");
            str = str.Replace("《font color='#", "[");
            str = str.Replace("'》", "]");
            Result += str;
        }
        return Result;
    }
}
