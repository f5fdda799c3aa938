/*
 * Rewrites one line of a logic expression by replacing every tag reference with the text of a
 * ViewerTagManager.GetTagProperty call, then hands the result to the screen-tag-call handler and
 * the parse-line handler. ParseLine drives the work. It picks a tag enumerator and builds each
 * replacement through GetTagCall, recursing into index expressions that are not fixed. It records
 * index names as parameters in the inherited parameter lists and in the per-line update map. It
 * then restores quoted text, applies screen-tag rewrites, and disposes its enumerators. Both
 * events are stored in backing delegates updated with lock-free add/remove loops.
 */
#pragma warning disable CS8618, CS8625, CS8629, CS0169, CS8073, CS0649, CS8632
namespace Kernel.Logic
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.RuntimeConfiguration;
    using Kernel.Exceptions;
    using Kernel.Helpers;
    using Kernel.Tag;
    using Newtonsoft.Json;
    using ProtoBuf.Meta;
    using ServiceCommonTypes.Tags;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Xml.Serialization;

    [DataContract(Name = nameof(GLogicalUnit), Namespace = "Kernel.Logic")]
    public class GLogicalUnit : LogicalUnit
    {
        /// <summary>
        /// Starts as an empty string, so ParentObjectName is non-null until a constructor
        /// overwrites it with its argument.
        /// </summary>
        private string ParentObjectName_Field = "";
        /// <summary> Gets or sets the parent name </summary>
        public string ParentObjectName
        {
            get
            {
                return ParentObjectName_Field;
            }
            set
            {
                ParentObjectName_Field = value;
            }
        }

        /// <summary>
        /// ParseLine invokes this last and takes its return value as the final expression; with
        /// several handlers combined, only the last handler's return value is kept.
        /// </summary>
        private ParseLineHandler EventParseLineHandler;
        /// <summary>Occurs when [event parse line].</summary>
        public event ParseLineHandler ParseLineEvent
        {
            // Reads the current delegate, builds the combined one and publishes it with
            // CompareExchange only if no other thread changed the field in between; otherwise it
            // retries with a fresh snapshot, so concurrent subscriptions are not lost without
            // using a lock.
            add
            {
                ParseLineHandler snapshot;
                ParseLineHandler comparand;
                do
                {
                    snapshot = EventParseLineHandler;
                    comparand = (ParseLineHandler)System.Delegate.Combine(snapshot, value);
                } while ((object)System.Threading.Interlocked.CompareExchange(ref EventParseLineHandler, comparand, snapshot) != (object)snapshot);
            }
            // Same retry loop as add; Delegate.Remove drops the last occurrence of value and
            // leaves the list unchanged when value is not in it.
            remove
            {
                ParseLineHandler snapshot;
                ParseLineHandler comparand;
                do
                {
                    snapshot = EventParseLineHandler;
                    comparand = (ParseLineHandler)System.Delegate.Remove(snapshot, value);
                } while ((object)System.Threading.Interlocked.CompareExchange(ref EventParseLineHandler, comparand, snapshot) != (object)snapshot);
            }
        }

        /// <summary>
        /// ParseLine calls this delegate to get the ScreenTagEnumerator set for an expression; the
        /// event is declared new, so code holding a LogicalUnit-typed reference reaches the base
        /// member rather than this field.
        /// </summary>
        private ScreenTagExprCallHandler GScreenTagExprCallHandler;
        /// <summary>Occurs when a screen tag expression is called.</summary>
        public new event ScreenTagExprCallHandler GScreenTagExprCallEvent
        {
            add
            {
                ScreenTagExprCallHandler snapshot;
                ScreenTagExprCallHandler comparand;
                do
                {
                    snapshot = GScreenTagExprCallHandler;
                    comparand = (ScreenTagExprCallHandler)System.Delegate.Combine(snapshot, value);
                } while ((object)System.Threading.Interlocked.CompareExchange(ref GScreenTagExprCallHandler, comparand, snapshot) != (object)snapshot);
            }
            remove
            {
                ScreenTagExprCallHandler snapshot;
                ScreenTagExprCallHandler comparand;
                do
                {
                    snapshot = GScreenTagExprCallHandler;
                    comparand = (ScreenTagExprCallHandler)System.Delegate.Remove(snapshot, value);
                } while ((object)System.Threading.Interlocked.CompareExchange(ref GScreenTagExprCallHandler, comparand, snapshot) != (object)snapshot);
            }
        }

        /// <summary>
        /// Keeps at most one subscription per target method: when anything is subscribed, every
        /// delegate whose Method equals handler.Method is removed first, then handler is added, so
        /// registering the same method twice leaves a single entry.
        /// </summary>
        public override void RegisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            if (GScreenTagExprCallHandler != null)
            {
                this.UnregisterScreenTagExprCall(handler);
                GScreenTagExprCallEvent += handler;
            }
            else
                GScreenTagExprCallEvent += handler;
        }
        /// <summary>
        /// Compares MethodInfo rather than whole delegates, so an entry bound to a different target
        /// object with the same method is removed too; handler must be non-null whenever a handler
        /// is subscribed, because handler.Method is read.
        /// </summary>
        public override void UnregisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            if (GScreenTagExprCallHandler == null) return;
            var invList = GScreenTagExprCallHandler.GetInvocationList();
            for (int i = 0; i < invList.Length; i++)
            {
                if (invList[i].Method == handler.Method)
                {
                    GScreenTagExprCallEvent -= (ScreenTagExprCallHandler)invList[i];
                }
            }
        }

        public GLogicalUnit(string parentObjectName) : base()
        {
            ParentObjectName = parentObjectName;
        }
        /// <summary>
        /// Forwards serviceName and isGuid (default true) to the base constructor and keeps the
        /// parent name locally.
        /// </summary>
        public GLogicalUnit(string parentObjectName, string serviceName, bool isGuid = true) : base(serviceName, isGuid)
        {
            ParentObjectName = parentObjectName;
        }
        #region Kernel.Logic.LogicalUnit Region

        protected override void GetTagCall(ITagItem tagStr, StringBuilder sb)
        {
            if (sb.Length != 0)
                sb.Append(string.Format(".{0}", tagStr.MainTag));
            else if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
            {
                string TagName = tagStr.Tag;
                if (TagName.StartsWith('@'))
                    TagName = TagName.Substring(1);
                sb.Append(string.Format("ViewerTagManager.GetTagProperty(\"{0}", ServiceCommonTypes.Tags.TagKey.FormatTagName(TagName)));
            }
            else
                sb.Append(string.Format("ViewerTagManager.GetTagProperty(\"{0}", ServiceCommonTypes.Tags.TagKey.FormatTagName(tagStr.MainTag)));
        }

        /// <summary>
        /// neasting is the recursion depth (0 for a top-level line) and isIndexTag marks a call
        /// made for an index expression; the rewritten expression is returned.
        /// </summary>
        protected override string ParseLine(string expr, int line, int neasting = 0, bool isIndexTag = false)
        {
            expr = ParseInvalidsCharacter(expr);

            if (expr.ToUpper().Contains("PHI"))
                expr = ParseZentaDexLine(expr);

            expr = expr.Trim();

            TagEnumerator enumerat;
            // Both enumerators get AllowTagInIndex so tags written inside index brackets are also
            // yielded.
            if (!AddressesITag)
            {
                enumerat = new VectorGeneralTagEnumerator(expr, ScreenTagsDic);
                ((VectorGeneralTagEnumerator)enumerat).AllowTagInIndex = true;
            }
            else
            {
                enumerat = new VectorTagEnumerator(expr, ScreenTagsDic);
                ((VectorTagEnumerator)enumerat).AllowTagInIndex = true;
            }

            StringBuilder sb = new StringBuilder();
            sb.EnsureCapacity(expr.Length * 2);

            while (enumerat.MoveNext())
            {
                // In viewer mode the property index comes from ViewerTagManager (0 when the tag is
                // unknown); otherwise it stays null and tag.PropIndex is used when the call is
                // closed.
                int? propIndex = null;
                ITagItem tag = enumerat.Current;
                string Tag = tag.TagFull;

                if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                {
                    ITagProperty tagDes = ViewerTagManager.GetTagProperty(Tag, -1, false);
                    if (tagDes != null)
                        propIndex = (int)tagDes.Index;
                    else
                        propIndex = 0;
                }
                else
                {
                    // Outside viewer mode any tag error aborts parsing with an ExprException whose
                    // line is reported 1-based; the property message shows the text after the
                    // first '.' of TagName, or the whole name when there is no dot.
                    KeyValuePair<EnumTagStringErrors, string> error = tag.ErrorCode;
                    if (error.Key == EnumTagStringErrors.InvalidIndex)
                        throw new ExprException(line + 1, tag.TagFull, string.Format(StringTable.TagException_InvalidIndex, error.Value));
                    else if (error.Key == EnumTagStringErrors.InvalidMember)
                        throw new ExprException(line + 1, tag.TagFull, string.Format(StringTable.TagException_InvalidMember, tag.MainTag, error.Value));
                    else if (error.Key == EnumTagStringErrors.InvalidProperty)
                        throw new ExprException(line + 1, tag.TagFull, string.Format(StringTable.TagException_InvalidProperty, error.Value, tag.TagName.Substring(tag.TagName.IndexOf('.') + 1)));
                    else if (!tag.IsValid)
                        throw new ExprException(line + 1, tag.TagFull, error.Key.ToString() + " - " + error.Value);
                }

                ValidateLineExpr(tag, expr, line);

                // Walks the tag and then its Member chain, appending each segment's name and its
                // bracketed indexes to the same builder.
                while (true)
                {
                    GetTagCall(tag, sb);

                    string[] Indexes = tag.Indexes;

                    if (Indexes.Length != 0)
                    {
                        sb.Append('[');

                        for (int i = 0; i < Indexes.Length; i++)
                        {
                            string id = "";

                            try
                            {
                                string Indx = Indexes[i];

                                // Indexes matching the fixed-index pattern are not parsed: id
                                // stays empty and falls back to the raw text at the IsNullOrEmpty
                                // check below.
                                if (!LogicalUnit._fixedIndexRegEx.IsMatch(Indx))
                                {
                                    // An operator counts only after position 0, so a leading sign
                                    // does not force parentheses; such arithmetic indexes are
                                    // wrapped so they splice in as one term.
                                    bool callScreenEvnt = Indx.IndexOfAny(Constants.OperatorsBasicArithmetic) > 0;
                                    id = ParseLine(Indx, line, neasting + 1, true);

                                    if (callScreenEvnt || (this is GLogicalUnitItem && id.Contains("index")))
                                        id = "(" + id + ")";
                                }

                                // A recursive parse that returns the text unchanged found no tag
                                // in it, so the index is treated as a parameter name. It is
                                // registered once in the three parallel parameter lists, which
                                // stay the same length, and in the lazily created per-line update
                                // map.
                                if (!string.IsNullOrEmpty(id) && Indx.Equals(id))
                                {
                                    if (!m_lParametersNames.Contains(id))
                                    {
                                        m_lParametersNames.Add(id);
                                        m_lParametersTypes.Add("");
                                        m_lParametersLines.Add(line);
                                    }

                                    if (m_dLinesToUpdateEvents == null)
                                        m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();

                                    if (!m_dLinesToUpdateEvents.ContainsKey(line))
                                        m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));

                                    if (!m_dLinesToUpdateEvents[line].Value.Contains(id))
                                        m_dLinesToUpdateEvents[line].Value.Add(id);
                                }

                                if (string.IsNullOrEmpty(id))
                                    id = Indx;

                                // Indexes are spliced into the string literal by closing and
                                // reopening it: the first gives "+i+", later ones , "+j+", so
                                // Tank[i] becomes ...GetTagProperty("Tank["+i+"].
                                if (i >= 1)
                                    sb.Append(string.Format(", \"+{0}+\"", id));
                                else
                                    sb.Append("\"+" + id + "+\"");
                            }
                            catch (ExprException e)
                            {
                                // An error from a nested index parse has its Line advanced by the
                                // tag's position plus one before being rethrown.
                                e.Line = e.Line + tag.Position + 1;
                                throw;
                            }
                        }

                        sb.Append("]");
                    }

                    if (tag.Member == null)
                        break;

                    tag = tag.Member;
                }

                // Closes the literal and the call with ";<property index>", true)".
                if (propIndex.HasValue)
                    sb.Append(";" + propIndex.Value.ToString() + "\", true)");
                else
                    sb.Append(";" + tag.PropIndex.ToString() + "\", true)");

                // AddTag receives the call without any value accessor, only for top-level tags or
                // index tags.
                if (neasting == 0 | isIndexTag)
                    AddTag(sb.ToString());

                // Outside SWITCH( expressions every tag reads .ValueScript; inside one, a typed
                // accessor is chosen from the tag definition, falling back to ValueScript when the
                // tag or its type is unknown.
                if (!expr.ToUpper().Contains("SWITCH("))
                {
                    sb.Append(".ValueScript");
                }
                else
                {
                    ITag tagDef = TagManager.GetITag(tag.MainTag);
                    if (tagDef == null)
                    {
                        sb.Append(".ValueScript");
                    }
                    else
                    {
                        switch (tagDef.Type)
                        {
                            case EnumTagType.Integer:
                                sb.Append(".ValueInt");
                                break;
                            case EnumTagType.Float:
                                sb.Append(".ValueReal");
                                break;
                            case EnumTagType.String:
                                sb.Append(".ValueString");
                                break;
                            case EnumTagType.Boolean:
                                sb.Append(".ValueBool");
                                break;
                            case EnumTagType.DateTime:
                                sb.Append(".ValueDateTime");
                                break;
                            default:
                                sb.Append(".ValueScript");
                                break;
                        }
                    }
                }

                string Replace = sb.ToString();

                // Only the first occurrence of the original tag text is replaced.
                int j = expr.IndexOf(Tag);
                expr = expr.Remove(j, Tag.Length);
                expr = expr.Insert(j, Replace);

                // Clears the builder so the next tag starts with an empty sb, which GetTagCall
                // relies on to open a new call.
                sb.Remove(0, sb.Length);
            }

            List<TextToEscape> texts = new List<TextToEscape>();  // Cache the texts to escape and placeholders

            if (expr.Contains("\""))
            {
                expr = LogicalHelper.CleanQuotes(expr, ref texts);
            }

            List<TextToEscape> placeholders = new();

            // Each restored text widens the line by its length minus two, so later texts on the
            // same line are shifted by the running offset, which resets on a new line. For
            // example, after restoring a 7-character text, the next one on that line moves right
            // by 5.
            int lineIndex = 0;
            int offset = 0;
            for (int k = 0; k < texts.Count; k++)
            {
                TextToEscape tw = texts[k];
                if (tw.lineIndex != lineIndex)
                {
                    offset = 0;
                    lineIndex = tw.lineIndex;
                }

                tw.charPositionInLine += offset;
                texts[k] = tw;

                // Texts containing '#' stay as placeholders here and are restored by
                // NormalizeQuotes after the screen-tag handler has run.
                if (tw.text.Contains('#'))
                    continue;

                offset += tw.text.Length - 2;
                expr = expr.Remove(tw.charPositionInLine, 2).Insert(tw.charPositionInLine, tw.text);
                placeholders.Add(tw);
            }

            // Drops the texts already restored, so NormalizeQuotes only handles the remaining '#'
            // texts.
            foreach (TextToEscape tw in placeholders)
                texts.Remove(tw);

            placeholders.Clear();

            ScreenTagEnumerator[] callscreenevet;

            // Without a handler, or for an empty expression, a single enumerator over the
            // expression is used instead.
            if (!string.IsNullOrEmpty(expr) && GScreenTagExprCallHandler != null)
                callscreenevet = GScreenTagExprCallHandler(expr);
            else
                callscreenevet = new ScreenTagEnumerator[] { new ScreenTagEnumerator(expr, "", false) };

            if (texts.Count > 0)
                expr = LogicalHelper.NormalizeQuotes(expr, texts);

            // Each screen call found is registered with AddScreenTag and every occurrence of its
            // original text is replaced. Index arguments that are not fixed and do not start with
            // '@' or '#' are recorded, trimmed, as parameters in the same way as tag indexes.
            foreach (ScreenTagEnumerator screenEnum in callscreenevet)
            {
                while (screenEnum.MoveNext())
                {
                    AddScreenTag(screenEnum.Current.ReplaceCall, screenEnum.Current.SubscribeCall);
                    expr = expr.Replace(screenEnum.Current.OriginalCall, screenEnum.Current.ReplaceCall);

                    foreach (object param in screenEnum.Current.ListParams)
                    {
                        if (param is not ScreenTagItem.ScreenTagIndex screenIndex)
                            continue;

                        string[] ArgNames = screenIndex.Indexes;

                        for (int k = 0; k < ArgNames.Length; k++)
                        {
                            string item2 = ArgNames[k];

                            if (LogicalUnit._fixedIndexRegEx.IsMatch(item2))
                                continue;
                            if (item2.StartsWith('@'))
                                continue;
                            if (item2.StartsWith('#'))
                                continue;

                            if (!m_lParametersNames.Contains(item2.Trim()))
                            {
                                m_lParametersNames.Add(item2.Trim());
                                m_lParametersTypes.Add("");
                                m_lParametersLines.Add(line);
                            }

                            if (m_dLinesToUpdateEvents == null)
                                m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();

                            if (!m_dLinesToUpdateEvents.ContainsKey(line))
                                m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));

                            if (!m_dLinesToUpdateEvents[line].Value.Contains(item2.Trim()))
                                m_dLinesToUpdateEvents[line].Value.Add(item2.Trim());
                        }
                    }
                }
            }

            // Runs last, after all tag and screen-tag rewriting and quote restoration.
            if (EventParseLineHandler != null)
                expr = EventParseLineHandler(expr);

            // Disposes every screen enumerator and clears its array slot, then disposes the tag
            // enumerator.
            for (int k = 0; k < callscreenevet.Length; k++)
            {
                callscreenevet[k].Dispose();
                callscreenevet[k] = null;
            }

            enumerat.Dispose();

            return expr;
        }
        #endregion
    }
}
#pragma warning restore CS8618, CS8625, CS8629, CS0169, CS8073, CS0649, CS8632
