using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts in each language, from Resources/localization.txt: a header line "key;English;Spanish",
/// then one line a key. A language the file lacks gets English.
/// </summary>
public static class Localization
{
    private static string[] languages;
    private static Dictionary<string, string[]> texts;

    public static string GetString(string language, string key)
    {
        if (texts == null)
        {
            string[] lines = Resources.Load<TextAsset>("localization").text.Split('\n');
            languages = lines[0].TrimEnd('\r').Split(';');
            texts = new Dictionary<string, string[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].TrimEnd('\r').Split(';');
                texts[cells[0]] = cells;
            }
        }
        int column = Array.IndexOf(languages, language);
        return texts[key][column > 0 ? column : 1];
    }
}
