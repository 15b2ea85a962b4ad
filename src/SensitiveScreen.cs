/*
 * Masks words from SensitiveConfigData by replacing each occurrence with one asterisk per
 * character. The replaceInputStr and getIsReplace overloads work either on a given string or on
 * the bound UIInput's text. The input-based pair consults the word list only while Sensitive is
 * set. InputAdd either calls sensitiveCallback on the first match or masks the input in place.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 敏感词设置 需要绑定在input上面
/// </summary>
public class SensitiveScreen : MonoBehaviour
{
    public UIInput input;
    /// <summary>
    /// 自己管理自己的实例
    /// </summary>
    public static SensitiveScreen instance;
    /// <summary>
    /// 出现敏感回调
    /// </summary>
    public Action sensitiveCallback;

    void Start()
    {

        // The most recently started instance is the one reachable through instance.
        instance = this;
        if (input == null)
        {
            input = gameObject.GetComponent<UIInput>();
        }
    }
    /// <summary>
    /// 替换的字符串
    /// </summary>
    string replaceStr = string.Empty;
    /// <summary>
    /// 替换的字符串 *
    /// </summary>
    string replaceChar = "*";

    /// <summary>
    /// 检测输入是否存在敏感词 需要注意输入我们有时候会在其中加#号
    /// </summary>
    private void InputAdd(string text)
    {

		Debug_our.LogError("InputAdd :" + text);
        if (string.IsNullOrEmpty(text))
        {
			Debug_our.LogError("InputAdd text null ");
            return;
        }
        //或者敏感词大于0
        if (SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            foreach (string sensitiviStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                // This is a substring match, so a word is also found inside longer words.
                if (text.Contains(sensitiviStr))
                {
                    // With a callback set, the first match calls it and stops, and nothing is
                    // masked.
                    if (sensitiveCallback != null)
                    {
                        sensitiveCallback();
                        return;
                    }
                    // text is passed by ref, so later words are matched against the already masked
                    // text.
                    replace(ref text,sensitiviStr);
                }
            }
        }
    }

    /// <summary>
    /// 替换敏感词
    /// </summary>
    private void replace(ref string text,string sensitiviStr)
    { 
        if(input ==null){
            return;
        }
        replaceStr = string.Empty;
        //拼接一样的字符
        for (int i = 0, _i = sensitiviStr.Length; i < _i; i++)
        {
            // One asterisk per character, so a three-letter word becomes "***".
            replaceStr += replaceChar;
        }
        text = text.Replace(sensitiviStr, replaceStr);
        // The masked text is written straight back to the input.
        input.text = text;
    }
    /// <summary>
    /// 是否存在敏感词
    /// </summary>
    public bool getIsReplace(string text)
    { 
        if(string.IsNullOrEmpty(text))
        {
            return false;
        }

        //或者敏感词大于0
        if (SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            foreach (string sensitiviStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(sensitiviStr))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 替换敏感词字符
    /// </summary>
    public string replaceInputStr(string text)
    {

        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        if (SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            //替换
            foreach (string sensitiviStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(sensitiviStr))
                {
                    replaceStr = string.Empty;
                    //拼接一样的字符
                    for (int i = 0, _i = sensitiviStr.Length; i < _i; i++)
                    {
                        replaceStr += replaceChar;
                    }
                    // Each word is masked in turn, so later words see earlier masks. The caller's
                    // string is not changed; only the returned copy carries the masks.
                    text = text.Replace(sensitiviStr, replaceStr);
                }
            }
        }
        return text;
        
    }

    /// <summary>
    /// 现在是否存在敏感词，根据input
    /// </summary>
    public bool getIsReplace()
    {
        string text = input.text;
        if(string.IsNullOrEmpty(text))
        {
            return false;
        }
        // Any asterisk counts, including one the player typed, so already masked text is reported
        // as containing a sensitive word.
        if (text.IndexOf(replaceChar)>-1)
        {
            return true;
        }
        // While Sensitive is false, the word list is not checked and only * is detected.
        if(Sensitive&& SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            foreach (string sensitiviStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(sensitiviStr))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 替换敏感词字符 检测input
    /// </summary>
    public string replaceInputStr()
    {
        // Reads the bound input, which Start falls back to finding on this object when none was
        // assigned.
        string text = input.text;
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        // While Sensitive is false, the input text comes back unmasked.
        if (Sensitive && SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            //替换
            foreach (string sensitiviStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(sensitiviStr))
                {
                    replaceStr = string.Empty;
                    //拼接一样的字符
                    for (int i = 0, _i = sensitiviStr.Length; i < _i; i++)
                    {
                        replaceStr += replaceChar;
                    }
                    text = text.Replace(sensitiviStr, replaceStr);
                }
            }
        }
        return text;
    }
    /// <summary>
    /// 标识现在是否屏蔽
    /// </summary>
    public bool Sensitive = true;
}
