using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts from Resources/Localization.txt, one KEY=text a line.
/// </summary>
public class LocalizeManager
{
    private static Dictionary<string, string> texts;

    /// <summary>
    /// An unknown key gives the key back.
    /// </summary>
    public static string GetText(string key)
    {
        if (texts == null) Load();
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }

    private static void Load()
    {
        texts = new Dictionary<string, string>();
        TextAsset file = Resources.Load("Localization") as TextAsset;
        foreach (string line in file.text.Split('\n'))
        {
            int separator = line.IndexOf('=');
            if (separator > 0) texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
        }
    }
}
