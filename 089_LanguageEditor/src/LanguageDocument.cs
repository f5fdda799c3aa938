/*
 * Holds a set of named languages, each a list of key/value items, plus a flag for whether
 * localization is enabled and the name of the selected application language, all serialized as a
 * data contract. The first language in the list acts as the key language: its items supply the
 * logical objects, new keys are added to every language with the key itself as the first
 * language's value, and a translation with no source language treats the text as a key. Switching
 * the flag on can be vetoed by handlers added through RegisterCanEnableLanguage. Lookups return
 * empty dictionaries, null or the untouched input text instead of throwing, and GetTranslation can
 * log a warning for each failed step.
 */
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using StringTable = ConfigSuite.Internationalization.StringTable;

namespace LanguageEditor
{
    [DataContract(Name = "LanguageDocument", Namespace = "LanguageEditor")]
    public class LanguageDocument : Editors.AbstractDocument
    {
        /// <summary>
        /// A handler returns false to block switching IsLanguageEnabled on; it is not consulted
        /// when switching it off.
        /// </summary>
        public delegate bool CanEnableLanguageHandler();

        /// <summary>
        /// The field is public, so assigning it directly skips the veto handlers and the change
        /// notifications that the IsLanguageEnabled setter performs.
        /// </summary>
        [DataMember(Name = "IsLanguageEnabled")]
        public bool _isLanguageEnabled;

        [DataMember(Name = "ApplicationLanguage")]
        public string _applicationLanguage;

        /// <summary>
        /// Order matters: the element at index 0 is the key language used by KeyLanguageName,
        /// UpdateDictionaries, getLogicalObjects and GetTranslation.
        /// </summary>
        [DataMember(Name = "LanguageItems")]
        private List<Language> _languageItems;

        public event LanguageDocument.CanEnableLanguageHandler CanEnableLanguageEvent;

        /// <summary>
        /// Keeps at most one subscription per handler method: any existing delegate with the same
        /// Method is removed before the new one is added. Targets are not compared, so a second
        /// instance's handler replaces the first instance's.
        /// </summary>
        public void RegisterCanEnableLanguage(LanguageDocument.CanEnableLanguageHandler handler)
        {
            // While this flag is set, registration is ignored entirely and the event keeps
            // whatever handlers it already has.
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this.CanEnableLanguageEvent == null)
            {
                this.CanEnableLanguageEvent += handler;
                return;
            }

            this.UnregisterCanEnableLanguage(handler);
            this.CanEnableLanguageEvent += handler;
        }

        public void UnregisterCanEnableLanguage(LanguageDocument.CanEnableLanguageHandler handler)
        {
            if (this.CanEnableLanguageEvent == null)
                return;

            // GetInvocationList returns a snapshot array, so removing delegates from the event
            // inside this loop does not disturb the iteration.
            foreach (Delegate @delegate in this.CanEnableLanguageEvent.GetInvocationList())
            {
                if ((@delegate as CanEnableLanguageHandler).Method == handler.Method)
                {
                    this.CanEnableLanguageEvent -= (LanguageDocument.CanEnableLanguageHandler)@delegate;
                }
            }
        }

        // Properties
        public bool IsLanguageEnabled
        {
            get { return this._isLanguageEnabled; }
            set
            {
                // Null means no vote was taken. That is the case when disabling, or when enabling
                // with no handlers registered, and in both cases the assignment goes through.
                bool? result = null;
                if (this._isLanguageEnabled != value)
                {
                    if (value)
                    {
                        LanguageDocument.CanEnableLanguageHandler canEnableLanguageEvent = this.CanEnableLanguageEvent;
                        if (canEnableLanguageEvent != null)
                        {
                            // Every subscribed handler is asked, and any one returning false
                            // vetoes the change.
                            result = true;
                            // All handlers run even after one has returned false; there is no
                            // short-circuit, so every handler's side effects happen.
                            foreach (Delegate @delegate in canEnableLanguageEvent.GetInvocationList())
                            {
                                if (!((LanguageDocument.CanEnableLanguageHandler)@delegate)())
                                    result = false;
                            }
                        }
                        else
                        {
                            result = null;
                        }
                    }

                    // The change is kept only if every handler returned true. If no handler is
                    // registered, enabling goes through.
                    if (result.HasValue)
                    {
                        if (result.Value)
                        {
                            // The field write is bracketed by SetChanging and SetChanged with the
                            // property name. When the value is unchanged, nothing runs and no
                            // notification is raised.
                            this.SetChanging("IsLanguageEnabled");
                            this._isLanguageEnabled = value;
                            this.SetChanged("IsLanguageEnabled");
                            return;
                        }

                        return;
                    }

                    this.SetChanging("IsLanguageEnabled");
                    this._isLanguageEnabled = value;
                    this.SetChanged("IsLanguageEnabled");
                    return;
                }
            }
        }

