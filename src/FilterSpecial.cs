/*
 * Loads a word list from the "Word" text resource and reports whether a string contains any of the
 * words. LoadWord must run before FindWord, because words stays null until then.
 */
using UnityEngine;

public class FilterSpecial
{
    static string[] words;

    public static void LoadWord()
    {
        TextAsset word = (TextAsset)Resources.Load("Word");
        string str = word.ToString();
        // Splitting on '\r' leaves a leading '\n' on entries from CRLF text; FindWord strips it
        // before each comparison.
        words = str.Split('\r');
        Debug.Log( words.Length);
    }

    public static bool FindWord(string str)
    {
        for (int i = 0; i < words.Length; i++)
        {
            if (str.Contains(words[i].Replace("\n", string.Empty)))
            {
                return true;
            }
        }
        return false;
    }

}
