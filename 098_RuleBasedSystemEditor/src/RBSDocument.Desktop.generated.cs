/*
 * The document reacts to property changes raised by its view, saves itself along a path chosen by
 * its status, and rewrites renamed fact tags inside rule expressions. A property change is
 * ignored, marks the rule status as pending, or flags the document as changed. Save may recreate a
 * missing assertions file, or build the rules or rule sets and raise RbsUpdateStatusEvent once if
 * a rule status change is pending, and always ends in the base save. GetChangedFacts pairs each
 * fact's original name with its current name, and ReplaceFacts takes such pairs and edits matching
 * "#" tags, saving if any text changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using Editors;
using ConfigSuite.Internationalization;
using RuleBasedSystemEditor.Helper;
using RuleBasedSystemEditor.Properties;

using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using ConfigSuite;
using Kernel.Helpers;



namespace RuleBasedSystemEditor
{
	public partial class RBSDocument
	    : AbstractDocument
		, IReferencedObject
	{
        /// <summary>
        /// A Size change from an Action sender and any ModeView change leave the document
        /// unchanged. RuleStatus only sets ruleStatusPending so the next Save can report it, and
        /// every other property name reaches SetChanged.
        /// </summary>
        private void viewfield_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName is "Size" && sender is RuleBasedSystemEditor.Properties.Action)
            {
                return;
            }

            if(e.PropertyName is "ModeView")
            {
                return;
            }

            if (e.PropertyName == "RuleStatus")
            {
                ruleStatusPending = true;
                return;
            }
            this.SetChanged(e.PropertyName);
        }

        /// <summary>
        /// Status 1 goes straight to base.Save. Status 7 only recreates Assertions.ast when it is
        /// missing. Any other status builds first, then passes Path and RuleStatus to subscribers
        /// if a status change is pending.
        /// </summary>
        public override void Save()
        {
            var status = this._status;
            if(status != 1)
            {
                if(status == 7)
                {
                    TryResetAssertions();
                }
                else
                {
                    this.BuildDll();
                    if(ruleStatusPending)
                    {
                        // Copying the delegate to a local means a subscriber removed between the
                        // null check and the call cannot cause a null invocation.
                        var handler = RbsUpdateStatusEvent;
                        if(handler != null) 
                        {
                            handler(this.Path, this.RulesConfig.RuleStatus);
                        }

                        // The flag is cleared even with no subscribers, so one status change is
                        // reported at most once.
                        ruleStatusPending = false;
                    }
                }
            }

            base.Save();
        }

        /// <summary>
        /// An existing assertions file is kept as it is, while ResetAssertions itself overwrites.
        /// </summary>
        public void TryResetAssertions()
        {
            var createAssertions = false;
            var path = System.IO.Path.Combine(this.Folder, "Assertions.ast");
            if(!System.IO.File.Exists(path))
            {
                createAssertions = true;    
            }

            if(createAssertions)
            {
                this.ResetAssertions(path);
            }
        }

        /// <summary>
        /// StreamWriter truncates an existing file, and with a null AssertionsConfig the file is
        /// left empty. Errors are logged, not rethrown, so Save still reaches base.Save.
        /// </summary>
        public void ResetAssertions(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                using(var sw = new System.IO.StreamWriter(path))
                    if(this.AssertionsConfig != null)
                        foreach (var item in this.AssertionsConfig.Assertions)
                            sw.WriteLine(item.Statement);
            }
            catch(Exception ex)
            {
                var message = string.Format(ConfigSuite.Internationalization.StringTable.Rbs_ResetAssertions_Error, ex.Message);
                // At runtime the message is logged against this document's full name, while in the
                // editor it goes to the general logger.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    RuntimeHelper.Log(this.FullNameDocument, false, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, message);
                }
                else
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, message);
                }
               
            }
        }

        /// <summary>
        /// A fact first named "Temp" and now "Heat" yields the entry "Temp" to "Heat". Facts with
        /// an empty original name or an unchanged name are skipped. Dictionary.Add throws if two
        /// facts share an original name.
        /// </summary>
        public Dictionary<string, string> GetChangedFacts()
        {
            var dic = new Dictionary<string, string>();
            if (this.factsConfig != null)
            {
                foreach (var f in this.factsConfig.Facts)
                {
                    if (!string.IsNullOrEmpty(f.OriginalName)
                        && f.Name != f.OriginalName)
                    {
                        dic.Add(f.OriginalName, f.Name);
                    }
                }
            }
            return dic;
        }

        public void ResetFactsName()
        {
            // Each fact gets ResetOriginalName, and nothing happens when factsConfig is null.
            if(this.factsConfig != null)
            foreach (var f in this.factsConfig.Facts)
            {
                f.ResetOriginalName();
            }
        }

        /// <summary>
        /// Only documents of Type 1 with a rules config are edited. For every rule, expression and
        /// key, the Property, the Value and, for between conditions, ValueBefore are scanned.
        /// </summary>
        public void ReplaceFacts(Dictionary<string, string> dic)
        {
            if (dic != null)
            {
                var changed = false;
                if (this.Type == 1 && this.rulesConfig != null)
                {
                    foreach (var r in this.rulesConfig.Rules)
                    {
                        foreach (var e in r.Expressions)
                        {
                            foreach (var k in dic)
                            {
                                // Keys are compared to screen tags without case and with a leading
                                // "#", so key "Temp" matches tag "#TEMP". The replacement also
                                // ignores case, and changed is set only when the text differs.
                                var sti = new ScreenTagEnumerator(e.Property);
                                // The enumerator still walks the text as it was before
                                // replacement. After the first rewrite the key is gone, so later
                                // matches leave the text unchanged and do not set changed again.
                                while (sti.MoveNext())
                                {
                                    if (sti.Current?.ScreenTag?.ToUpper() == "#" + k.Key.ToUpper())
                                    {
                                        // Every whole "#" tag of the key in the text is
                                        // rewritten, and longer names that contain it are kept.
                                        var replaced = ReplaceFactTag(e.Property, k.Key, k.Value);
                                        if (replaced != e.Property)
                                        {
                                            e.Property = replaced;
                                            changed = true;
                                        }
                                    }
                                }



                                sti = new ScreenTagEnumerator(e.Value);
                                while (sti.MoveNext())
                                {
                                    if (sti.Current?.ScreenTag?.ToUpper() == "#" + k.Key.ToUpper())
                                    {
                                        var replaced = ReplaceFactTag(e.Value, k.Key, k.Value);
                                        if (replaced != e.Value)
                                        {
                                            e.Value = replaced;
                                            changed = true;
                                        }
                                    }
                                }
                                // Only between conditions carry a second operand that can also
                                // hold tags.
                                if (e.ConditionExpression is IConditionBetween between)
                                {
                                    sti = new ScreenTagEnumerator(between.ValueBefore);
                                    while (sti.MoveNext())
                                    {
                                        if (sti.Current?.ScreenTag?.ToUpper() == "#" + k.Key.ToUpper())
                                        {
                                            var replaced = ReplaceFactTag(between.ValueBefore, k.Key, k.Value);
                                            if (replaced != between.ValueBefore)
                                            {
                                                between.ValueBefore = replaced;
                                                changed = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (changed)
                    {
                        // isReplace is true only for the duration of this Save call.
                        this.isReplace = true;
                        this.Save();
                        this.isReplace = false;
                    }
                }
            }
        }

        private static string ReplaceFactTag(string text, string key, string value)
        {
            // With key "Temp" and value "Heat", "#temp+#Temperature" becomes "#Heat+#Temperature",
            // because (?!\w) rejects a match followed by a word character. The evaluator's result
            // is inserted literally, so a "$" in the new name is not read as a substitution.
            return Regex.Replace(text, "#" + Regex.Escape(key) + @"(?!\w)", m => "#" + value, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Marks the document as having a file if needed, then saves through the base class only,
        /// so no build or status event takes place.
        /// </summary>
        public void SaveForced()
        {
            if(this.HasFile)
            {
                base.Save();
                return;
            }

            this.HasFile = true;
            base.Save();
        }

        /// <summary>
        /// A nonzero status builds RulesConfig and status 0 builds RuleSetsConfig, each with this
        /// document's name and folder. The result is false when the config needed for that status
        /// is null.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            if(this._status != 0)
            {
                if(this.RulesConfig != null)
                {
                    return this.RulesConfig.Build(isRuntime, this.Name, this.Folder);
                }

                return false;
            }

            if (this.RuleSetsConfig != null)
            {
                return this.RuleSetsConfig.Build(isRuntime, this.Name, this.Folder);
            }

            return false;
        }
	}
}
