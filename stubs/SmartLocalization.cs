// Stand-in for the SmartLocalization library: reads the game's language files, Localization/<code>.txt
// beside the program, one key=value a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager instance;
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new LanguageManager();
                return instance;
            }
        }

        public void ChangeLanguage(string languageCode)
        {
            texts.Clear();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization", languageCode + ".txt")))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                    texts[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }

        /// <summary>
        /// The value for the key in the current language; null for an unknown key.
        /// </summary>
        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }
    }
}
