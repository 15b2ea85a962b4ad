using System.Collections.Generic;

/// <summary>
/// Texts of the prefabs in the language of this build (table PrefabLanguge, read whole: one
/// "text in the prefab \t translation" per line).
/// </summary>
public class PrefabTranslationConfig
{
    private static PrefabTranslationConfig instance = null;

    private Dictionary<string, string> translations = new Dictionary<string, string>();

    public static PrefabTranslationConfig GetSelf()
    {
        if (instance == null)
        {
            instance = new PrefabTranslationConfig();
        }
        return instance;
    }

    public void Init(string allText)
    {
        translations.Clear();
        foreach (string line in allText.Split('\n'))
        {
            string[] pair = line.TrimEnd('\r').Split('\t');
            if (pair.Length == 2 && !translations.ContainsKey(pair[0]))
            {
                translations.Add(pair[0], pair[1]);
            }
        }
    }
}