        public string ApplicationLanguage
        {
            get { return this._applicationLanguage; }
            set
            {
                // Uses ordinal string inequality, so null and "" count as different and either one
                // triggers a change.
                if (this._applicationLanguage != value)
                {
                    this.SetChanging("ApplicationLanguage");
                    this._applicationLanguage = value;
                    this.SetChanged("ApplicationLanguage");
                }
            }
        }

        public List<Language> Languages
        {
            // Returns the stored list itself, so callers that add or remove languages change the
            // document directly.
            get { return this._languageItems; }
        }

        public List<string> LanguagesNames
        {
            get
            {
                // Names come out in list order; a duplicate name appears once for each language
                // carrying it.
                List<string> list = new List<string>();
                foreach (Language l in this._languageItems)
                    list.Add(l.Name);
                return list;
            }
        }

        // Utilties

        public Language GetLanguage(string name)
        {
            // Case-sensitive exact match; the first language with the name wins, and null is
            // returned when none matches.
            foreach (Language l in this._languageItems)
                if (l.Name == name)
                    return l;
            return null;
        }

        public Dictionary<string, Dictionary<string, string>> GetLanguagesDictionaries()
        {
            Dictionary<string, Dictionary<string, string>> ret = new Dictionary<string, Dictionary<string, string>>();
            foreach (Language l in this._languageItems)
            {
                Dictionary<string, string> d = this.GetLanguageDictionary(l.Name);
                // Throws if two languages share a name, because Dictionary.Add rejects a duplicate
                // key.
                ret.Add(l.Name, d);

            }

            return ret;
        }

        public Language FindLanguage(string languageName)
        {
            // Same result as GetLanguage: the first exact match, or null.
            return this._languageItems.FirstOrDefault(language => language.Name == languageName);
        }

