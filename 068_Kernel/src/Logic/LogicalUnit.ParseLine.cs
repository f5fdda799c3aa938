/*
 * ParseLine rewrites one script line into executable call text. It cleans characters, expands PHI
 * library calls when present, and then replaces each tag found by VectorTagEnumerator with text
 * built from GetTagCall, its recursively parsed indexes, its member chain, a GetProperty call and
 * a value accessor. Invalid tags are turned into typed exceptions. Index and screen-tag names that
 * are not literals are recorded in the shared parameter lists and in the per-line update
 * dictionary. Screen tags are then registered and substituted, their enumerators are disposed, and
 * the optional _parseLine hook transforms the result.
 */
using ConfigSuite.Internationalization;
using Kernel.Exceptions;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Text;
using static Kernel.Tag.ScreenTagItem;

namespace Kernel.Logic
{
    #region LOGICALUNIT
    /// <summary>
    /// Expression
    /// </summary>
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        // Parse Line
        protected virtual string ParseLine(string expr, int line, int neasting = 0, bool isIndexTag = false)
        {
            // This cleanup runs before the enumerator is built, so tag positions refer to the
            // cleaned text.
            expr = ParseInvalidsCharacter(expr);

            //Verifica se existe alguma função phiLibrary.xxx na expressão.
            if (expr.ToUpper().Contains("PHI"))
            {
                expr = ParseZentaDexLine(expr);
            }

            // Positions reported by this enumerator refer to expr as it is now, not to the text
            // after earlier tags have been rewritten.
            var tagEnumerator = new VectorTagEnumerator(expr, ScreenTagsDic);
            tagEnumerator.AllowTagInIndex = true;

            // Running total of how much longer the rewritten text is than the tags it replaced.
            // For example, a 2-character tag replaced by 30 characters adds 28, so a later tag at
            // original position 12 is edited at 40.
            int iAddIndex = 0;
            StringBuilder _expr = new StringBuilder();
            _expr.EnsureCapacity(expr.Length * 2);

            int iLinePosition = 0;
            string sTagFull;
            string sCheckLiteral;
            string[] indexes;
            ITag theTag;

            while (tagEnumerator.MoveNext())
            {
                ITagItem currentTag = tagEnumerator.Current;
                sTagFull = currentTag.TagFull;
                // Shifts the original position by the growth from earlier replacements.
                iLinePosition = currentTag.Position + iAddIndex;

                // Three error kinds map to their own exception types; any other code throws only
                // when the tag is also invalid. Reported line numbers are 1-based.
                switch (currentTag.ErrorCode.Key)
                {
                    case EnumTagStringErrors.InvalidIndex:
                        throw new IndexException(line + 1,
                            currentTag.TagFull,
                            string.Format(StringTable.TagException_InvalidIndex, currentTag.ErrorCode.Value));

                    case EnumTagStringErrors.InvalidMember:
                        throw new MemberException(line + 1,
                                                  currentTag.TagFull,
                                                  string.Format(StringTable.TagException_InvalidMember, currentTag.MainTag, currentTag.ErrorCode.Value));

                    case EnumTagStringErrors.InvalidProperty:
                        // The property text is everything after the first '.' in TagName; with no
                        // '.', IndexOf gives -1 and the whole name is used.
                        throw new PropertyException(line + 1,
                            currentTag.TagFull, string.Format(StringTable.TagException_InvalidProperty, currentTag.ErrorCode.Value,
                            currentTag.TagName.Substring((currentTag.TagName.IndexOf('.') + 1))));

                    default:
                        if (!currentTag.IsValid)
                            throw new AnalyzerException(line + 1, currentTag.TagFull, currentTag.ErrorCode.Key + " - " + currentTag.ErrorCode.Value);
                        break;
                }

                ValidateLineExpr(currentTag, expr, line);

                //trata a chamada dos members e properties do BDTag
                GetTagCall(currentTag, _expr);

                // Walks the member chain: each level appends its own indexes, then moves to Member
                // and appends that member's call, stopping at the last member.
                while (true)
                {
                    //trata Frames Tags que possuem indices dentro de sí.
                    indexes = currentTag.Indexes;

                    if (indexes.Length != 0)
                        _expr.Append('[');

                    for (int ik = 0; ik < indexes.Length; ik++)
                    {
                        try
                        {
                            string sIndex = indexes[ik];
                            string _sIndex = "";

                            // Indexes matching _fixedIndexRegEx are copied as they are; others are
                            // parsed recursively one nesting level deeper, flagged as index tags.
                            if (!_fixedIndexRegEx.IsMatch(sIndex))
                            {
                                _sIndex = ParseLine(sIndex, line, neasting + 1, true);

                                // A non-empty result identical to its input means the index was
                                // left unchanged, so it is recorded as a parameter name.
                                if (!string.IsNullOrEmpty(_sIndex) && sIndex.Equals(_sIndex))
                                {
                                    // The three parameter lists are parallel: a name, an empty
                                    // type and its line are always added together.
                                    if (!m_lParametersNames.Contains(_sIndex))
                                    {
                                        m_lParametersNames.Add(_sIndex);
                                        m_lParametersTypes.Add("");
                                        m_lParametersLines.Add(line);
                                    }

                                    // The dictionary is created lazily and gets one entry per
                                    // line, holding true and the names that line depends on.
                                    if (m_dLinesToUpdateEvents == null)
                                        m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();

                                    if (!m_dLinesToUpdateEvents.ContainsKey(line))
                                        m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));

                                    // KeyValuePair is a struct, but its Value is a List reference,
                                    // so adding to it updates the stored entry.
                                    var evt = m_dLinesToUpdateEvents[line];

                                    if (!evt.Value.Contains(_sIndex))
                                        evt.Value.Add(_sIndex);
                                }
                            }

                            // Fixed indexes, and any index whose parse gave an empty result, fall
                            // back to the original index text.
                            if (string.IsNullOrEmpty(_sIndex))
                                _sIndex = sIndex;

                            if (ik < 1)
                                _expr.Append(_sIndex);
                            else
                                _expr.Append(string.Format(", {0}", _sIndex));
                        }
                        catch (ExprException ex)
                        {
                            // Adds this tag's position plus one to the exception's Line before
                            // rethrowing; each enclosing nesting level adds its own offset as the
                            // exception passes through.
                            ex.Line += (currentTag.Position + 1);
                            throw;
                        }
                    }

                    if (indexes.Length != 0)
                        _expr.Append("])");

                    if (currentTag.Member == null)
                        break;

                    currentTag = currentTag.Member;
                    GetTagCall(currentTag, _expr);
                }

