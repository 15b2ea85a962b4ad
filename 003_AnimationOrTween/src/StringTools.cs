using UnityEngine;
using System;

public class StringTools
{

    public static string ConvertAS3ToNGUIFormat(string as3String)
    {
        //原始：    《font color='#ddf6fa'》武器：无《/font》@@
        string Result = string.Empty;
        string[] strs = { "《/font》" };
        // Splitting on the closing tag removes it; empty pieces are dropped, so an input made only
        // of closing tags returns an empty string.
        string[] strs2 = as3String.Split(strs, StringSplitOptions.RemoveEmptyEntries);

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
