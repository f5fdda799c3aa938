/*
 * Checks a driver document's enable expression, per-property logic and trigger, write-trigger and
 * status tag fields, appending localized error messages to the caller's list and returning a
 * pass/fail result. In detailed mode each expression is added to an in-memory compile. Each
 * expression that is not a literal, and each tag field, is also scanned by a tag enumerator, whose
 * non-Ok error codes become messages. In quick mode the document's stored logic units are
 * refreshed and compiled under the document's name and folder. Both modes append to the existing
 * list rather than replacing it, and any single failure leaves the result false.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        /// <summary>
        /// Validate the document resources and collecting errors.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // The result only moves from true to false: each failing check below clears it and
            // none sets it back.
            var valid = true;
            TagEnumerator enumerator = null;

            if (detailedValition)
            {
                // Detailed mode starts from the base document's verdict, so base failures carry
                // through even if every check here passes; quick mode never calls the base check.
                valid = base.Validate(ref errors, detailedValition);
                var logicalFactory = new LogicalFactory();
                var compiler = logicalFactory.CreateCompiler(true);
                // The compiler only checks the source here; no assembly is produced.
                compiler.GenerateDll = false;

                #region Enable
                var enableExpr = compilerFactory.CreateExpr();
                // A boolean literal is lowercased before compiling, so "True" or "TRUE" reaches
                // the compiler as "true"; any other text is compiled as written.
                if (bool.TryParse(Enable, out var result))
                {
                    ((ILogicalUnit) enableExpr).SourceCode = Enable.ToLower();
                }
                else
                {
                    ((ILogicalUnit) enableExpr).SourceCode = Enable;
                }
                compiler.Units.Add((ILogicalUnit) enableExpr);

                // Empty values and literal true/false hold no tags, so only other expressions are
                // scanned for tag errors.
                if (!string.IsNullOrEmpty(enable) && !enable.ToUpper().Equals("TRUE") && !enable.ToUpper().Equals("FALSE"))
                {
                    enumerator = new TagEnumerator(Enable, null);
                    while (enumerator.MoveNext())
                    {
                        // Each tag whose error code is not Ok yields its own message, so an
                        // expression with two bad tags reports two errors.
                        if (enumerator.Current != null && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.Ok)
                        {
                            errors.Add(new MessageData(
                                string.Format(StringTable.GeneralValidation_Error, $"{enumerator.Current.ErrorCode.Key} - {enumerator.Current.ErrorCode.Value}", Name,
                                    "Enable"), FullNameDocument, GetEditorReference("Enable")));
                            valid = false;
                        }
                    }
                    // Each enumerator is disposed and the variable cleared before a later block
                    // assigns a new one.
                    enumerator.Dispose();
                    enumerator = null;
                }

                foreach (var propsLogic in propsDocumentLogics)
                {
                    var propsExpr = compilerFactory.CreateExpr();
                    var value = GetPropsDocumentValue(propsLogic.Key);
                    // A null property value is skipped entirely, neither compiled nor scanned,
                    // while an empty value is still added to the compiler but not scanned.
                    if (value == null)
                    {
                        continue;
                    }
                    ((ILogicalUnit) propsExpr).SourceCode = value;
                    compiler.Units.Add((ILogicalUnit) propsExpr);
                    if (string.IsNullOrEmpty(value) || value.ToUpper().Equals("TRUE") || value.ToUpper().Equals("FALSE"))
                    {
                        continue;
                    }
                    enumerator = new TagEnumerator(value, null);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.Ok)
                        {
                            // Tag errors from every property expression are reported under the
                            // EnableRead field and editor reference, whichever property produced
                            // them.
                            errors.Add(new MessageData(
                                string.Format(StringTable.GeneralValidation_Error, $"{enumerator.Current.ErrorCode.Key} - {enumerator.Current.ErrorCode.Value}", Name,
                                    "EnableRead"), FullNameDocument, GetEditorReference("EnableRead")));
                            valid = false;
                        }
                    }
                    enumerator.Dispose();
                    enumerator = null;
                }
                #endregion

                #region TriggerRead
                if (!string.IsNullOrEmpty(TriggerRead))
                {
                    // All '@' characters are removed and one is prefixed, e.g. "Tag1", "@Tag1" and
                    // "@@Tag1" each become "@Tag1", so the enumerator sees exactly one leading
                    // '@'.
                    enumerator = new GeneralTagEnumerator("@" + TriggerRead.Replace("@", ""), null);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.Ok)
                        {
                            errors.Add(new MessageData(
                                string.Format(StringTable.GeneralValidation_Error, $"{enumerator.Current.ErrorCode.Key} - {enumerator.Current.ErrorCode.Value}", Name,
                                    "Trigger Read"), FullNameDocument, GetEditorReference("TriggerRead")));
                            valid = false;
                        }
                    }
                    enumerator.Dispose();
                    enumerator = null;
                }
                #endregion

                #region TriggerWrite
                // Same normalization and scan as the read trigger, reported under TriggerWrite.
                if (!string.IsNullOrEmpty(TriggerWrite))
                {
                    enumerator = new GeneralTagEnumerator("@" + TriggerWrite.Replace("@", ""), null);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.Ok)
                        {
                            errors.Add(new MessageData(
                                string.Format(StringTable.GeneralValidation_Error, $"{enumerator.Current.ErrorCode.Key} - {enumerator.Current.ErrorCode.Value}", Name,
                                    "Trigger Write"), FullNameDocument, GetEditorReference("TriggerWrite")));
                            valid = false;
                        }
                    }
                    enumerator.Dispose();
                    enumerator = null;
                }
                #endregion

                #region Status
                // Same normalization and scan again, reported under Status.
                if (!string.IsNullOrEmpty(Status))
                {
                    enumerator = new GeneralTagEnumerator("@" + Status.Replace("@", ""), null);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.Ok)
                        {
                            errors.Add(new MessageData(
                                string.Format(StringTable.GeneralValidation_Error, $"{enumerator.Current.ErrorCode.Key} - {enumerator.Current.ErrorCode.Value}", Name,
                                    "Status"), FullNameDocument, GetEditorReference("Status")));
                            valid = false;
                        }
                    }
                    enumerator.Dispose();
                    enumerator = null;
                }
                #endregion

                // Compilation runs after every scan, so compiler errors follow any tag errors in
                // the list; each uses the compiler's line number as its reference instead of an
                // editor field name.
                if (!compiler.Compile(true))
                {
                    foreach (var error in compiler.Errors)
                    {
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, error.Error, Name, "Compiler"),
                            FullNameDocument,
                            error.Line.ToString()));
                    }

                    valid = false;
                }
                // The factory and compiler are released once their errors have been copied into
                // the list.
                logicalFactory.Dispose();
                logicalFactory = null;
                compiler.Clear();
                ((IDisposable) compiler).Dispose();
                compiler = null;
            }
            else
            {
                var logicalFactory = new LogicalFactory();
                var compiler = logicalFactory.CreateCompiler(true);
                compiler.GenerateDll = false;
                // Quick mode compiles the document's stored logic objects rather than fresh
                // expressions, so the enable logic is refreshed from current values first.
                UpdateEnableLogic();
                // Property logic is only compiled for Json drivers; other types compile the enable
                // logic alone.
                if (Type == DriverTypes.Json)
                {
                    foreach (var propsLogic in propsDocumentLogics)
                    {
                        // Each stored property logic is refreshed before its unit is handed to the
                        // compiler.
                        SetPropsDocumentLogic(propsLogic.Key);
                        compiler.Units.Add((ILogicalUnit) propsLogic.Value);
                    }
                }
                compiler.Units.Add((ILogicalUnit) enableLogic);
                // Unlike detailed mode, the compiler here is given the document's name and folder.
                compiler.Name = Name;
                compiler.Path = Folder;
                if (!compiler.Compile(true))
                {
                    foreach (var error in compiler.Errors)
                    {
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, error.Error, Name, "Compiler"),
                            FullNameDocument,
                            error.Line.ToString()));
                    }

                    valid = false;
                }
                // Cleanup matches the detailed branch, after compiler errors have been copied out.
                logicalFactory.Dispose();
                logicalFactory = null;
                compiler.Clear();
                ((IDisposable) compiler).Dispose();
                compiler = null;
            }

            return valid;
        }
    }
}
