using System;
using System.Collections.Generic;
using Kernel.Helpers;
using System.Xml.Serialization;
using ConfigSuite.Internationalization;

namespace LanguageEditor
{
    public abstract class LanguageRuntime
    {
        /// <summary>
        /// Language dictionary.
        /// </summary>
        private static Dictionary<string, string> languageDictionary = null;


        /// <summary>
        /// get the translation for a language key is the same as key if key is not found in the dictionary.
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>translation</returns>
        public static string GetValue(string key)
        {
            // A null or empty key is returned unchanged.
            if (String.IsNullOrEmpty(key))
                return key;

            // Loaded on first lookup and never refreshed afterwards. If loading yields null, every
            // later call tries again.
            if (languageDictionary == null)
            {
                LoadLanguageDictionary();
                if (languageDictionary == null)
                    return key;
            }

            if (!languageDictionary.ContainsKey(key))
                return key;

            string translation = languageDictionary[key];
            // An empty translation falls back to the key; for example, "lang:menu:file:new" with
            // value "" returns "lang:menu:file:new".
            if (String.IsNullOrEmpty(translation))
                return key;

            return translation;
        }


        /// <summary>
        /// update the language dictionary if needed.
        /// </summary>
        private static void LoadLanguageDictionary()
        {
            LanguageDocument langDocument = LanguageEditor.GetLanguageDocument();
            if (langDocument == null)
                return;

            languageDictionary = langDocument.GetSelectedLanguageDictionary();
        }
    }
}
