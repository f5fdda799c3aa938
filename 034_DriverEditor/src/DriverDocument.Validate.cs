/*
 * Checks a driver document by compiling its logic expressions and scanning its tag strings. Each
 * problem adds one MessageData to the caller's list and sets the result to false. Detailed
 * validation runs the base checks first. It then builds new expressions from Enable and from each
 * property value, scans those values and the trigger and status fields for tag error codes, and
 * compiles everything in one pass. The quick path refreshes the document's stored enable and
 * property logic objects and compiles those instead. Both paths create their own factory and
 * compiler and dispose them before returning.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System.Collections.Generic;


namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// The errors list is only appended to and is never replaced. detailedValition chooses
        /// which of the two paths runs.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool result = true;

            if (detailedValition)
            {
                // The base outcome seeds the result. Later checks can only set it to false, so a
                // base failure still stands even when every check below passes.
                result = base.Validate(ref errors, detailedValition);

                //Verificar Erros de Sintaxe
                TagEnumerator tagEnumerator = null;
                // This local factory only supplies the compiler. The expressions come from the
                // logicalFactory field.
                LogicalFactory factory = new LogicalFactory();
                ILogicalCompiler compiler = factory.CreateCompiler(true);
                compiler.GenerateDll = false;

                #region Enable

                ILogicalExpr logicalExpr = logicalFactory.CreateExpr();
                // bool.TryParse ignores case, so "TRUE" or "False" is lowered to "true" or "false"
                // before compiling. Any other text is added unchanged.
                if (bool.TryParse(Enable, out _))
                {
                    logicalExpr.SourceCode = Enable.ToLower();
                }
                else
                {
                    logicalExpr.SourceCode = Enable;
                }
                compiler.Units.Add(logicalExpr);

                // The Enable text is scanned for tags only when EnableSetting is non-empty and is
                // not a boolean literal in any case. For example, "false" skips the scan and "Tag1
                // > 2" runs it.
                if (!string.IsNullOrEmpty(EnableSetting) && !EnableSetting.ToUpper().Equals("TRUE") && !EnableSetting.ToUpper().Equals("FALSE"))
                {
                    tagEnumerator = new TagEnumerator(Enable, null);
                    while (tagEnumerator.MoveNext())
                    {
                        // Every token carrying an error code other than NoError adds its own
                        // message, so three bad tags give three entries. Null tokens are skipped.
                        if (tagEnumerator.Current != null && tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, $"{tagEnumerator.Current.ErrorCode.Key} - {tagEnumerator.Current.ErrorCode.Value}", Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
                            result = false;
                        }
                    }
                    // The enumerator is released here because the same variable is reused by each
                    // section below.
                    tagEnumerator.Dispose();
                    tagEnumerator = null;
                }

                #endregion Enable

                #region Map

                // Only the keys are used here. Each key's current text is read through
                // GetPropsDocumentValue into a new expression, and the stored expression objects
                // are left untouched.
                foreach (KeyValuePair<int, ILogicalExpr> map in propsDocumentLogics)
                {
                    ILogicalExpr @as = logicalFactory.CreateExpr();
                    string by = GetPropsDocumentValue(map.Key);
                    // A null value adds no compile unit. An empty string is still added as a unit
                    // but is not scanned for tags.
                    if (by != null)
                    {
                        @as.SourceCode = by;
                        compiler.Units.Add(@as);
                    }
                    if (!string.IsNullOrEmpty(by) && !by.ToUpper().Equals("TRUE") && !by.ToUpper().Equals("FALSE"))
                    {
                        tagEnumerator = new TagEnumerator(by, null);
                        while (tagEnumerator.MoveNext())
                        {
                            if (tagEnumerator.Current != null && tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                            {
                                // Tag errors from every property are reported against the
                                // EnableRead field and editor reference, whatever the key.
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, $"{tagEnumerator.Current.ErrorCode.Key} - {tagEnumerator.Current.ErrorCode.Value}", Name, "EnableRead"), FullNameDocument, GetEditorReference("EnableRead")));
                                result = false;
                            }
                        }
                        tagEnumerator.Dispose();
                        tagEnumerator = null;
                    }
                }

                #endregion Map

                #region TriggerRead

                if (!string.IsNullOrEmpty(TriggerRead))
                {
                    // All '@' characters are stripped and a single one is put in front, so "Tag.A"
                    // and "@@Tag.A" both become "@Tag.A" before enumeration.
                    tagEnumerator = new GeneralTagEnumerator($"@{TriggerRead.Replace("@", "")}", null);
                    while (tagEnumerator.MoveNext())
                    {
                        if (tagEnumerator.Current != null && tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, $"{tagEnumerator.Current.ErrorCode.Key} - {tagEnumerator.Current.ErrorCode.Value}", Name, "Trigger Read"), FullNameDocument, GetEditorReference("TriggerRead")));
                            result = false;
                        }
                    }
                    tagEnumerator.Dispose();
                    tagEnumerator = null;
                }

                #endregion TriggerRead

                #region TriggerWrite

                if (!string.IsNullOrEmpty(TriggerWrite))
                {
                    tagEnumerator = new GeneralTagEnumerator($"@{TriggerWrite.Replace("@", "")}", null);
                    while (tagEnumerator.MoveNext())
                    {
                        if (tagEnumerator.Current != null && tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, $"{tagEnumerator.Current.ErrorCode.Key} - {tagEnumerator.Current.ErrorCode.Value}", Name, "Trigger Write"), FullNameDocument, GetEditorReference("TriggerWrite")));
                            result = false;
                        }
                    }
                    tagEnumerator.Dispose();
                    tagEnumerator = null;
                }

                #endregion TriggerWrite

                #region GetStatus

                if (!string.IsNullOrEmpty(Status))
                {
                    tagEnumerator = new GeneralTagEnumerator($"@{Status.Replace("@", "")}", null);
                    while (tagEnumerator.MoveNext())
                    {
                        if (tagEnumerator.Current != null && tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, $"{tagEnumerator.Current.ErrorCode.Key} - {tagEnumerator.Current.ErrorCode.Value}", Name, "Status"), FullNameDocument, GetEditorReference("Status")));
                            result = false;
                        }
                    }
                    tagEnumerator.Dispose();
                    tagEnumerator = null;
                }

                #endregion GetStatus

                // Compilation runs once, after all units are gathered. Each compiler error becomes
                // a message whose reference is the error's line number as text.
                if (!compiler.Compile(true))
                {
                    foreach (var err in compiler.Errors)
                    {
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, err.Error, Name, "Compiler"), FullNameDocument, err.Line.ToString()));
                    }
                    result = false;
                }

                // The compiler is cleared and disposed separately from its factory.
                factory.Dispose();
                factory = null;
                compiler.Clear();
                compiler.Dispose();
                compiler = null;
            }
            else
            {
                LogicalFactory factory = new LogicalFactory();
                ILogicalCompiler compiler = factory.CreateCompiler(true);
                compiler.GenerateDll = false;

                // The quick path reuses the document's own enableLogic object and refreshes it
                // from current state before compiling it.
                UpdateEnableLogic();

                // Property logic is compiled only for DriverTypes.Other. For any other type, only
                // the enable logic is compiled.
                if (Type == DriverTypes.Other) //Check if the Driver is the Logic.
                {
                    foreach (KeyValuePair<int, ILogicalExpr> map in propsDocumentLogics)
                    {
                        // Each stored expression is refreshed from its property before it is
                        // handed to the compiler.
                        UpdatePropsLogic(map.Key);
                        compiler.Units.Add(map.Value);
                    }
                }

                compiler.Units.Add(enableLogic);
                // The compiler's Name and Path are set from the document only on this path. The
                // detailed path leaves them unset.
                compiler.Name = Name;
                compiler.Path = Folder;

                if (!compiler.Compile(true))
                {
                    foreach (var err in compiler.Errors)
                    {
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, err.Error, Name, "Compiler"), FullNameDocument, err.Line.ToString()));
                    }
                    result = false;
                }

                factory.Dispose();
                factory = null;
                compiler.Clear();
                compiler.Dispose();
                compiler = null;
            }

            // The result is true only if every check run on the chosen path passed, including the
            // base checks on the detailed path.
            return result;
        }
    }
}
