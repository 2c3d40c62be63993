// Replacement of I2 Localization (not I2): the terms come from one tab-separated file in the game's
// Resources, "Localization": a header "Term<TAB>Language…", then one term a line. A term with no
// translation in the current language reads as itself.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static Dictionary<string, string[]> _terms;
        static string[] _languages;

        public static string CurrentLanguage = "English";

        public static string GetTranslation(string term)
        {
            if (_terms == null) Load();
            int column = Array.IndexOf(_languages, CurrentLanguage);
            string[] row;
            if (term == null || column < 0 || !_terms.TryGetValue(term, out row) || column >= row.Length || row[column] == string.Empty) return term;
            return row[column];
        }

        static void Load()
        {
            _terms = new Dictionary<string, string[]>();
            _languages = new string[0];
            TextAsset file = Resources.Load<TextAsset>("Localization");
            if (file == null) return;
            string[] lines = file.text.Replace("\r", string.Empty).Split('\n');
            _languages = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] row = lines[i].Split('\t');
                if (row[0] != string.Empty) _terms[row[0]] = row;
            }
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string term) { return LocalizationManager.GetTranslation(term); }
    }
}
