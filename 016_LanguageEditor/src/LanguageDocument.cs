/*
 * Holds a project's list of languages, each a list of key/value items, plus an on/off flag and a
 * selected application language, all serialized through DataContract. Switching the flag on can be
 * vetoed by handlers kept in a multicast delegate that is updated without locks, and registering a
 * handler first drops any handler with the same method. The first language in the list acts as the
 * key language: UpdateDictionaries seeds new keys into every language, and getLogicalObjects
 * exposes the first language's items. GetTranslation looks text up either directly in the target
 * language or through a source language first, and on any failure it returns the input unchanged
 * and may log an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using System.Runtime.Serialization;
using Editors;
using System.Windows.Media.Imaging;
using WPFHelpers;

namespace LanguageEditor
{
    [DataContract(Name = "LanguageDocument", Namespace = "LanguageEditor")]
    public class LanguageDocument : AbstractDocument
    {
        [DataMember(Name = "IsLanguageEnabled")]
        public bool _isLanguageEnabled;
        [DataMember(Name = "ApplicationLanguage")]
        public string _applicationLanguage;


        /// <summary>
        /// Serialized under "LanguageItems"; index 0 is the key language for KeyLanguageName,
        /// UpdateDictionaries and getLogicalObjects, so the order of this list matters.
        /// </summary>
        [DataMember(Name = "LanguageItems")]
        private List<Language> _item;

        /// <summary>
        /// Backing delegate for CanEnableLanguageEvent; null means no handler, which the
        /// IsLanguageEnabled setter treats as permission to enable.
        /// </summary>
        private CanEnableLanguageHandler _canEnableLanguage;
        /// <summary>
        /// Lets Dispose pass to the base only once, however many times it is called.
        /// </summary>
        private bool _isDisposed;

        public delegate bool CanEnableLanguageHandler();
        public event CanEnableLanguageHandler CanEnableLanguageEvent
        {
            // Compare-and-swap loop: it builds the combined delegate from the value it read, and
            // stores it only if the field still holds that value; otherwise it retries with the
            // newer value CompareExchange returned, so a concurrent add or remove is not lost.
            add
            {
                CanEnableLanguageHandler expected;
                CanEnableLanguageHandler canEnableLanguage = _canEnableLanguage;
                do
                {
                    expected = canEnableLanguage;
                    canEnableLanguage = System.Threading.Interlocked.CompareExchange<CanEnableLanguageHandler>(
                    ref _canEnableLanguage, (CanEnableLanguageHandler)System.Delegate.Combine(expected, value), expected);
                }
                while (expected != canEnableLanguage);
            }
            // Same retry loop as add, storing Delegate.Remove's result instead; when the last
            // handler is removed, the field becomes null.
            remove
            {
                CanEnableLanguageHandler expected;
                CanEnableLanguageHandler canEnableLanguage = _canEnableLanguage;
                do
                {
                    expected = canEnableLanguage;
                    canEnableLanguage = System.Threading.Interlocked.CompareExchange<CanEnableLanguageHandler>(
                        ref _canEnableLanguage, (CanEnableLanguageHandler)System.Delegate.Remove(expected, value), expected);
                }
                while (expected != canEnableLanguage);
            }
        }

        /// <summary>
        /// Deserialization does not run this constructor, so OnDeserialized repeats these non-null
        /// defaults.
        /// </summary>
        public LanguageDocument()
        {
            _applicationLanguage = "";
            _item = new List<Language>();
        }

        /// <summary>
        /// Registration does nothing while LogicalCompiler.ValidatingApplication is true. Otherwise
        /// every registered handler whose Method equals the new one is removed first, so
        /// registering the same method again replaces it and does not add a duplicate. Because
        /// Target is not compared, the same method bound to another instance also replaces it.
        /// </summary>
        public void RegisterCanEnableLanguage(CanEnableLanguageHandler handler)
        {
            if(LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (_canEnableLanguage == null)
            {
                CanEnableLanguageEvent += handler;
                return;
            }

            UnregisterCanEnableLanguage(handler);
            CanEnableLanguageEvent += handler;
        }

        /// <summary>
        /// Matches by MethodInfo only, removing every entry with that method; it loops over a
        /// snapshot array, so removing entries inside the loop is fine.
        /// </summary>
        public void UnregisterCanEnableLanguage(CanEnableLanguageHandler handler)
        {
            if (_canEnableLanguage != null)
            {
                Delegate[] invocationList = _canEnableLanguage.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate @delegate = invocationList[i];
                    if (@delegate.Method == handler.Method)
                    {
                        this.CanEnableLanguageEvent -= (CanEnableLanguageHandler)@delegate;
                    }
                }
            }
        }

        public bool IsLanguageEnabled
        {
            get { return _isLanguageEnabled; }
            set
            {
                if (_isLanguageEnabled != value)
                {
                    if (value)
                    {
                        // Only switching on can be vetoed; switching off never asks the handlers.
                        // With no handler the change is allowed. Every combined handler is asked,
                        // and any one returning false vetoes the change.
                        bool? handlerResult = null;
                        CanEnableLanguageHandler handler = _canEnableLanguage;
                        if (handler != null)
                            foreach (CanEnableLanguageHandler h in handler.GetInvocationList())
                                handlerResult = h() && (handlerResult ?? true);

                        // Example: handlers returning true and then false give true && true =
                        // true, then false && true = false, so the setter returns without any
                        // change notification; with no handler the value stays null and the change
                        // goes ahead.
                        if (handlerResult.HasValue && !handlerResult.Value)
                            return;
                    }

                    // Both notifications wrap the assignment and are skipped entirely when the
                    // value is unchanged or the change is vetoed.
                    SetChanging("IsLanguageEnabled");

                    _isLanguageEnabled = value;

                    SetChanged("IsLanguageEnabled");
                }
            }
        }

        public string ApplicationLanguage
        {
            get
            {
                return _applicationLanguage;
            }

            set
            {
                // Ordinal string equality, so changing null to "" still counts as a change and
                // raises notifications.
                if (_applicationLanguage != value)
                {
                    SetChanging("ApplicationLanguage");
                    _applicationLanguage = value;
                    SetChanged("ApplicationLanguage");
                }
            }
        }

        /// <summary>
        /// Returns the live list; adding or removing through it raises no SetChanging or
        /// SetChanged.
        /// </summary>
        public List<Language> Languages
        {
            get
            {
                return _item;
            }
        }

        /// <summary>
        /// Builds a new list on each call, in stored order, keeping duplicate names.
        /// </summary>
        public List<string> LanguagesNames
        {
            get
            {
                List<string> languagesNames = new List<string>();
                foreach (Language language in _item)
                {
                    languagesNames.Add(language.Name);
                }
                return languagesNames;
            }
        }

        /// <summary>
        /// Returns the first language whose name matches exactly (case-sensitive), or null;
        /// FindLanguage gives the same result through LINQ.
        /// </summary>
        public Language GetLanguage(string name)
        {
            foreach (Language language in _item)
                if (language.Name == name)
                    return language;
            return null;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two languages share a name.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GetLanguagesDictionaries()
        {
            Dictionary<string, Dictionary<string, string>> dictionaries =
                new Dictionary<string, Dictionary<string, string>>();

            foreach (Language language in _item)
            {
                Dictionary<string, string> dictionary = GetLanguageDictionary(language.Name);
                dictionaries.Add(language.Name, dictionary);
            }

            return dictionaries;
        }

        public Language FindLanguage(string languageName)
        {
            return _item.FirstOrDefault(language => { return language.Name == languageName; });
        }

        /// <summary>
        /// A null or empty name, or an unknown language, yields an empty dictionary rather than
        /// null. Items with empty keys are skipped, and a key repeated within one language makes
        /// Add throw.
        /// </summary>
        public Dictionary<string, string> GetLanguageDictionary(string languageName)
        {
            string name = languageName;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(name))
                return dictionary;

            Language language = _item.FirstOrDefault(lang => { return lang.Name == name; });
            if (language == null)
                return dictionary;

            foreach (LanguageItem item in language.Items)
            {
                if (string.IsNullOrEmpty(item.Key))
                    continue;

                dictionary.Add(item.Key, item.Value);
            }

            return dictionary;
        }

        public Dictionary<string, string> GetSelectedLanguageDictionary()
        {
            return GetLanguageDictionary(ApplicationLanguage);
        }

        /// <summary>
        /// Runs only when languages are enabled, at least one exists and the first language lacks
        /// newKey. Example: languages [en, de] and newKey "Open" give en the item ("Open","Open")
        /// and de the item ("Open",""). Any later language with the same name as the first also
        /// gets the key as its value. It then calls Save, which reloads the editor's document.
        /// </summary>
        public void UpdateDictionaries(string newKey)
        {
            if (!IsLanguageEnabled)
                return;

            if (_item.Count <= 0)
                return;

            // Only the first language is checked, so a key that exists in other languages but is
            // missing from the first is added again there.
            if (_item[0].Items.Find(p => { return p.Key == newKey; }) != null)
                return;

            foreach (Language dictionary in _item)
            {
                string value = (dictionary.Name == _item[0].Name) ? newKey : "";
                LanguageItem item = new LanguageItem(newKey, value);
                dictionary.Items.Add(item);
            }
            Save();
        }


        #region IFileDocument Members

        /// <summary>
        /// HasFile is set before base.Save only when the name compares equal to "Languages"; the
        /// reload runs after saving so the editor sees the stored content.
        /// </summary>
        public override void Save()
        {
            if (Name.CompareTo("Languages") == 0)
                HasFile = true;

            base.Save();
            LanguageEditor.ReloadLanguageDocument();
        }

        #endregion

        #region IValidatable Members

        /// <summary>
        /// Validation objects are the first language's items with non-empty keys; the list is empty
        /// when no language exists.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> languageItems = new List<object>();
            if(Languages!=null && Languages.Count>0)
            {
                foreach(LanguageItem languageEntryItem in Languages[0].Items)
                {
                    if (string.IsNullOrEmpty(languageEntryItem.Key))
                    {
                        continue;
                    }
                    languageItems.Add(languageEntryItem);
                }
            }
            return languageItems;
        }

        /// <summary>
        /// LanguageItems are described by their key; any other object falls back to ToString.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            if (logicalObject is LanguageItem)
            {
                LanguageItem languageItem = (LanguageItem)logicalObject;
                return languageItem.Key;
            }
            else
                return logicalObject.ToString();
        }

        /// <summary>
        /// Every logical object gets the same packed icon; the argument is not used.
        /// </summary>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            return Res.LoadBmpPackedImage("/Icons/Language.ico", "LanguageEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/Language.ico", "LanguageEditor");
        }

        #endregion

        #region protected methods

        //This function is used to warrant always non null values as a result of some components that were added
        //as elements to the project without calling the constructor.
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_applicationLanguage == null)
                _applicationLanguage = string.Empty;

            // A null language list becomes empty so later loops and lookups do not need null
            // checks.
            if (_item == null)
                _item = new List<Language>();
        }

        #endregion
        #region Overrides of AbstractCachedFile

        protected override void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                base.Dispose(disposing);
                _isDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns the first language's name, or null when the list is null or empty.
        /// </summary>
        public string KeyLanguageName
        {
            get
            {
                if (_item == null)
                    return null;

                if (_item.Count > 0)
                    return _item[0].Name;

                return null;
            }
        }

        /// <summary>
        /// Every failure path returns the input text unchanged, logging an error first only when
        /// logError is true; empty or null text is returned as given.
        /// </summary>
        public string GetTranslation(string text, string targetLanguageName,
            string sourceLanguageName = null, bool logError = true)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_TextInputEmpty);
                return text;
            }

            if (string.IsNullOrEmpty(targetLanguageName))
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_TargetLanguageEmpty);
                return text;
            }

            // A null source name selects a direct lookup through the target language's
            // FindTranslation.
            if (sourceLanguageName == null)
            {
                Language language = GetLanguage(targetLanguageName);

                if (language == null)
                {
                    if (logError)
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                            string.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, targetLanguageName));
                    return text;
                }

                if (language.Items.Count == 0)
                {
                    if (logError)
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                            string.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, targetLanguageName));
                    return text;
                }

                // Assigned here only so the "not found" message can name the key language.
                sourceLanguageName = KeyLanguageName;

                string translation = language.FindTranslation(text);

                if (string.IsNullOrEmpty(translation))
                {
                    if (logError)
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                            string.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                    return text;
                }

                return translation;
            }

            // An empty source name is treated as an error, unlike null, which selects the direct
            // lookup.
            if (sourceLanguageName == "")
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        StringTable.SVApplications_GetTranslation_SourceLanguageEmpty);
                return text;
            }

            Language sourceLanguage = GetLanguage(sourceLanguageName);

            if (sourceLanguage == null)
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, sourceLanguageName));
                return text;
            }

            if (sourceLanguage.Items.Count == 0)
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, sourceLanguageName));
                return text;
            }

            // The target is checked after the source, so if both are missing only the source's
            // error is logged.
            Language targetLanguage = GetLanguage(targetLanguageName);

            if (targetLanguage == null)
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_LanguageNotFound, targetLanguageName));
                return text;
            }

            if (targetLanguage.Items.Count == 0)
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_EmptyDictionary, targetLanguageName));
                return text;
            }

            // Two-step lookup: the value that the source language's FindKey returns for text goes
            // into the target's FindTranslation; a null or empty result at either step logs
            // TranslationNotFound and returns text.
            string sourceTranslation = sourceLanguage.FindKey(text);

            if (string.IsNullOrEmpty(sourceTranslation))
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                return text;
            }

            string targetTranslation = targetLanguage.FindTranslation(sourceTranslation);

            if (string.IsNullOrEmpty(targetTranslation))
            {
                if (logError)
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                        string.Format(StringTable.SVApplications_GetTranslation_TranslationNotFound, text, targetLanguageName, sourceLanguageName));
                return text;
            }

            return targetTranslation;
        }
    }
}
