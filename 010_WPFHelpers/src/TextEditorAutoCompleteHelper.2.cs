/*
 * Builds autocomplete candidates for an AvalonEdit text area from the text to the left of the
 * caret. GenerateCompletionList is the entry point. It first refuses to complete inside a line
 * comment. It then gathers function-library, screen-tag, graphic-object and rule-fact names, using
 * the FindLib, FindObject and FindGraphic backward scans. Finally it resolves the tag expression
 * returned by FindTag/GetExpressionBeingEdited, normalized by ProcessTag, member by member through
 * FindLastMember. It offers UDT members or string properties marked ShowOnTagViewer. All the
 * lookup tables are static dictionaries held by other classes; every method here is static and
 * keeps no state between calls.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Document;
using Kernel;
using Kernel.Helpers;
using Kernel.RuleBasedSystem;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Serialization;
using System.Collections;

namespace WPFHelpers
{
    public abstract class TextEditorAutoCompleteHelper
    {
        private static readonly string REGEX_CHARACTERS = @"[^@A-Za-z0-9_\.\[,\]]";
        /// <summary>
        /// Characters trimmed from the front of the text built by FindCompleteString; only '[' and
        /// ',' of these can pass that method's character filter, so in practice those two are the
        /// ones removed.
        /// </summary>
        private static char[] SpecialChars = new char[] { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!', '[', ',' };

        /// <summary>
        /// Normaliza os índices das matrizes do tag, ex: @ps.algo[ 01 ].dasd por @ps.algo[1].dasd.
        /// Índices que não são números são removidos e um '[' sem fechamento corta o restante do tag
        /// </summary>
        /// <param name="tag">@ps.algo[10].dasd</param>
        /// <returns></returns>
        public static string ProcessTag(string tag)
        {
            string tagIn = tag;

            int pos = 0, stringStart, stringEnd;
            while (pos < tagIn.Length)
            {
                // The remainder after pos is searched, so groups already rewritten on earlier
                // passes are not scanned again.
                string foundString = tagIn.Substring(pos);
                if (!foundString.Contains('['))
                {
                    break;
                }

                stringStart = pos + foundString.IndexOf('[');

                int i = 0;
                stringEnd = -1;
                // Depth i starts at zero and rises on each '['. The closing bracket is the ']'
                // that brings it back to zero, so nested groups such as "[a[1]]" are taken whole.
                foreach (System.Text.RegularExpressions.Group item in
                    new System.Text.RegularExpressions.Regex("[\\[\\]]").Matches(tagIn.Substring(pos)))
                {
                    if (item.Value == "[")
                    {
                        i++;
                        continue;
                    }
                    if (item.Value == "]")
                    {
                        i--;
                        if (i != 0) { continue; }

                        stringEnd = pos + item.Index;
                        break;
                    }
                }

                //Colchete sem fechamento, corta o tag após o '['
                if (stringEnd == -1)
                {
                    return tagIn.Substring(0, stringStart + 1);
                }

                // The whole group, brackets included, for example "[ 01 , x ,2]".
                string tagReplaced = tagIn.Substring(stringStart, stringEnd - stringStart + 1);

                // Splitting on commas and then stripping every bracket means a nested group
                // collapses into one part. "[x[1]]" gives "x1", which does not parse, so the group
                // becomes "[]".
                string[] splitStr = tagReplaced.Split(',');
                string tagReplacedRegex = "[";

                for (int k = 0; k < splitStr.Length; k++)
                {
                    if (splitStr[k].Contains("["))
                    {
                        splitStr[k] = splitStr[k].Replace("[", "");
                    }
                    if (splitStr[k].Contains("]"))
                    {
                        splitStr[k] = splitStr[k].Replace("]", "");
                    }

                    // int.TryParse with default number styles accepts surrounding whitespace and
                    // leading zeros, so " 01 " becomes 1; non-numeric parts are dropped.
                    if (int.TryParse(splitStr[k], out int result))
                    {
                        tagReplacedRegex += (tagReplacedRegex == "[" ? "" : ",") + result;
                    }
                } //for *

                tagReplacedRegex += "]";

                // Replaces only the first occurrence of the original group text with its
                // normalized form.
                tagIn = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(tagReplaced)).Replace(tagIn, tagReplacedRegex, 1);

                // Moves past the rewritten group, whose length may differ from the original, so
                // the next pass starts after it.
                pos = stringStart + tagReplacedRegex.Length;
            }

            return tagIn;
        }

        /// <summary>
        /// Cria a lista de totens/variáveis do editor de texto
        /// </summary>
        /// <param name="useTagInitiator">Muda o texto a procurar (@ por exemplo)</param>
        /// <returns></returns>
        public static List<ICompletionData> GenerateCompletionList(TextArea textArea, bool useTagInitiator, ref int currentIndex, bool useFunctions, bool useGraphicsObjects, bool useRbsFacts = false)
        {
            List<ICompletionData> CompletionData = new List<ICompletionData>();
         
            #region Evitar auto Textcompletation dentro de Strings, Char, Comentários

            // Scans only the caret's line. It counts quotes to know whether the caret sits inside
            // a string or char literal: a double quote counts only when not preceded by a
            // backslash. Two consecutive '/' outside quotes mean a line comment, and the method
            // returns an empty list.
            bool isComment = false;
            int singleQuote = 0;
            int doubleQuote = 0;

            var lineForcaret = textArea.Document.Text.Substring(0, textArea.Caret.Offset).Split("\n").Last();
            for (int i = 0; i < lineForcaret.Length; i++)
            {
                // A single quote counts only while the double-quote count is even, that is,
                // outside a string literal.
                if (lineForcaret[i].ToString().Equals("'") && doubleQuote % 2 == 0)
                {
                    singleQuote++;
                    continue;
                }
                if (lineForcaret[i].ToString().Equals("\"") && (i == 0 || !lineForcaret[i - 1].ToString().Equals(@"\")) && singleQuote % 2 == 0)
                {
                    doubleQuote++;
                    continue;
                }
                if (lineForcaret[i].ToString().Equals("/") && doubleQuote % 2 == 0 && singleQuote % 2 == 0)
                {
                    if (isComment)
                    {
                        return CompletionData;
                    }
                    isComment = true;
                    continue;
                }

                // Any other character breaks a pending '/', so "a / b" does not count as a
                // comment.
                isComment = false;

            }

            #endregion

            try
            {

                
                string expression = FindLib(textArea);

                // Library and screen-tag suggestions are skipped when an odd quote count shows the
                // caret is inside a literal.
                if (!string.IsNullOrEmpty(expression) && doubleQuote % 2 == 0 && singleQuote % 2 == 0)
                {
                    if (useFunctions)
                    {
                        // A library name that extends the typed text is offered as is. Once the
                        // typed text contains "lib.", that library's functions with a matching
                        // prefix are offered and the scan of this dictionary stops. For example
                        // "Math.Ab" offers "Math.Abs" if that function is listed.
                        foreach (string lib in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            //Classe
                            if (lib.StartsWith(expression) && lib != expression)
                            {
                                CompletionData.Add(new MyCompletionData(lib));
                            }
                            //Funcao da classe
                            else if (expression.Contains(lib + "."))
                            {
                                List<string> list = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(lib, out list);
                                foreach (string item in list)
                                {
                                    if ((lib + "." + item).StartsWith(expression))
                                    {
                                        CompletionData.Add(new MyCompletionData(lib + "." + item));
                                    }
                                }
                                break;
                            }
                        }

                        // Same two-step matching against the user-defined function table,
                        // independent of the result of the previous loop.
                        foreach (string lib in ConfigSuite.Configuration.ConfigHelper.AutoCompleteUserFunctions.Keys)
                        {
                            //Classe
                            if (lib.StartsWith(expression) && lib != expression)
                            {
                                CompletionData.Add(new MyCompletionData(lib));
                            }
                            //Funcao da classe
                            else if (expression.Contains(lib + "."))
                            {
                                List<string> list = new List<string>();
                                ConfigSuite.Configuration.ConfigHelper.AutoCompleteUserFunctions.TryGetValue(lib, out list);
                                foreach (string item in list)
                                {
                                    if ((lib + "." + item).StartsWith(expression))
                                    {
                                        CompletionData.Add(new MyCompletionData(lib + "." + item));
                                    }
                                }
                                break;
                            }
                        }
                    }

                    // Screen tags are offered with a '#' prefix whenever the typed text is a
                    // proper prefix of their name, whether or not useFunctions is set.
                    foreach (string tag in ConfigSuite.Configuration.ConfigHelper.AutoCompleteScreenTags.Keys)
                    {
                        if (tag.StartsWith(expression) && tag != expression)
                        {
                            CompletionData.Add(new MyCompletionData("#" + tag));
                        }
                    }

                    CompletionData.Sort();
                }

                //Autocomplete de objetos graficos
                if (useGraphicsObjects)
                {
                    //Funcoes dos objetos graficos
                    expression = FindObject(textArea);
                    if (!string.IsNullOrEmpty(expression))
                    {
                        foreach (string obj in ConfigSuite.Configuration.ConfigHelper.AutoCompleteObjectsFunctions.Keys)
                        {
                            //Classe
                            if (obj.StartsWith(expression) && obj != expression)
                            {
                                CompletionData.Add(new MyCompletionData(obj));
                            }
                            //Funcao da classe
                            else if (expression.StartsWith(obj + "."))
                            {
                                foreach (string item in ConfigSuite.Configuration.ConfigHelper.AutoCompleteObjectsFunctions[obj])
                                {
                                    if ((obj + "." + item).StartsWith(expression))
                                    {
                                        CompletionData.Add(new MyCompletionData(obj + "." + item));
                                    }
                                }
                                break;
                            }
                        }

                    }

                    //Atributos do objeto grafico
                    expression = FindGraphic(textArea);
                    // Only the first configured graphic name is used. Its attributes come from the
                    // shared AutoCompleteGraphicFunctions list.
                    if (!string.IsNullOrEmpty(expression) && ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicName.Count > 0)
                    {
                        string obj = ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicName[0];
                        //Objeto
                        if (obj.StartsWith(expression) && obj != expression)
                        {
                            CompletionData.Add(new MyCompletionData(obj));
                        }
                        //Atributos do objeto
                        else if (expression.StartsWith(obj + "."))
                        {
                            foreach (string item in ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicFunctions)
                            {
                                if ((obj + "." + item).StartsWith(expression))
                                {
                                    CompletionData.Add(new MyCompletionData(obj + "." + item));
                                }
                            }
                        }
                    }
                }

                //Rbs Fatos
                if (useRbsFacts)
                {
                    //Pega o texto até a posição atual do cursor
                    string beginTag = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                    // Everything after the last '#' before the caret is the fact prefix.
                    // Whitespace or operators in between are not checked, so any fact whose key
                    // starts with that raw text is offered.
                    if (beginTag.Contains('#'))
                    {
                        //Encontra o primeiro # no sentido inverso da escrita
                        int index = beginTag.LastIndexOf('#');
                        if (index >= 0)
                        {
                            //Separa o tag a partir do #
                            beginTag = beginTag.Substring(index + 1);
                            foreach (string fact in AutoCompleteHelper.AutoCompleteFacts.Keys)
                            {
                                if (fact.StartsWith(beginTag))
                                {
                                    CompletionData.Add(new MyCompletionData("#" + fact));
                                }
                            }
                        }
                    }
                }

                // The tag expression under the caret; null means the caret is not on a tag
                // expression, and only the candidates collected above are returned.
                string tagComplete = FindTag(textArea, useTagInitiator);

                if (string.IsNullOrWhiteSpace(tagComplete))
                {
                    return CompletionData;
                }

                //Retira espacos do tag completo
                tagComplete = tagComplete.Trim();

                //Normaliza os índices das matrizes do tag
                string tag = ProcessTag(tagComplete);
                // Whitespace is removed after normalization, because GetExpressionBeingEdited
                // accepts spaces around '.' and after indexes.
                tag = new string(tag.Where(c => !Char.IsWhiteSpace(c)).ToArray());

                // Keeps the prefixed form so the no-dot branch can still tell a '#' screen tag
                // after the prefix is stripped below.
                string tag_backup2 = tag;

                bool useObject = tag.StartsWith('@');
                bool useRbsFactId = tag.StartsWith('#');
                if (useObject || useRbsFactId)
                {
                    tag = tag.Substring(1);
                }
                TagManager manager = null;

                if (tag.Contains('.'))
                {
                    // beginTag is everything before the last '.', taken from the trimmed text
                    // rather than the normalized tag. Candidates are built as beginTag + "." +
                    // name, so the user's own indexes are kept in the inserted text.
                    string beginTag = tagComplete.Substring(0, tagComplete.LastIndexOf('.'));
                    beginTag = new string(beginTag.Where(c => !Char.IsWhiteSpace(c)).ToArray());

                    string[] tagArr = tag.Split('.');
                    
                    // Segment names with any index part cut off, used by FindLastMember to look up
                    // members by name.
                    string[] tagArrModified = new string[tagArr.Length];
                    for (int i = 0; i < tagArr.Length; i++)
                    {
                        if (tagArr[i].Contains('['))
                        {
                            tagArrModified[i] = tagArr[i].Split('[')[0].Trim();
                        }
                        else
                        {
                            tagArrModified[i] = tagArr[i].Trim();
                        }

                    }
                    // Root segment name without its index, used as the lookup key into the tag,
                    // screen-tag and fact tables.
                    string tagArr0 = tagArr[0];
                    if (tagArr0.Contains('['))
                    {
                        tagArr0 = tagArr0.Split('[')[0];
                    }
                      
                    //Se for tag do tipo rbs faz a correspondencia com o indice dos atributos do fato, tem prioridade sobre os demais tags
                    if (useRbsFacts && tagComplete.StartsWith('#'))
                    {
                        CompletionData.Clear();
                        IFact fact;
                        if (AutoCompleteHelper.AutoCompleteFacts.TryGetValue(tagArr0, out fact))
                        {
                            foreach (var column in fact.ColumnInfos)
                            {

                                string value = tagArr0 + "." + column.Name;
                                if (value.StartsWith(tag))
                                {
                                    int i = value.IndexOf(".",tag.Length);
                                    if (i >= 0)
                                    {
                                        value = value.Substring(0, i);
                                    }
                                    if (CompletionData.FirstOrDefault(c => c.Text == "#" + value) == null)
                                    {
                                        CompletionData.Add(new MyCompletionData("#" + value));
                                    }
                                }
                            }
                        }
                        CompletionData.Sort();
                        return CompletionData;
                    }
                    else
                    {
                        
                        //Tag da qual é preciso alcancar os membros
                        string tagToFind = tagArr0;
                        if (tagArr0.StartsWith('#'.ToString()))
                        {
                            tagToFind = tagToFind.Substring(1);
                        }
                        ITypeString tagLocated = null;

                        // Global tags are keyed in upper case; screen tags are looked up by their
                        // exact name.
                        if (TagManager.TagsMap.ContainsKey(tagArr0.ToUpper()))
                        {
                            tagLocated = TagManager.TagsMap[tagArr0.ToUpper()] as ITypeString;
                        }
                        else if (ConfigSuite.Configuration.ConfigHelper.AutoCompleteScreenTags.ContainsKey(tagToFind))
                        {
                            // A screen tag maps to a type name. A matching UDT supplies its
                            // structure; otherwise a fresh tag of the basic type stands in.
                            // Unknown type names leave tagLocated null.
                            string cp5 = ConfigSuite.Configuration.ConfigHelper.AutoCompleteScreenTags[tagToFind].ToUpper();
                            
                            //Achou udt correspondente
                            if (TagManager.UDTs.ContainsKey(cp5))
                            {
                                tagLocated = TagManager.UDTs[cp5];
                            }
                            // Escolha do newTag com o tipo de dado
                            else
                            {
                                switch (cp5)
                                {
                                    case "STRING":
                                        tagLocated = TagFactory.CreateTag(EnumTagType.stringTag) as ITypeString;
                                        break;
                                    case "INTEGER":
                                        tagLocated = TagFactory.CreateTag(EnumTagType.intTag) as ITypeString;
                                        break;
                                    case "BOOLEAN":
                                        tagLocated = TagFactory.CreateTag(EnumTagType.boolTag) as ITypeString;
                                        break;
                                    case "FLOAT":
                                        tagLocated = TagFactory.CreateTag(EnumTagType.floatTag) as ITypeString;
                                        break;
                                    case "DATETIME":
                                        tagLocated = TagFactory.CreateTag(EnumTagType.dateTag) as ITypeString;
                                        break;
                                    default:

                                        break;
                                }
                            }
                            
                        }

                        //Procura a tag do membro anterior
                        ITypeString root = FindLastMember(tagLocated, tagArrModified, out int count);

                        if (root == null)
                        {
                            // A screen tag is kept as the root even when the walk resolves
                            // nothing.
                            if (ConfigSuite.Configuration.ConfigHelper.AutoCompleteScreenTags.ContainsKey(tagToFind))
                            {
                                root = tagLocated;
                            }
                            else
                            {
                                return CompletionData;
                            }
                        }


                        // When the last typed segment equals, ignoring case, the segment the walk
                        // stopped on, the text already names a member and nothing more is offered.
                        string lastTextValue = tagArr.Last();
                        if (!String.IsNullOrEmpty(lastTextValue) && lastTextValue.Equals(tagArr[count], StringComparison.OrdinalIgnoreCase))
                        {
                            CompletionData.Sort();
                            return CompletionData;
                        }

                        // se root for AbstractVector e após o vetor não tem indice, não executa o resto
                        if (root is AbstractVector || (root is TagManager && ((root as TagManager) as AbstractTypeString).AtomicName.Contains('[')))
                        {
                            if (!(tagArr[count].Contains('[') && tagArr[count].Contains(']')))
                            {
                                CompletionData.Sort();
                                return CompletionData;
                            }
                        }

                        // A dynamic vector is completed from its sample element: its member tags
                        // if the sample is a TagManager, otherwise its string properties.
                        if (root is DynamicVector)
                        {
                            AbstractTypeString t1 = ((DynamicVector)root).getSample();
                            if (t1 is TagManager)
                            {
                                List<ITypeString> array = null;

                                TagManager man = t1 as TagManager;
                                if (man != null)
                                {
                                    array = new List<ITypeString>();
                                    foreach (var item in man.Tags)
                                    {
                                        array.Add(item as ITypeString);
                                    }
                                }
                                if (array != null)
                                {
                                    foreach (ITypeString tag10 in array)
                                    {
                                        // Indexes are removed on both sides before comparing.
                                        // Substring(1) drops the first character of beginTag,
                                        // which for '@' or '#' input is the prefix already
                                        // stripped from tag.
                                        if ((RemoveIndexes(beginTag).Substring(1) + "." + tag10.AtomicName).ToUpper().StartsWith(RemoveIndexes(tag).ToUpper()))
                                        {
                                            CompletionData.Add(new MyCompletionData(beginTag + "." + tag10.AtomicName));
                                        }
                                    }
                                }
                                
                            }
                            else
                            {
                                //Atributos do Tag

                                Type type = t1.GetType();
                                foreach (PropertyInfo item in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                                {
                                    var attr = Controls.AttibuteHelpers.GetCustomAttribute<ConfigSuite.AttributeHelper.ShowOnTagViewerAttribute>(type, item, true);
                                    if (attr != null)
                                    {
                                        if (attr.Show)
                                        {
                                            // An empty last segment, as right after a '.', offers
                                            // every shown string property; otherwise the property
                                            // name must start with the typed text, ignoring case.
                                            if ((lastTextValue.Length == 0) || item.Name.ToUpper().StartsWith(lastTextValue.ToUpper()))
                                            {
                                                if (item.PropertyType == typeof(string))
                                                {
                                                    CompletionData.Add(new MyCompletionData(beginTag + "." + item.Name));
                                                }
                                            }
                                        }

                                    }

                                }

                            }
                        }
                        else if (root is TagManager ||
                            (root is AbstractVector && (root as AbstractVector).Current is TagManager))
                        {
                            // Members of a structured tag, or of the current element of an array
                            // of structured tags, are offered by matching the index-free path.
                            List<ITypeString> array = null;

                            if (root is TagManager)
                            {
                                array = new List<ITypeString>();
                                foreach (var item in (root as TagManager).Tags)
                                {
                                    array.Add(item as ITypeString);
                                }
                                Paths.GetParcialPath((root as TagManager).Name);
                            }
                            else
                            {
                                TagManager.GetUDTMembers((root as AbstractVector).Current.StringType);
                                array = new List<ITypeString>();
                                foreach (var item in ((root as AbstractVector).Current as TagManager).Tags)
                                {
                                    array.Add(item as ITypeString);
                                }

                                Paths.GetParcialPath((((root as AbstractVector).Current) as TagManager).Name);

                            }
                            if (array != null)
                            {

                                string temp = RemoveIndexes(tag);
                                //Novo testando aninhamento de udts
                                string text2 = RemoveIndexes(beginTag).Substring(1) + ".";
                                foreach (ITypeString tag10 in array)
                                {
                                    if ((text2 + tag10.AtomicName).StartsWith(temp, StringComparison.OrdinalIgnoreCase))
                                    {
                                        CompletionData.Add(new MyCompletionData(beginTag + "." + tag10.AtomicName));
                                    }
                                }
                            }
                            
                        }
                        else
                        {
                            //Se já tiver encontrado a string, não exibe resto
                            if (tagArr.Length - count > 2)
                            {
                                CompletionData.Sort();
                                return CompletionData;
                            }

                            //Atributos do Tag

                            Type type = root.GetType();
                            // For arrays, the properties come from the current element's type
                            // rather than the array type.
                            if (root is AbstractVector)
                            {
                                type = ((root as AbstractVector).Current).GetType();
                            }
                            foreach (PropertyInfo item in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                            {
                                var attr = Controls.AttibuteHelpers.GetCustomAttribute<ConfigSuite.AttributeHelper.ShowOnTagViewerAttribute>(type, item, true);
                                if (attr != null)
                                {
                                    if (attr.Show)
                                    {
                                        if ((lastTextValue.Length == 0) || item.Name.ToUpper().StartsWith(lastTextValue.ToUpper()))
                                        {
                                            if (item.PropertyType == typeof(string))
                                            {
                                                CompletionData.Add(new MyCompletionData(beginTag + "." + item.Name));
                                            }
                                        }
                                    }

                                }

                            }
                        }
                        
                    }                  

                }
                else
                {
                    // No '.' yet, so the user is still typing a root name; the index is cut off to
                    // search by name.
                    string tag2 = tag; //Utilizado para procurar a udt correspondente                    

                    if (tag.Contains('['))
                    {
                        tag2 = tag.Split('[')[0];
                    }
                    if (tag_backup2.StartsWith('#'.ToString()))
                    {
                        foreach (string item in ConfigSuite.Configuration.ConfigHelper.AutoCompleteScreenTags.Keys)
                        {
                            if (item.StartsWith(tag2))
                            {
                                CompletionData.Add(new MyCompletionData("#" + item));
                            }                            
                        }
                    }
                    else
                    {
                        // Resolves the typed root through the tag enumerator. A name typed with
                        // '[' whose tag is not an array offers nothing.
                        using (GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + tag2, null))
                        {
                            if (enumerator.MoveNext())
                            {
                                manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);

                                object obj = null;
                                if (manager != null)
                                {
                                    obj = manager.Get(enumerator.Current.MainTag);
                                }
                                if (tag.Contains('[') && !(obj is AbstractVector))
                                {
                                    CompletionData.Sort();
                                    return CompletionData;
                                }
                            }
                        }

                        //Tags cujo nome começa com o texto digitado
                        IEnumerable<MyCompletionData> items = useObject ? TagManager.TagsMap.Values.Where((item) => { var tag1 = item as ITypeString; if (tag1 != null) { return tag1.AtomicName.StartsWith(tag, StringComparison.InvariantCultureIgnoreCase); } return false; }).Select((tag1) => new MyCompletionData("@" + ((ITypeString)tag1).AtomicName)) :
                                TagManager.TagsMap.Values.Where((item) => { var tag1 = item as ITypeString; if (tag1 != null) { return tag1.AtomicName.StartsWith(tag, StringComparison.InvariantCultureIgnoreCase); } return false; }).Select((tag1) => new MyCompletionData(((ITypeString)tag1).AtomicName));
                       
                        CompletionData.AddRange(items);
                    }
                }

            }
            catch
            {

            }
            // Reached after normal completion and after a swallowed exception alike.
            CompletionData.Sort();
            return CompletionData;
        }
      

        /// <summary>
        /// Offers the four fixed message keywords whose text starts with value, ignoring case. For
        /// example "#n" yields "#name"; a null or empty value yields an empty collection.
        /// </summary>
        public static ObservableCollection<ICompletionData> getCandidatesAlarmNotification(string value)
        {
            ObservableCollection<ICompletionData> CompletionData = new ObservableCollection<ICompletionData>();

            //Caso o usuario tenha iniciado o tag
            if (!String.IsNullOrEmpty(value))
            {
                if ("#message".ToUpper().StartsWith(value.ToUpper()))
                {
                    CompletionData.Add(new MyCompletionData("#message"));
                }

                if ("#name".ToUpper().StartsWith(value.ToUpper()))
                {
                    CompletionData.Add(new MyCompletionData("#name"));
                }

                if ("#type".ToUpper().StartsWith(value.ToUpper()))
                {
                    CompletionData.Add(new MyCompletionData("#type"));
                }

                if ("#value".ToUpper().StartsWith(value.ToUpper()))
                {
                    CompletionData.Add(new MyCompletionData("#value"));
                }
            }

            return CompletionData;
        }
        
        /// <summary>
        /// Returns a new collection ordered from largest to smallest by the default comparer. If
        /// ordering throws, as when T cannot be compared, the original instance is returned
        /// unsorted.
        /// </summary>
        public static ObservableCollection<T> Sort<T>(ObservableCollection<T> collection)
        {
            try
            {
                return new ObservableCollection<T>(collection.OrderByDescending(i => i));
            }
            catch
            {
                return collection;
            }
        }

        public static string FindCompleteString(int tagIdPos, bool useOldText, string oldText, string currentText, bool isDelOrBack)
        {
            string newText = "";

            try
            {
                // Matches a single character allowed in a tag: letters, digits, '@', '_', '.',
                // '[', ',' and ']'.
                Regex regex = new Regex("^([@A-Za-z0-9._\\[,\\]])$");

                string tempTagId;
                if (useOldText)
                {
                    tempTagId = oldText;
                }
                else
                {
                    tempTagId = currentText ?? "";
                }

                for (int k = tagIdPos - 1; k >= 0; k--)
                {
                    if (tempTagId.Length <= k)
                    {
                        continue;
                    }
                    if (!regex.IsMatch(tempTagId[k].ToString()))
                    {
                        break;
                    }

                    // Characters are prepended because the scan runs right to left.
                    newText = newText.Insert(0, tempTagId[k].ToString());
                }

                newText = newText.TrimStart(SpecialChars);
            }
            catch (Exception)
            {}

            return newText;
        }

        /// <summary>
        /// Encontra a biblioteca que o usuário está escrevendo,
        /// varre do cursor para a esquerda até encontrar um caractere inválido,
        /// e então compara o texto válido com as bibliotecas
        /// </summary>
        /// <param name="textArea"></param>
        /// <returns>
        /// Retorna o texto digitado quando corresponde a uma biblioteca, senão vazio
        /// </returns>
        public static string FindLib(TextArea textArea)
        {
            string outchars = "";

            try
            {
                string text = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                Regex regex = new Regex(@"^([A-Za-z0-9_.#@])$");
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    if (text.Length > i)
                    {
                        if (regex.IsMatch(text[i].ToString()))
                        {
                            outchars = outchars.Insert(0, text[i].ToString());
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (outchars.Contains("@"))
                {
                    return "";
                }

                foreach (string lib in ZentaDexHelper.ZentaDexDictionary.Keys)
                {
                    // An empty run matches any library because every string starts with "", so ""
                    // is returned in that case too.
                    if (lib.StartsWith(outchars) || outchars.Contains(lib + "."))
                    {
                        return outchars;
                    }
                }

                foreach (string lib in ConfigSuite.Configuration.ConfigHelper.AutoCompleteUserFunctions.Keys)
                {
                    if (lib.StartsWith(outchars) || outchars.Contains(lib + "."))
                    {
                        return outchars;
                    }
                }
            }
            catch (Exception)
            {}

            return "";
        }

        /// <summary>
        /// Walks back from the caret to find the start of the expression. brackets tracks nesting
        /// inside indexes; isMember means a '.' lies to the right with no name character since;
        /// hasSpace and hasIndex decide where spaces are allowed. When hasId is set, only text
        /// reaching an '@' or '#' is returned, otherwise null.
        /// </summary>
        public static string GetExpressionBeingEdited(TextArea textArea, bool hasId = true)
        {
            string text = textArea.Document.Text;
            if (text.Length == 0)
            {
                return null;
            }

            int index = textArea.Caret.Offset - 1;
            if (index < 0)
            {
                return null;
            }

            // The character just before the caret; an operator or punctuation there means nothing
            // is being edited.
            char current = text[index--];

            if ("+=-*&~^%$!|(){},;:|\\'\"?".Contains(current))
            {
                return null;
            }

            bool isMember = current == '.';
            int brackets = 0;
            bool hasIndex = false;
            bool hasSpace = current == ' ';

            // Filled from the end so the result can be sliced off without reversing; num is the
            // next free slot.
            char[] output = new char[text.Length];
            int num = output.Length - 1;
            output[num--] = current;

            //Ja iniciou um id
            if (hasId)
            {
                // Right after typing '@' or '#', the bare initiator is the expression.
                if (current == '@' || current == '#')
                {
                    return current.ToString();
                }
            }

            while (index >= 0)
            {
                current = text[index--];

                // An unmatched '[' at depth zero means the caret is inside an index, so the
                // expression starts after it.
                if (current == '[')
                {
                    if (brackets == 0)
                    {
                        break;
                    }
                    if (brackets == 1)
                    {
                        hasIndex = true;
                    }
                    brackets--;
                }
                else if (current == ']')
                {
                    // A ']' is only accepted when a '.' follows it, as in "a[1].b". Otherwise the
                    // scan stops there.
                    if (!isMember)
                    {
                        break;
                    }
                    brackets++;
                }
                else if (brackets == 0)
                {
                    if (current == '.')
                    {
                        // Two dots with no name between them, as in "a..b", is not a valid
                        // expression.
                        if (isMember)
                        {
                            return null;
                        }
                        isMember = true;
                    }
                    else if (char.IsWhiteSpace(current))
                    {
                        hasSpace = true;
                    }
                    else if ("+=-*&~^%$!|(){},;:|\\'\"?".Contains(current))
                    {
                        break;
                    }
                    else
                    {
                        //Espaços são aceitos somente entre o membro e o ponto ou após um índice
                        if (hasSpace && !hasIndex && !isMember)
                        {
                            break;
                        }

                        // The initiator is written at num itself, so the slice starts there
                        // without the adjustment used after the loop.
                        if (hasId && (current == '@' || current == '#'))
                        {
                            output[num] = current;
                            return new string(output, num, output.Length - num);
                        }

                        hasSpace = false;
                        hasIndex = false;
                        isMember = false;
                    }
                }

                output[num--] = current;
            }

            // num points one slot before the last character written, so it is moved forward to the
            // first character.
            num++;
            string returnString = new string(output, num, output.Length - num);
            if (!hasId || returnString.StartsWith('@') || returnString.StartsWith('#'))
            {
                return returnString;
            }

            return null;
        }
      

        /// <summary>
        /// Retorna a string que o cursor está editando. Caso não esteja editando nenhuma string, retorna null
        /// </summary>
        /// <param name="textArea"></param>
        /// <param name="useTagInitiator">Muda o texto a procurar (@ por exemplo)</param>
        /// <returns></returns>
        public static string FindTag(TextArea textArea, bool useTagInitiator)
        {
            return GetExpressionBeingEdited(textArea, useTagInitiator);
        }


        /// <summary>
        /// Same backward scan as FindLib, but the text is checked against the graphic-object
        /// function table. It returns the text or "", and gives "" for text with '@' and on any
        /// exception.
        /// </summary>
        public static string FindObject(TextArea textArea)
        {
            Regex regex = new Regex(@"^([A-Za-z0-9_.#@])$");

            try
            {
                //Pega o texto até a posição atual do cursor
                string text = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                string output = "";

                for (int index = text.Length - 1; index >= 0; index--)
                {
                    if (text.Length > index)
                    {
                        if (regex.IsMatch(text[index].ToString()))
                        {
                            output = output.Insert(0, text[index].ToString());
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (output.Contains("@"))
                {
                    return "";
                }

                foreach (string lib in ConfigSuite.Configuration.ConfigHelper.AutoCompleteObjectsFunctions.Keys)
                {
                    if (lib.StartsWith(output) || output.Contains(lib + "."))
                    {
                        return output;
                    }
                }

            }
            catch (Exception)
            { }

            return "";
        }

        /// <summary>
        /// Same backward scan, checked only against the first configured graphic name: the text
        /// must be a prefix of it or contain it followed by '.'. It returns "" when no name is
        /// configured, the text holds '@', or an exception occurs.
        /// </summary>
        public static string FindGraphic(TextArea textArea)
        {
            Regex regex = new Regex(@"^([A-Za-z0-9_.#@])$");

            try
            {
                //Pega o texto até a posição atual do cursor
                string text = textArea.Document.Text.Substring(0, textArea.Caret.Offset);

                string output = "";

                for (int index = text.Length - 1; index >= 0; index--)
                {
                    if (text.Length > index)
                    {
                        if (regex.IsMatch(text[index].ToString()))
                        {
                            output = output.Insert(0, text[index].ToString());
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (output.Contains("@"))
                {
                    return "";
                }

                if (ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicName.Count > 0)
                {
                    if (ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicName[0].StartsWith(output))
                    {
                        return output;
                    }
                    else if (output.Contains(ConfigSuite.Configuration.ConfigHelper.AutoCompleteGraphicName[0] + "."))
                    {
                        return output;
                    }
                }

            }
            catch (Exception)
            { }

            return "";
        }


        /// <summary>
        /// Procura o último ITypeString de uma string passada como parâmetro
        /// </summary>
        /// <param name="oTag"></param>
        /// <param name="members"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ITypeString FindLastMember(ITypeString oTag, string[] members, out int count)
        {
            ITypeString lastMember = oTag;
            ITypeString prevMember = null;

            count = 0;

            while (count < members.Length - 1)
            {
                DynamicVector vector = lastMember as DynamicVector;
                if (vector != null)
                {
                    // A dynamic vector is replaced by its sample element without consuming a
                    // member name, so the next pass looks the name up in the element.
                    lastMember = ((AbstractVector)vector).getSample();
                    continue;
                }

                // Only structured tags, or arrays whose current element is structured, can contain
                // members; anything else ends the walk.
                if (!(lastMember is TagManager))
                {
                    if (!(lastMember is AbstractVector) || !((lastMember as AbstractVector).Current is TagManager))
                    {
                        break;
                    }
                }

                //Procura o membro da tag atual
                prevMember = lastMember;
                lastMember = TagManager.FindMember(lastMember, members[count + 1], count + 1);

                // FindMember handing back the same object, or the vector's sample, means the name
                // did not resolve, and count is not advanced.
                if ((object)lastMember == (object)prevMember)
                {
                    break;
                }

                if (prevMember is AbstractVector && (object)lastMember == (object)(prevMember as AbstractVector).getSample())
                {
                    break;
                }

                count++;
            }

            return lastMember;
        }

        /// <summary>
        /// Drops every bracketed index, nested ones included. For example "a[1].b[x[2]]" becomes
        /// "a.b". A ']' with no open '[' is kept as ordinary text.
        /// </summary>
        private static string RemoveIndexes(string text)
        {
            int depth = 0;
            string output = "";

            for (int i = 0; i < text.Length; i++)
            {
                char current = text[i];
                if (current == '[')
                {
                    depth++;
                }
                else if (current == ']' && depth > 0)
                {
                    depth--;
                }
                else if (depth == 0)
                {
                    output += current;
                }
            }

            return output;
        }
    }
}