                // After the loop, currentTag is the last member in the chain, so its PropIndex is
                // the one used.
                _expr.Append(".GetProperty(" + currentTag.PropIndex + ")");

                // Non-short-circuit OR: AddTag is called for top-level tags and for tags parsed
                // inside an index.
                if (neasting == 0 | isIndexTag)
                    AddTag(_expr.ToString());

                // The accessor is typed only when the whole line contains "SWITCH(" in any case;
                // otherwise, and for unknown tags or other types, ValueScript is used.
                if (expr.ToUpper().Contains("SWITCH("))
                {
                    theTag = TagManager.GetITag(currentTag.MainTag);

                    if (theTag == null)
                    {
                        _expr.Append(".ValueScript");
                    }
                    else
                    {
                        switch (theTag.Type)
                        {
                            case EnumTagType.Integer:
                                _expr.Append(".ValueInt"); break;
                            case EnumTagType.String:
                                _expr.Append(".ValueString");
                                break;
                            case EnumTagType.Float:
                                _expr.Append(".ValueReal");
                                break;
                            case EnumTagType.Boolean:
                                _expr.Append(".ValueBool");
                                break;
                            case EnumTagType.DateTime:
                                _expr.Append(".ValueDateTime");
                                break;
                            default:
                                _expr.Append(".ValueScript");
                                break;
                        }
                    }
                }
                else
                {
                    _expr.Append(".ValueScript");
                }