        public Dictionary<string, string> GetLanguageDictionary(string languageName)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            if (String.IsNullOrEmpty(languageName))
                return ret;
            Language l = this._languageItems.FirstOrDefault(lang => lang.Name == languageName);
            if (l == null)
                return ret;
            // Items with a null or empty key are skipped, but two items with the same key in one
            // language make Add throw.
            foreach (LanguageItem li in l.Items)
                if (!string.IsNullOrEmpty(li.Key))
                    ret.Add(li.Key, li.Value);
            return ret;
        }

        public Dictionary<string, string> GetSelectedLanguageDictionary()
        {
            // Gives an empty dictionary when ApplicationLanguage is empty or names no existing
            // language.
            return this.GetLanguageDictionary(this.ApplicationLanguage);
        }

        public void UpdateDictionaries(string newKey)
        {
            if (!this.IsLanguageEnabled)
                return;
            // Only the key language is checked for an existing key, so a key already present there
            // leaves every language untouched.
            if (this._languageItems.Count <= 0 || _languageItems[0].Items.Find(item => item.Key == newKey) != null)
                return;

            foreach (Language l in this._languageItems)
            {
                // Matches by name, so any language sharing the key language's name also gets the
                // key as its value. Example: with languages en and fr, adding "OK" stores OK→OK in
                // en and OK→"" in fr.
                if (l.Name == _languageItems[0].Name)
                {
                    l.Items.Add(new LanguageItem(newKey, newKey));
                }
                else
                {
                    l.Items.Add(new LanguageItem(newKey, ""));
                }
            }
            // Each added key is persisted at once, and Save then reloads the language document.
            this.Save();
        }

        public override void Save()
        {
            // Only a document named exactly "Languages" is marked as having a file; the flag is
            // set before base.Save runs.
            if (this.Name.CompareTo("Languages") == 0)
                this.HasFile = true;

            base.Save();
            // The reload runs after base.Save returns, so it follows the write of the current
            // state.
            LanguageEditor.ReloadLanguageDocument();
        }

        public override IList<object> getLogicalObjects()
        {
            List<object> objects = new List<object>();
            // Only the key language's items are exposed; items with an empty key are left out, and
            // no languages gives an empty list.
            if (this.Languages != null && this.Languages.Count > 0)
                foreach (LanguageItem li in this.Languages[0].Items)
                    if (!String.IsNullOrEmpty(li.Key))
                        objects.Add(li);
            return objects;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            if (logicalObject is LanguageItem)
                return (logicalObject as LanguageItem).Key;
            return logicalObject.ToString();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Members missing from the serialized data stay null, so the defaults the constructor
            // would give are restored here; _isLanguageEnabled needs none since it is already
            // false when missing.
            if (this._applicationLanguage == null)
            {
                this._applicationLanguage = string.Empty;
            }

            if (this._languageItems == null)
            {
                this._languageItems = new List<Language>();
            }
        }

        public LanguageDocument()
        {
            this._isLanguageEnabled = false;
            this._applicationLanguage = "";

            this._languageItems = new List<Language>();
        }

        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls reach base.Dispose only once.
            if (this._disposed)
                return;
            base.Dispose(disposing);
            // Note disposing has been done.
            _disposed = true;
        }

        public string KeyLanguageName
        {
            get
            {
                // Null, not an empty string, when there is no key language.
                if (this._languageItems == null)
                {
                    return null;
                }

                if (this._languageItems.Count <= 0)
                {
                    return null;
                }

                return this._languageItems[0].Name;
            }
        }

        /// <summary>
        /// Every failed step returns the input text unchanged, logging a warning only when logError
        /// is true. With sourceLanguageName null, text is treated as a key and looked up in the
        /// target language. With a source name, text is first resolved to a key in the source
        /// language, and that key is then looked up in the target.
        /// </summary>
        public string GetTranslation(string text, string targetLanguageName, string sourceLanguageName = null, bool logError = true)
        {
            if (String.IsNullOrEmpty(text))
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_TextInputEmpty);
                return text;
            }
            if (String.IsNullOrEmpty(targetLanguageName))
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_TargetLanguageEmpty);
                return text;
            }
            Language toLang = null;
            if (sourceLanguageName == null)
            {
                toLang = this.GetLanguage(targetLanguageName);
                if (toLang == null)
                {
                    if (logError)
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                            String.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, targetLanguageName));
                    return text;
                }
                if (toLang.Items.Count == 0)
                {
                    if (logError)
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                            String.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, targetLanguageName));
                    return text;
                }
                // The key language name is assigned only so the not-found warning can name a
                // source; the lookup itself does not use it.
                sourceLanguageName = KeyLanguageName;
                string t = toLang.FindTranslation(text);
                // An empty translation counts as missing. If FindTranslation returns the value
                // stored for the key, a key added by UpdateDictionaries as "Cancel"→"" in fr makes
                // GetTranslation("Cancel", "fr") return "Cancel" and log a warning.
                if (string.IsNullOrEmpty(t))
                {
                    if (logError)
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                            String.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                    return text;
                }
                return t;
            }
            // An empty source name fails here, while null takes the key-lookup path above; the two
            // are not equivalent.
            if (sourceLanguageName == "")
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_SourceLanguageEmpty);
                return text;
            }
            // The source language is validated before the target, so when both are missing only
            // the source failure is logged.
            Language fromLang = this.GetLanguage(sourceLanguageName);
            if (fromLang == null)
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, sourceLanguageName));
                return text;
            }
            if (fromLang.Items.Count == 0)
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, sourceLanguageName));
                return text;
            }
            toLang = this.GetLanguage(targetLanguageName);
            if (toLang == null)
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, targetLanguageName));
                return text;
            }
            if (toLang.Items.Count == 0)
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, targetLanguageName));
                return text;
            }

            // Reverse step: the source language is asked for the key of text; the target language
            // is then asked for that key's entry.
            string k = fromLang.FindKey(text);
            if (string.IsNullOrEmpty(k))
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                return text;
            }
            string e = toLang.FindTranslation(k);
            if (string.IsNullOrEmpty(e))
            {
                if (logError)
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Language,
                        String.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                return text;
            }
            return e;
        }

        /// <summary>
        /// Not a data member, so it is not written to or read from the serialized form.
        /// </summary>
        private bool _disposed = false;
    }
}
