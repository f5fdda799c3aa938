/*
 * Rewrites one logic expression line into code text. Each tag reference becomes a
 * ViewerTagManager.GetTagProperty("name[...];propIndex", true) call followed by a value accessor.
 * Tags, index parameters and per-line update events are recorded in the base class collections
 * along the way. ParseLine drives the work: it walks the tags found by an enumerator, uses
 * GetTagCall to build the head of each call, and calls itself again for every non-fixed index. It
 * then restores quoted texts, lets the registered screen-tag resolver rewrite screen tag calls,
 * and finally passes the line through ParseLineEvent. RegisterScreenTagExprCall and
 * UnregisterScreenTagExprCall manage the resolver subscriptions by matching on the handler's
 * method.
 */
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Tag.ScreenTagItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Kernel.Logic
{
    /// <summary>
    /// The class in charge to compile and run the logic
    /// 
    /// Hereda de la clase base, e implementa la logica que usa el motor PHI
    /// </summary>
    [DataContract(Name = "GLogicalUnit", Namespace = "Kernel.Logic")]
    public class GLogicalUnit : LogicalUnit
    {
        /// <summary>
        /// Holds the name given to either constructor and is exposed through ParentObjectName; it
        /// is never read elsewhere in this class.
        /// </summary>
        private string mParentObjectName = "";
        public string ParentObjectName
        {
            get
            {
                return this.mParentObjectName;
            }
            set
            {
                this.mParentObjectName = value;
            }
        }

        /// <summary>
        /// When subscribed, this is the last step of ParseLine: it receives the fully rewritten
        /// line, and its return value becomes the line that is returned.
        /// </summary>
        public event ParseLineHandler ParseLineEvent;

        /// <summary>
        /// ParseLine invokes this with the whole rewritten line and uses the returned enumerators
        /// to find screen tag calls; with several subscribers, a multicast delegate yields only the
        /// last handler's array.
        /// </summary>
        public event LogicalUnit.ScreenTagExprCallHandler GScreenTagExprCallEvent;

        /// <summary>
        /// Used to register an event so programs could use other methods to resolve
        /// the screen tags
        /// </summary>
        /// <param name="handler"></param>
        public override void RegisterScreenTagExprCall(LogicalUnit.ScreenTagExprCallHandler handler)
        {
            // Removing any earlier subscription of the same method first means registering one
            // method twice still leaves a single subscription.
            if (this.GScreenTagExprCallEvent != null)
            {
                UnregisterScreenTagExprCall(handler);
            }
            this.GScreenTagExprCallEvent += handler;
        }

        public override void UnregisterScreenTagExprCall(LogicalUnit.ScreenTagExprCallHandler handler)
        {
            if (this.GScreenTagExprCallEvent != null)
            {
                // GetInvocationList returns a separate array, so removing handlers from the event
                // inside the loop does not disturb the iteration.
                Delegate[] invocationList = this.GScreenTagExprCallEvent.GetInvocationList();
                for (int num = 0; num < invocationList.Length; num++)
                {
                    Delegate deleg = invocationList[num];
                    // Only the method is compared, not the target, so a handler for the same
                    // method on another instance is removed as well.
                    if (deleg.Method == handler.Method)
                    {
                        this.GScreenTagExprCallEvent -= (LogicalUnit.ScreenTagExprCallHandler)deleg;
                    }
                }
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public GLogicalUnit(string parentObjectName)
        {
            this.mParentObjectName = parentObjectName;
        }

        /// <summary>
        /// isGuid defaults to true and, like serviceName, is handed straight to the base
        /// constructor.
        /// </summary>
        public GLogicalUnit(string parentObjectName, string serviceName, bool isGuid = true) : base(serviceName, isGuid)
        {
            this.mParentObjectName = parentObjectName;
        }

        /// <summary>
        /// Replaces the Kernel.Tag.ITagItem input expression to the memory tag access
        /// method that is in charge of reading the value from the Server.
        /// </summary>
        /// <param name="tagStr"></param>
        /// <param name="sb"></param>
        protected override void GetTagCall(ITagItem tagStr, StringBuilder sb)
        {
            string tag;
            string text;
            // An empty builder means this is the first segment of a tag chain, so the call is
            // opened; a non-empty builder means a member segment, which is appended as ".MainTag".
            // The quoted name is left open so ParseLine can add indexes and then ";propIndex"
            // before closing it.
            if (sb.Length == 0)
            {
                // In the viewer, the full Tag text is used with one leading '@' dropped, so
                // "@Tank1" is formatted as "Tank1"; otherwise only MainTag is formatted.
                if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                {
                    tag = tagStr.Tag;
                    if (tag.StartsWith('@'))
                    {
                        tag = tag.Substring(1);
                    }
                    sb.Append(string.Format("ViewerTagManager.GetTagProperty(\"{0}", ServiceCommonTypes.Tags.TagKey.FormatTagName(tag)));
                }
                else
                {
                    sb.Append(string.Format("ViewerTagManager.GetTagProperty(\"{0}", ServiceCommonTypes.Tags.TagKey.FormatTagName(tagStr.MainTag)));
                }
            }
            else
            {
                text = string.Format(".{0}", tagStr.MainTag);
                sb.Append(text);
            }
        }

        /// <summary>
        /// Parse the expression line, looking for tags and converting them to serverp
        /// calls or build in classes. This is a embeded recursive method. It can be called
        /// multiple times.
        /// </summary>
        /// <param name="expr">The expression string full version all the info for each line</param>
        /// <param name="line">The code line being converted</param>
        /// <param name="neasting">[Optional] The neasting level</param>
        /// <param name="isIndexTag">[Optional] is an index tag (true/false, default value false)</param>
        /// <returns>The parsed expresion string</returns>
        protected override string ParseLine(string expr, int line, int neasting = 0, bool isIndexTag = false)
        {
            TagEnumerator tagEnumerator;

            // Invalid characters are cleaned first; a line containing "PHI" in any letter case
            // then goes through ParseZentaDexLine before it is trimmed.
            expr = ParseInvalidsCharacter(expr);
            if (expr.ToUpper().Contains("PHI"))
            {
                expr = ParseZentaDexLine(expr);
            }
            expr = expr.Trim();

            // Both enumerator kinds are set to accept tags inside indexes, and those inner tags
            // are parsed below by calling ParseLine again.
            if (AddressesITag)
            {
                VectorTagEnumerator vectorTagEnumerator = new VectorTagEnumerator(expr, ScreenTagsDic);
                vectorTagEnumerator.AllowTagInIndex = true;
                tagEnumerator = vectorTagEnumerator;
            }
            else
            {
                VectorGeneralTagEnumerator vectorGeneralTagEnumerator = new VectorGeneralTagEnumerator(expr, ScreenTagsDic);
                vectorGeneralTagEnumerator.AllowTagInIndex = true;
                tagEnumerator = vectorGeneralTagEnumerator;
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.EnsureCapacity(expr.Length * 2);

            while (tagEnumerator.MoveNext())
            {
                int? propIndex = null;
                ITagItem tag = tagEnumerator.Current;
                string tagFull = tag.TagFull;

                // In the viewer, the property index comes from ViewerTagManager, with 0 used when
                // the tag is not found, and the tag's error code is not checked. Outside the
                // viewer, any tag error stops the compile.
                if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                {
                    ITagProperty tagProperty = ViewerTagManager.GetTagProperty(tagFull, -1, false);
                    if (tagProperty != null)
                    {
                        propIndex = (int)tagProperty.Index;
                    }
                    else
                    {
                        propIndex = 0;
                    }
                }
                else
                {
                    KeyValuePair<EnumTagStringErrors, string> errorCode = tag.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.InvalidIndex)
                    {
                        throw new ExprException(line + 1, tag.TagFull, string.Format(ConfigSuite.Internationalization.StringTable.TagException_InvalidIndex, errorCode.Value));
                    }
                    if (errorCode.Key == EnumTagStringErrors.InvalidMember)
                    {
                        throw new ExprException(line + 1, tag.TagFull, string.Format(ConfigSuite.Internationalization.StringTable.TagException_InvalidMember, tag.MainTag, errorCode.Value));
                    }
                    if (errorCode.Key == EnumTagStringErrors.InvalidProperty)
                    {
                        // The property name is the text after the first '.' of TagName; without a
                        // '.', IndexOf gives -1 and the whole name is used.
                        throw new ExprException(line + 1, tag.TagFull, string.Format(ConfigSuite.Internationalization.StringTable.TagException_InvalidProperty, errorCode.Value, tag.TagName.Substring(tag.TagName.IndexOf('.') + 1)));
                    }
                    if (!tag.IsValid)
                    {
                        throw new ExprException(line + 1, tag.TagFull, errorCode.Key.ToString() + " - " + errorCode.Value);
                    }
                }

                // This runs in both viewer and non-viewer mode, after the error checks.
                ValidateLineExpr(tag, expr, line);

                // This walks the Member chain: the first pass opens the call and each member adds
                // ".MainTag" with its own indexes. When the loop ends, tag is the last member, so
                // its PropIndex is used below.
                while (true)
                {
                    GetTagCall(tag, stringBuilder);

                    string[] indexes = tag.Indexes;
                    if (indexes.Length != 0)
                    {
                        stringBuilder.Append('[');
                    }
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        try
                        {
                            string index = indexes[i];
                            string indexCall = "";
                            // An index matched by the fixed-index pattern is copied as written.
                            // Any other index is parsed recursively with neasting + 1 and
                            // isIndexTag set. Only an arithmetic operator after the first
                            // character counts toward adding parentheses.
                            if (!LogicalUnit._fixedIndexRegEx.IsMatch(index))
                            {
                                bool hasOperators = index.IndexOfAny(Kernel.Helpers.Constants.OperatorsBasicArithmetic) > 0;
                                indexCall = ParseLine(index, line, neasting + 1, true);
                                if (hasOperators || (this is GLogicalUnitItem && indexCall.Contains("index")))
                                {
                                    indexCall = "(" + indexCall + ")";
                                }
                            }

                            if (string.IsNullOrEmpty(indexCall))
                            {
                                indexCall = index;
                            }
                            else if (index.Equals(indexCall))
                            {
                                if (!m_lParametersNames.Contains(indexCall))
                                {
                                    m_lParametersNames.Add(indexCall);
                                    m_lParametersTypes.Add("");
                                    m_lParametersLines.Add(line);
                                }
                                if (m_dLinesToUpdateEvents == null)
                                {
                                    m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();
                                }
                                if (!m_dLinesToUpdateEvents.ContainsKey(line))
                                {
                                    m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));
                                }
                                // KeyValuePair is a struct, but its Value is a reference to the
                                // stored List, so adding to it updates the dictionary entry
                                // without writing the pair back.
                                KeyValuePair<bool, List<string>> lineEvents = m_dLinesToUpdateEvents[line];
                                if (!lineEvents.Value.Contains(indexCall))
                                {
                                    lineEvents.Value.Add(indexCall);
                                }
                            }

                            // Indexes are spliced into the quoted tag name as string
                            // concatenation, so indexes a and b produce ["+a+", "+b+"] and the
                            // generated code builds the name from their runtime values.
                            if (i >= 1)
                            {
                                stringBuilder.Append(string.Format(", \"+{0}+\"", indexCall));
                            }
                            else
                            {
                                stringBuilder.Append(string.Concat("\"+", indexCall, "+\""));
                            }
                        }
                        catch (ExprException exception)
                        {
                            // The position is added to the line of an exception raised by a nested
                            // index parse; throw; then rethrows it with its original stack trace.
                            exception.Line = exception.Line + tag.Position + 1;
                            throw;
                        }
                    }
                    if (indexes.Length != 0)
                    {
                        stringBuilder.Append("]");
                    }

                    if (tag.Member == null)
                    {
                        break;
                    }
                    tag = tag.Member;
                }

                // propIndex is only set in viewer mode; otherwise the last chain segment's
                // PropIndex is used. Either way, this closes the quoted name and adds the true
                // argument.
                if (propIndex.HasValue)
                {
                    stringBuilder.Append(string.Concat(";", propIndex.Value.ToString(), "\", true)"));
                }
                else
                {
                    stringBuilder.Append(string.Concat(";", tag.PropIndex.ToString(), "\", true)"));
                }

                if (neasting == 0 | isIndexTag)
                {
                    // AddTag receives the call text before the value accessor is appended.
                    AddTag(stringBuilder.ToString());
                }

                // Inside a SWITCH( expression, a typed accessor matching the tag's type is chosen;
                // an unknown tag or an unlisted type falls back to ValueScript, as every
                // non-switch line does.
                if (expr.ToUpper().Contains("SWITCH("))
                {
                    ITag iTag = TagManager.GetITag(tag.MainTag);
                    if (iTag == null)
                    {
                        stringBuilder.Append(".ValueScript");
                    }
                    else
                    {
                        switch (iTag.Type)
                        {
                            case EnumTagType.Integer:
                                stringBuilder.Append(".ValueInt");
                                break;
                            case EnumTagType.String:
                                stringBuilder.Append(".ValueString");
                                break;
                            case EnumTagType.Float:
                                stringBuilder.Append(".ValueReal");
                                break;
                            case EnumTagType.Boolean:
                                stringBuilder.Append(".ValueBool");
                                break;
                            case EnumTagType.DateTime:
                                stringBuilder.Append(".ValueDateTime");
                                break;
                            default:
                                stringBuilder.Append(".ValueScript");
                                break;
                        }
                    }
                }
                else
                {
                    stringBuilder.Append(".ValueScript");
                }

                string tagCall = stringBuilder.ToString();
                // Only the first occurrence of the tag's original text is replaced. The builder is
                // then cleared so the next tag starts with an empty builder, which GetTagCall
                // reads as the start of a new call.
                int position = expr.IndexOf(tagFull);
                expr = expr.Remove(position, tagFull.Length);
                expr = expr.Insert(position, tagCall);
                stringBuilder.Remove(0, stringBuilder.Length);
            }

            List<TextToEscape> textsToEscape = new List<TextToEscape>();
            if (expr.Contains("\""))
            {
                // CleanQuotes replaces quoted texts with two-character placeholders and records
                // them in textsToEscape so tag text inside quotes is not touched by the following
                // steps.
                expr = LogicalHelper.CleanQuotes(expr, ref textsToEscape);
            }

            List<TextToEscape> escapedTexts = new List<TextToEscape>();
            int currentLine = 0;
            int shift = 0;
            // Texts without '#' are put back right away. Each one replaces a two-character
            // placeholder, so later positions on the same line move by length − 2: a 7-character
            // text shifts the next entries on that line by 5. The shift restarts at 0 on a new
            // lineIndex.
            for (int i = 0; i < textsToEscape.Count; i++)
            {
                TextToEscape textToEscape = textsToEscape[i];
                if (textToEscape.lineIndex != currentLine)
                {
                    shift = 0;
                    currentLine = textToEscape.lineIndex;
                }
                textToEscape.charPositionInLine += shift;
                // The adjusted position is written back into the list so later steps read the
                // shifted position.
                textsToEscape[i] = textToEscape;
                if (!textToEscape.text.Contains('#'))
                {
                    shift += textToEscape.text.Length - 2;
                    expr = expr.Remove(textToEscape.charPositionInLine, 2).Insert(textToEscape.charPositionInLine, textToEscape.text);
                    escapedTexts.Add(textToEscape);
                }
            }
            // Only the texts containing '#' stay escaped; they pass through the screen-tag step as
            // placeholders and are restored by NormalizeQuotes.
            foreach (TextToEscape escapedText in escapedTexts)
            {
                textsToEscape.Remove(escapedText);
            }

            ScreenTagEnumerator[] screenTags;
            // The resolver is only called for a non-empty line; otherwise a single
            // ScreenTagEnumerator over the line with an empty second argument and false is used.
            if (!string.IsNullOrEmpty(expr) && this.GScreenTagExprCallEvent != null)
            {
                screenTags = this.GScreenTagExprCallEvent(expr);
            }
            else
            {
                screenTags = new ScreenTagEnumerator[] { new ScreenTagEnumerator(expr, "", false) };
            }

            if (textsToEscape.Count > 0)
            {
                expr = LogicalHelper.NormalizeQuotes(expr, textsToEscape);
            }

            for (int i = 0; i < screenTags.Length; i++)
            {
                ScreenTagEnumerator screenTagEnumerator = screenTags[i];
                while (screenTagEnumerator.MoveNext())
                {
                    AddScreenTag(screenTagEnumerator.Current.ReplaceCall, screenTagEnumerator.Current.SubscribeCall);
                    // String.Replace rewrites every occurrence of the original call, not just the
                    // first, after the call has been registered through AddScreenTag.
                    expr = expr.Replace(screenTagEnumerator.Current.OriginalCall, screenTagEnumerator.Current.ReplaceCall);

                    foreach (object param in screenTagEnumerator.Current.ListParams)
                    {
                        if (!(param is ScreenTagIndex))
                        {
                            continue;
                        }
                        string[] indexes = ((ScreenTagIndex)param).Indexes;
                        for (int j = 0; j < indexes.Length; j++)
                        {
                            string index = indexes[j];
                            // Fixed indexes and indexes starting with '@' or '#' are skipped;
                            // every other one is registered, trimmed, as a parameter and as an
                            // update event of this line, in the same way as tag indexes above.
                            if (LogicalUnit._fixedIndexRegEx.IsMatch(index) || index.StartsWith("@") || index.StartsWith("#"))
                            {
                                continue;
                            }
                            if (!m_lParametersNames.Contains(index.Trim()))
                            {
                                // The name is trimmed both in the check above and when it is
                                // stored, so a padded name is checked against the list in its
                                // trimmed form.
                                m_lParametersNames.Add(index.Trim());
                                m_lParametersTypes.Add("");
                                m_lParametersLines.Add(line);
                            }
                            if (m_dLinesToUpdateEvents == null)
                            {
                                m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();
                            }
                            if (!m_dLinesToUpdateEvents.ContainsKey(line))
                            {
                                m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));
                            }
                            KeyValuePair<bool, List<string>> lineEvents = m_dLinesToUpdateEvents[line];
                            if (!lineEvents.Value.Contains(index.Trim()))
                            {
                                lineEvents.Value.Add(index.Trim());
                            }
                        }
                    }
                }
            }

            if (this.ParseLineEvent != null)
            {
                expr = this.ParseLineEvent(expr);
            }

            // The screen tag enumerators are disposed and their slots cleared before the tag
            // enumerator is disposed and the line is returned.
            for (int i = 0; i < screenTags.Length; i++)
            {
                screenTags[i].Dispose();
                screenTags[i] = null;
            }

            tagEnumerator.Dispose();
            return expr;
        }
    }
}
