/*
 * Validates a driver document in one of two modes, chosen by the detailedValition flag. The
 * detailed mode runs the base validation and scans the Enable expression, each property
 * expression, TriggerRead, TriggerWrite and Status for tag errors. It then compiles the Enable and
 * property expressions together. The other mode calls UpdateEnableLogic, and UpdatePropsLogic for
 * drivers of type Other, and compiles the stored logic objects under the driver's name and folder.
 * Each problem becomes a MessageData appended to the caller's errors list, and checking continues
 * past a failure until the result is returned.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Logic;

namespace DriverEditor
{
	/// <summary>
	/// Representa um driver.
	/// </summary>
	public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
	{
        /// <summary>
        ///  Valida o documento.
        /// </summary>
        /// <param name = "errors" > Mensagens de erros retornadas.</param>
        /// <param name = "detailedValition" > 
        /// Se true realiza validação detalhada do documento, sensacionalizando
        /// documenos filhos.
        /// </param>
        /// <returns>Retorna true em caso de sucesso ou false caso contrario.</returns>
        public override bool Validate(ref List<MessageData> errors,
           bool detailedValition)
        {
            // Starts true. Apart from the base result in detailed mode, it is only ever set to
            // false, so one failed check makes the whole result false even when later checks pass.
            bool retorno = true;

            if (detailedValition)
            {
                // Overwrites the initial true with the base class result. Later checks can only
                // turn it false, never back to true.
                retorno = base.Validate(ref errors, detailedValition);

                TagEnumerator tagEnum = null;
                LogicalFactory factory = new LogicalFactory();
                ILogicalCompiler compiler = factory.CreateCompiler(true);
                // GenerateDll is set false here, and this compiler gets no Name or Path, unlike
                // the one in the other branch.
                compiler.GenerateDll = false;

                #region Logic Enable
                // The Enable expression comes from the logicalFactory field rather than the local
                // factory created above. Only the compiler comes from the local factory.
                ILogicalExpr logicEnable = logicalFactory.CreateExpr();

                // Boolean.TryParse accepts any letter case, so Enable values such as "True" or
                // "TRUE" are passed to the compiler as "true". Any other value, such as a tag
                // expression, is passed unchanged.
                if (Boolean.TryParse(this.Enable, out bool tmpEnable))
                {
                    logicEnable.SourceCode = Enable.ToLower();
                }
                else
                {
                    logicEnable.SourceCode = this.Enable;
                }

                compiler.Units.Add(logicEnable);

                // Only non-empty values that are not a true or false literal are scanned for tag
                // references. The ToUpper comparison makes this check case-insensitive, like the
                // TryParse above.
                if (!String.IsNullOrEmpty(this.Enable)
                    && !this.Enable.ToUpper().Equals("TRUE")
                    && !this.Enable.ToUpper().Equals("FALSE"))
                {
                    tagEnum = new TagEnumerator(this.Enable, null);

                    while (tagEnum.MoveNext())
                    {
                        // Null entries from the enumerator are skipped. Each entry whose ErrorCode
                        // key is not NoError adds one message, so an expression with three bad
                        // tags yields three messages.
                        if (tagEnum.Current != null)
                        {
                            var tagError = tagEnum.Current.ErrorCode;
                            if (tagError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    String.Format(StringTable.GeneralValidation_Error,
                                    String.Format("{0} - {1}", tagError.Key, tagError.Value), this.Name,
                                    "Enable"), this.FullNameDocument
                                    , this.GetEditorReference("Enable")));

                                retorno = false;
                            }
                        }
                    }

                    // Disposed and cleared so the shared tagEnum variable can be reassigned by the
                    // following sections.
                    tagEnum.Dispose();
                    tagEnum = null;
                }
                #endregion

                #region Logic Props
                foreach (KeyValuePair<int, ILogicalExpr> prop in this._propsLogics)
                {
                    ILogicalExpr logicProp = logicalFactory.CreateExpr();
                    // A null value skips the property entirely, so it is neither compiled nor
                    // scanned. An empty string is still added to the compiler but is not scanned
                    // for tags.
                    string propValue = GetPropsDocumentValue(prop.Key);

                    if (propValue != null)
                    {
                        logicProp.SourceCode = propValue;
                        compiler.Units.Add(logicProp);

                        if (!String.IsNullOrEmpty(propValue)
                            && !propValue.ToUpper().Equals("TRUE")
                            && !propValue.ToUpper().Equals("FALSE"))
                        {
                            tagEnum = new TagEnumerator(propValue, null);

                            while (tagEnum.MoveNext())
                            {
                                if (tagEnum.Current != null)
                                {
                                    var tagError = tagEnum.Current.ErrorCode;
                                    if (tagError.Key != EnumTagStringErrors.NoError)
                                    {
                                        // Property errors are reported under the "EnableRead"
                                        // field name and editor reference, whatever the property
                                        // key.
                                        errors.Add(new MessageData(
                                            String.Format(StringTable.GeneralValidation_Error,
                                            String.Format("{0} - {1}", tagError.Key, tagError.Value), this.Name,
                                            "EnableRead"), this.FullNameDocument
                                            , this.GetEditorReference("EnableRead")));

                                        retorno = false;
                                    }
                                }
                            }

                            tagEnum.Dispose();
                            tagEnum = null;
                        }
                    }
                }
                #endregion

                #region TriggerRead

                if (!String.IsNullOrEmpty(this.TriggerRead))
                {
                    // All @ signs are stripped and a single one is prefixed, so "Tag1", "@Tag1"
                    // and "@@Tag1" all become "@Tag1" before GeneralTagEnumerator parses them.
                    // Unlike Enable, trigger values are not compared with the true or false
                    // literals.
                    tagEnum = new GeneralTagEnumerator("@" + this.TriggerRead.Replace("@", ""), null);

                    while (tagEnum.MoveNext())
                    {
                        if (tagEnum.Current != null)
                        {
                            var tagError = tagEnum.Current.ErrorCode;
                            if (tagError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    String.Format(StringTable.GeneralValidation_Error,
                                    String.Format("{0} - {1}", tagError.Key, tagError.Value), this.Name,
                                    "Trigger Read"), this.FullNameDocument
                                    , this.GetEditorReference("TriggerRead")));

                                retorno = false;
                            }
                        }
                    }

                    tagEnum.Dispose();
                    tagEnum = null;
                }
                #endregion

                #region TriggerWrite

                if (!String.IsNullOrEmpty(this.TriggerWrite))
                {
                    // Uses the same @ normalization as TriggerRead. Errors are reported under
                    // "Trigger Write".
                    tagEnum = new GeneralTagEnumerator("@" + this.TriggerWrite.Replace("@", ""), null);

                    while (tagEnum.MoveNext())
                    {
                        if (tagEnum.Current != null)
                        {
                            var tagError = tagEnum.Current.ErrorCode;
                            if (tagError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    String.Format(StringTable.GeneralValidation_Error,
                                    String.Format("{0} - {1}", tagError.Key, tagError.Value), this.Name,
                                    "Trigger Write"), this.FullNameDocument, this.GetEditorReference("TriggerWrite")));

                                retorno = false;
                            }
                        }
                    }

                    tagEnum.Dispose();
                    tagEnum = null;
                }
                #endregion

                #region Logic Status

                if (!String.IsNullOrEmpty(this.Status))
                {
                    // Status gets the same single @ prefix as the triggers. It is only checked for
                    // tags and is never added to the compiler.
                    tagEnum = new GeneralTagEnumerator("@" + this.Status.Replace("@", ""), null);

                    while (tagEnum.MoveNext())
                    {
                        if (tagEnum.Current != null)
                        {
                            var tagError = tagEnum.Current.ErrorCode;
                            if (tagError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    String.Format(StringTable.GeneralValidation_Error,
                                    String.Format("{0} - {1}", tagError.Key, tagError.Value), Name, "Status"), this.FullNameDocument
                                    , GetEditorReference("Status")));

                                retorno = false;
                            }
                        }
                    }

                    tagEnum.Dispose();
                    tagEnum = null;
                }
                #endregion

                #region Compiling
                // Compiles the Enable expression and every non-null property expression in one
                // pass. Each compiler error becomes its own message, and the error's line number
                // is passed as a string where the other messages pass an editor reference.
                if (!compiler.Compile(true))
                {
                    foreach (var error in compiler.Errors)
                    {
                        errors.Add(new MessageData(String.Format(StringTable.GeneralValidation_Error, error.Error, this.Name,
                            "Compiler"), this.FullNameDocument, error.Line.ToString()));
                    }

                    retorno = false;
                }

                factory.Dispose();
                factory = null;

                // The factory that created the compiler is disposed first. Clear then runs on the
                // compiler before its Dispose.
                compiler.Clear();
                compiler.Dispose();
                compiler = null;
                #endregion
            }
            else
            {
                #region Compiling DriverDll
                LogicalFactory factory = new LogicalFactory();
                ILogicalCompiler compiler = factory.CreateCompiler(true);
                compiler.GenerateDll = false;

                // UpdateEnableLogic runs before EnableLogic2 is added. This branch compiles the
                // stored expression objects instead of building new ones from the field values as
                // the detailed branch does.
                UpdateEnableLogic();

                // Property logics are compiled only for drivers of type Other; for any other type
                // only EnableLogic2 is compiled. UpdatePropsLogic is called for each key before
                // its stored expression is added.
                if (Type == DriverTypes.Other)
                {
                    foreach (KeyValuePair<int, ILogicalExpr> prop in this._propsLogics)
                    {
                        UpdatePropsLogic(prop.Key);
                        compiler.Units.Add(prop.Value);
                    }
                }

                compiler.Units.Add(this.EnableLogic2);
                // Unlike the detailed branch, this compiler is given the driver's Name and Folder,
                // while GenerateDll stays false.
                compiler.Name = this.Name;
				compiler.Path = this.Folder;

                // This mode runs no base validation and no tag scanning, so the result depends
                // only on this compilation.
                if (!compiler.Compile(true))
                {
                    foreach (var error in compiler.Errors)
                    {
                        errors.Add(new MessageData(String.Format(StringTable.GeneralValidation_Error, error.Error, this.Name,
                            "Compiler"), this.FullNameDocument, error.Line.ToString()));
                    }

                    retorno = false;
                }

                factory.Dispose();
                factory = null;

                compiler.Clear();
                compiler.Dispose();
                compiler = null;
                #endregion
            }

            // In detailed mode this is false if the base validation, any tag scan or the compile
            // failed. In the other mode only compile errors can make it false.
            return retorno;
        }
	}
}