                sCheckLiteral = _expr.ToString();
                // The length difference is taken before the edit, so later positions are shifted
                // correctly.
                iAddIndex += sCheckLiteral.Length - sTagFull.Length;
                expr = expr.Remove(iLinePosition, sTagFull.Length);
                expr = expr.Insert(iLinePosition, sCheckLiteral);
                // Clears the builder so the next tag starts with empty text.
                _expr.Remove(0, _expr.Length);
            }

            List<TextToEscape> txtToEscape = new List<TextToEscape>();

            // Quoted text is collected before the screen-tag lookup and normalized again after it.
            if (expr.Contains("\""))
            {
                LogicalHelper.CleanQuotes(expr, ref txtToEscape);
            }

            ScreenTagEnumerator[] lstScreenTags;

            //verifica se a expressão contem tags de tela
            if (string.IsNullOrEmpty(expr) || _screenTagExprCallEvent == null)
            {
                lstScreenTags = new ScreenTagEnumerator[] { new ScreenTagEnumerator(expr, "", this is RbsLogicalUnit) };
            }
            else
            {
                lstScreenTags = _screenTagExprCallEvent(expr);
            }

            if (txtToEscape.Count > 0)
            {
                LogicalHelper.NormalizeQuotes(expr, txtToEscape);
            }

            for (int sti = 0; sti < lstScreenTags.Length; sti++)
            {
                ScreenTagEnumerator enu = lstScreenTags[sti];

                while (enu.MoveNext())
                {
                    AddScreenTag(enu.Current.ReplaceCall, enu.Current.SubscribeCall);
                    // String.Replace substitutes every occurrence of the original call, not just
                    // the current one.
                    expr = expr.Replace(enu.Current.OriginalCall, enu.Current.ReplaceCall);

                    foreach (object oIndex in enu.Current.ListParams)
                    {
                        // Only ScreenTagIndex parameters carry indexes; other parameter objects
                        // are skipped.
                        if (!(oIndex is ScreenTagIndex))
                            continue;

                        string[] screenIndexes = ((ScreenTagIndex)oIndex).Indexes;

                        for (int ik = 0; ik < screenIndexes.Length; ik++)
                        {
                            string sIndex = screenIndexes[ik];

                            // Literal indexes and those starting with '@' or '#' are not recorded.
                            // This test uses the untrimmed text.
                            if (_fixedIndexRegEx.IsMatch(sIndex) || sIndex.StartsWith("@") || sIndex.StartsWith("#"))
                                continue;

                            // The membership check and the stored name both use the trimmed
                            // index, so an index with surrounding spaces is added only once.
                            if (!m_lParametersNames.Contains(sIndex.Trim()))
                            {
                                m_lParametersNames.Add(sIndex.Trim());
                                m_lParametersTypes.Add("");
                                m_lParametersLines.Add(line);
                            }

                            if (m_dLinesToUpdateEvents == null)
                                m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();

                            if (!m_dLinesToUpdateEvents.ContainsKey(line))
                                m_dLinesToUpdateEvents.Add(line, new KeyValuePair<bool, List<string>>(true, new List<string>()));

                            var evt = m_dLinesToUpdateEvents[line];

                            if (!evt.Value.Contains(sIndex.Trim()))
                                evt.Value.Add(sIndex.Trim());
                        }
                    }
                }
            }

            // Each enumerator is disposed and its slot cleared once all screen tags have been
            // processed.
            for (int sti = 0; sti < lstScreenTags.Length; sti++)
            {
                lstScreenTags[sti].Dispose();
                lstScreenTags[sti] = null;
            }

            lstScreenTags = null;

            // The optional hook gets the fully rewritten line and has the last word on what is
            // returned.
            if (_parseLine != null)
            {
                expr = _parseLine(expr);
            }

            return expr;
        }
    }
    #endregion
}
