/*
 * Looks up translated strings by key in the selected language dictionary of the shared language
 * document, loading that dictionary on first use.
 */
using Kernel.Helpers;
using System.Collections.Generic;

namespace LanguageEditor
{
	public abstract class LanguageRuntime
	{
		private static Dictionary<string, string> m_LanguageDictionary = null;

		public static string GetValue(string key)
		{
			string retval = null;

			if (!string.IsNullOrEmpty(key))
			{
				if (m_LanguageDictionary == null)
				{
					InitLanguageDictionary();
				}
				if (m_LanguageDictionary != null)
				{
					if (m_LanguageDictionary.ContainsKey(key))
					{
						retval = m_LanguageDictionary[key];
					}
				}
			}
			// Falls back to the key itself: when there is no entry, the value is empty or the key
			// is empty, GetValue("Save") returns "Save".
			if (!string.IsNullOrEmpty(retval))
			{
				return retval;
			}

			return key;
		}

		private static void InitLanguageDictionary()
		{
			LanguageDocument document = null;

			document = LanguageEditor.GetLanguageDocument();

			if (document != null)
			{
				m_LanguageDictionary = document.GetSelectedLanguageDictionary();
			}
		}
	}
}
