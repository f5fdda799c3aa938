/*
 * Reads and writes XML and JSON files for callers that want the raw text, the values picked by an
 * XPath or JSONPath query, or a flat dictionary whose keys are paths into the document. Every file
 * method first checks ViewerTagManager.IsRunning and, when it is set, hands the call to a
 * FileServiceClients proxy and returns its answer. Otherwise it prefixes Paths.ProjectPath to a
 * relative path, checks the extension and does the work, and any exception inside its try block
 * becomes a RuntimeLogger error plus an empty or false result. For XML, XmlNodeToDictionary builds
 * keys with GetAttributesFilter and AddSiblingIndex, and XmlWriteDictionary turns such keys back
 * into elements through SetAttributesFromPath. For JSON, JsonTokenToDictionary produces dotted
 * keys with zero-based indexes, and BuildJsonFromDictionary rebuilds nested objects and arrays
 * from them. JsonParseToDictionary and GetJsonValue work on JSON text in memory with
 * System.Text.Json instead of Newtonsoft.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Holds no fields and every member is static, so calls share no state beyond the file system,
    /// the project path and the logger.
    /// </summary>
    [BriteDex]
    public class SVIntegration
    {
        /// <summary>
        /// Returns the whole file as text. It returns an empty string, and logs the cause, when the
        /// file is missing, has another extension or cannot be read.
        /// </summary>
        [DrasaLin("string XmlReadString(string path)", "SVFunctionLibrary_SVIntegration_XmlReadString")]
        public static string XmlReadString(string path)
        {
            String s = "";

            // When ViewerTagManager.IsRunning is true, the read goes through the
            // FileServiceClients proxy and none of the local checks below run. The proxy is closed
            // before its result is returned.
            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                s = proxy.XmlReadString(path);
                proxy.Close();
                return s;
            }

            try
            {
                // Quando o campo do FileDialog é preenchido com "path" absoluto ...
                if (Path.IsPathRooted(path))
                {
                    // Existence is checked here only for rooted paths. A relative path that points
                    // nowhere reaches File.ReadAllText, and its exception is caught below and
                    // logged as a generic error rather than as file-not-found.
                    if (!File.Exists(path))
                    {
                        String error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadString", path);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return s;
                    }
                }
                // ... quando o campo do FileDialog é preenchido com "path" relativo ...
                else
                {
                    // Plain concatenation adds no separator, so any separator needed must already
                    // end Paths.ProjectPath or start path.
                    path = Paths.ProjectPath + path;
                }
                String ext = Path.GetExtension(path);
                // The comparison is case-sensitive and accepts exactly two spellings, so "a.Xml"
                // is rejected. For rooted paths the file-not-found check above runs first and
                // wins.
                if (!(ext == ".xml" || ext == ".XML"))
                {
                    String error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadString", ".xml", ".XML");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return s;
                }
                // The text is returned as stored, with no XML parsing, so a malformed document is
                // still returned as a string.
                s = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                // Any exception, from path handling or reading, ends here with an empty result and
                // a logged message that carries the exception text.
                s = "";
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadString", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return s;
        }

        /// <summary>
        /// Flattens the document into path/value pairs. The key starts with the root name and its
        /// attribute filter, and each deeper level adds "/name", its attribute filter and, when
        /// siblings share name and attributes, a 1-based [n]. The value is the text found at that
        /// leaf. The result is empty when the file is missing, has another extension or fails to
        /// load.
        /// </summary>
        [DrasaLin("Dictionary<string, string> XmlReadDictionary(string path)", "SVFunctionLibrary_SVIntegration_XmlReadDictionary")]
        public static Dictionary<string, string> XmlReadDictionary(string path)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                d = proxy.XmlReadDictionary(path);
                proxy.Close();
                return d;
            }

            try
            {
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                // Unlike XmlReadString, existence is tested for relative paths too, and before the
                // extension, so a missing file with a wrong extension logs file-not-found.
                if (File.Exists(path))
                {
                    string ext = Path.GetExtension(path);

                    if (ext == ".xml" || ext == ".XML")
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path);
                        XmlNode nodes = doc.DocumentElement;

                        // The root key uses the unsorted filter, so attributes keep document
                        // order. For <Root a="1"> the prefix is Root[@a='1']; with no attributes
                        // it is just Root.
                        string rootNode = nodes.Name + GetAttributesFilter(nodes, false);

                        d = XmlNodeToDictionary(nodes, rootNode);
                    }
                    else
                    {
                        string error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadDictionary", ".xml", ".XML");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    }
                }
                else
                {
                    string error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadDictionary", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                // The returned dictionary is empty after any exception, for example the
                // ArgumentException that Dictionary.Add raises when two nodes produce the same
                // key.
                if (d.Count > 0)
                    d.Clear();

                string error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadDictionary", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }

            return d;
        }

        /// <summary>
        /// Evaluates node as an XPath expression against the whole document and returns one string
        /// per matching node, in the order SelectNodes yields them. An empty list means no match, a
        /// bad file or an exception, and each of these is logged.
        /// </summary>
        [DrasaLin("List<string> XmlReadNodes(string path, string node)", "SVFunctionLibrary_SVIntegration_XmlReadNodes")]
        public static List<string> XmlReadNodes(string path, string node)
        {
            // Inicializar a lista a ser devolvida pela função
            var list = new List<string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                list = proxy.XmlReadNodes(path, node);
                proxy.Close();
                return list;
            }

            try
            {
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                if (File.Exists(path))
                {
                    string ext = Path.GetExtension(path);

                    if (ext == ".xml" || ext == ".XML")
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path);
                        // An invalid XPath expression makes SelectNodes throw, and the catch below
                        // logs it and returns an empty list.
                        XmlNodeList selectedNodes = doc.SelectNodes(node);

                        if (selectedNodes.Count > 0)
                        {
                            foreach (XmlNode item in selectedNodes)
                            {
                                string innerXml = item.InnerXml;
                                string innerText = item.InnerText;

                                // Node com nodes filhos: devolve o conteúdo XML interno, um node por linha
                                if (innerXml != "" && item.ChildNodes.Cast<XmlNode>().Any(c => c.NodeType != XmlNodeType.Text))
                                {
                                    // Reparsing the node's outer XML with XElement gives child
                                    // nodes whose ToString is each child's markup. So
                                    // <B><C>1</C><D/></B> yields "<C>1</C>" and "<D />" joined by
                                    // CRLF. A CDATA or comment child also counts as non-text and
                                    // takes this branch.
                                    IEnumerable<XNode> childNodes = XElement.Parse(item.OuterXml).Nodes();
                                    list.Add(string.Join("\r\n", childNodes));
                                }
                                else
                                {
                                    // Text-only nodes, empty elements and attributes selected with
                                    // @name land here and return their text. An empty element
                                    // gives "".
                                    list.Add(innerText);
                                }
                            }
                        }
                        else
                        {
                            // A valid query that matches nothing is logged as a missing node and
                            // leaves the list empty.
                            string error = string.Format(StringTable.SVIntegration_Error_NodeNotExist, "SVIntegration.XmlReadNodes", node);
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        }
                    }
                    else // Extensão do ficheiro está incorreta
                    {
                        string error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadNodes", ".xml", ".XML");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    }
                }
                else // Ficheiro não existe
                {
                    string error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadNodes", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                if (list.Count > 0)
                    list.Clear();

                string error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadNodes", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }

            return list;
        }

        /// <summary>
        /// Returns name unchanged when count is 1; otherwise it appends a 1-based position among
        /// the siblings that share the same path key. The first call for a key stores count in
        /// nameCounts and each later call decrements it, so position = count - stored + 1. With
        /// count 3 the three calls give [1], [2] and [3]. nameCounts must be fresh for each parent,
        /// and XmlNodeToDictionary creates a new one on each call.
        /// </summary>
        private static string AddSiblingIndex(int count, string name, string path, ref Dictionary<string, int> nameCounts)
        {
            string p = name;
            if (count > 1)
            {
                if (!nameCounts.ContainsKey(path))
                    nameCounts.Add(path, count);
                else
                    nameCounts[path]--;

                p = name + "[" + (count - nameCounts[path] + 1) + "]";
            }

            return p;
        }

        private static string GetAttributesFilter(XmlNode n, bool v)
        {
            string s = "";

            List<string> attribList = new List<string>();
            // Text nodes are excluded by name before their attributes are read.
            if (n.Name != "#text")
            {
                if (n.Attributes != null && n.Attributes.Count > 0)
                {
                    foreach (XmlAttribute item in n.Attributes)
                    {
                        attribList.Add("@" + item.Name + "='" + item.Value + "'");
                    }

                    if (v)
                    {
                        // Ordenar ordem alfabética, para os mesmos atributos, dar o mesmo lugar
                        attribList.Sort();
                    }

                    s = "[" + String.Join(" and ", attribList) + "]";
                }
            }

            return s;
        }

        /// <summary>
        /// Recursively produces the pairs for everything below n, where curPath already holds n's
        /// own key. For &lt;Root&gt;&lt;B&gt;x&lt;/B&gt;&lt;B&gt;y&lt;/B&gt;&lt;E/&gt;&lt;/Root&gt;
        /// called with "Root", the two B elements share name and attributes, so they become
        /// Root/B[1] and Root/B[2]. Each recurses into its single text child, which stores x and y
        /// under those keys. E has no children and a null value, so Root/E maps to "".
        /// </summary>
        private static Dictionary<string, string> XmlNodeToDictionary(XmlNode n, string curPath)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            Dictionary<string, int> nameCounts = new Dictionary<string, int>();
            
            XmlNodeList childNodes = n.ChildNodes;
            // childCount covers every child node kind. Only an element whose single child is a
            // text node stores its text under its own key.
            int childCount = childNodes.Count;

            // For para todos as childnodes
            foreach (XmlNode item in childNodes)
            {
                string name = item.Name;
                string value = item.Value;

                // Verificar o valor que diz se tem text dentro da node
                if (name == "#text" && childCount == 1) 
                {
                    // Here curPath is the key of the element whose sole child is this text, so
                    // <B>x</B> maps B's key straight to x rather than to B/text().
                    d.Add(curPath, value);
                }
                else
                {
                    // Adicionar os atributos ao path 
                    var attributesText = name == "#text" ? "text()" : name;
                    // Mixed content names text nodes text(), so <B>x<C/>y</B> gives B/text()[1] =
                    // x, B/C = "" and B/text()[2] = y. The key uses the unsorted filter; the
                    // ordered form serves only to group siblings.
                    string curPathWithAttributes = attributesText + GetAttributesFilter(item, false);
                    var curPathWithAttributesOrdered = attributesText + GetAttributesFilter(item, true);
                    string childNodePath = curPath + "/" + curPathWithAttributes;

                    // Counts every child, the item itself included, whose name plus sorted
                    // attribute filter equals this one's. The total is at least 1, and a total of
                    // 1 means the sibling is unique and gets no index.
                    int totalSiblings = childNodes
                        .Cast<XmlNode>()
                        .Where(sibling => ((sibling.Name == "#text" ? "text()" : sibling.Name) + GetAttributesFilter(sibling, true)) == curPathWithAttributesOrdered).Count();

                    // The sorted form is the counter key, so siblings with the same attributes
                    // written in a different order share one numbering.
                    string pathCounter = AddSiblingIndex(totalSiblings, childNodePath, curPathWithAttributesOrdered, ref nameCounts);

                    if (item.HasChildNodes)
                    {
                        // Esse novo curPath serve como atualização do path na iteração, para tudo que estiver dentro dela
                        // Depois cada valor obtido vai ser o childNodePath, todos iguais, que vão acumulando e criando o path certo
                        Dictionary<string, string> result = XmlNodeToDictionary(item, pathCounter);
                        // Descendant keys already begin with pathCounter, so they are copied up
                        // unchanged. A repeated key makes Add throw, and the caller's catch
                        // handles it.
                        foreach (var incrementalPath in result)
                        {
                            d.Add(incrementalPath.Key, incrementalPath.Value);
                        }
                        // An element with children contributes only through its descendants and
                        // never stores a value under its own key at this level.
                        continue;
                    }

                    // Se for fim de ramo e tiver valor, adiciona, se não, fica vazio a string
                    if (value != null)
                    {
                        // Text-like leaves carry a Value here. Element leaves have a null Value
                        // and map to "".
                        d.Add(pathCounter, value);
                    }
                    else
                    {
                        d.Add(pathCounter, "");
                    }
                }
            }

            // Node sem childNodes, sem text, vazia
            if (childCount == 0)
            {
                // Only the root can reach this with no children, because the loop recurses only
                // into children that have child nodes. For <Root/> the result is Root = "".
                d.Add(curPath, "");
            }

            return d;
        }

        private static void SetAttributesFromPath(string path, ref XmlDocument doc, ref XmlElement newChildNode)
        {
            if (path.Contains('['))
            {
                int startIndex = path.IndexOf('[');
                int endIndex = path.IndexOf(']');
                // A segment with '[' but no ']' adds no attributes.
                if (startIndex != -1 && endIndex != -1)
                {
                    string terms = path.Substring(startIndex + 1, endIndex - startIndex - 1);
                    // Um índice numérico (ex: [2]) não gera atributos
                    if (!int.TryParse(terms, out startIndex))
                    {
                        // Every @ and single quote in the group is removed before the group is
                        // split into terms on " and ".
                        terms = terms.Replace("@", "").Replace("'", "");
                        string[] termsArray = terms.Split(" and ");
                        for (int i = 0; i < termsArray.Length; i++)
                        {
                            string attrib = termsArray[i];
                            // Parsing stops at the first term without '='; terms after it are not
                            // read.
                            if (attrib.Contains('='))
                            {
                                string[] attribSplit = attrib.Split('=');
                                XmlAttribute xmlAttribute = doc.CreateAttribute(attribSplit[0]);
                                xmlAttribute.Value = attribSplit[1];
                                newChildNode.Attributes.Append(xmlAttribute);
                            }
                            else
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes xml to the file verbatim, creating or overwriting it, and returns true on
        /// success. The text is not parsed or checked as XML.
        /// </summary>
        [DrasaLin("bool XmlWriteString(string path, string xml)", "SVFunctionLibrary_SVIntegration_XmlWriteString")]
        public static bool XmlWriteString(string path, string xml)
        {
            Boolean written = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                written = proxy.XmlWriteString(path, xml);
                proxy.Close();
                return written;
            }

            try
            {
                // The extension is checked before the path is resolved, because prefixing the
                // project path does not change it.
                string ext = Path.GetExtension(path);
                if (!(ext == ".xml" || ext == ".XML"))
                {
                    written = false;
                    string error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlWriteString", ".xml", ".XML");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return false;
                }

                // Quando o campo do FileDialog é preenchido com "path" relativo ...
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                // This is taken before writing because after WriteAllText the file exists, and the
                // creation notice below could no longer be told apart from an overwrite.
                bool fileExists = File.Exists(path);
                if (!fileExists)
                {
                    // Verificar se nome do ficheiro não começa ou acaba em espaço, logo não é válido
                    String fileName = Path.GetFileNameWithoutExtension(path);
                    // Only the name of a new file is tested for leading or trailing spaces.
                    // Overwriting an existing file with such a name goes ahead.
                    if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                    {
                        written = false;
                        String error = string.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.XmlWriteString", "XML");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return false;
                    }
                }

                // A missing directory makes WriteAllText throw; no folders are created, and the
                // catch returns false.
                File.WriteAllText(path, xml);

                // Creating a file is logged at Info level, not as an error.
                if (!fileExists)
                {
                    String error = string.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.XmlWriteString", "XML", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                written = false;
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlWriteString", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return written;
        }

        /// <summary>
        /// Rebuilds an XML document from '/'-separated keys and writes it with a UTF-8 declaration,
        /// replacing any existing file. Each segment names an element, optionally followed by [...]
        /// attributes or an index. Keys sharing a prefix share elements: {"Root/B[1]": "x",
        /// "Root/B[2]": "y"} gives
        /// &lt;Root&gt;&lt;B&gt;x&lt;/B&gt;&lt;B&gt;y&lt;/B&gt;&lt;/Root&gt;, since the two are
        /// different path strings while both create &lt;B&gt;. Elements appear in the order the
        /// dictionary yields its keys, not by the numbers in brackets.
        /// </summary>
        [DrasaLin("bool XmlWriteDictionary(string path, Dictionary<string, string> xml)", "SVFunctionLibrary_SVIntegration_XmlWriteDictionary")]
        public static bool XmlWriteDictionary(string path, Dictionary<string, string> xml)
        {
            Boolean written = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                written = proxy.XmlWriteDictionary(path, xml);
                proxy.Close();
                return written;
            }

            try
            {
                string ext = Path.GetExtension(path);
                if (!(ext == ".xml" || ext == ".XML"))
                {
                    written = false;
                    String error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlWriteDictionary", ".xml", ".XML");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return false;
                }

                // Quando o campo do FileDialog é preenchido com "path" relativo ...
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                bool fileExists = File.Exists(path);
                if (!fileExists)
                {
                    // Verificar se nome do ficheiro não começa ou acaba em espaço, logo não é válido
                    String fileName = Path.GetFileNameWithoutExtension(path);
                    if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                    {
                        String error = string.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.XmlWriteDictionary", "XML");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return false;
                    }
                }

                // Criar estrutura base do XML e adicionar declaração XML
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmldecl);
                // Maps each cumulative key prefix, brackets included, to the element created for
                // it, so later keys reuse parents instead of duplicating them. It lives across all
                // keys of one call.
                Dictionary<string, XmlElement> createdNodes = new Dictionary<string, XmlElement>();

                // Ciclo For para criar os nodes a partir dos paths passados
                foreach (var item in xml)
                {
                    // Ex: RootFolder/BuildRecipes/PlantID[index=1]/text() 
                    // Queremos saber qual é o primeiro RootFolder, depois o primeiro BuildRecipes e depois o primeiro PlantID, verificando so o indice 1
                    string[] folderIdArray = item.Key.Split('/');
                    int len = folderIdArray.Length;

                    // Variaveis para verificar o que estao a criar e criar o path para futuros nodes ( RootFolder, depois RootFolder/BuildRecipes e depois RootFolder/BuildRecipes/PlantID)
                    string currentPath = "";
                    // itemPath trails currentPath by one segment, so at each step it is the
                    // parent's key in createdNodes. For the first segment it is "", which is never
                    // a key, so that element goes to the document itself.
                    string itemPath = "";

                    // Para cada node a partir do split, ex: RootFolder e depois BuildRecipes
                    for (int i = 0; i < len; i++)
                    {
                        string pathSegment = folderIdArray[i];

                        // Verificar e concatenar o path
                        if (string.IsNullOrEmpty(currentPath))
                        {
                            currentPath = pathSegment;
                        }
                        else
                        {
                            currentPath = currentPath + "/" + pathSegment;
                        }

                        // A segment built earlier is skipped, but itemPath still advances below so
                        // the next segment finds its parent.
                        if (!createdNodes.ContainsKey(currentPath))
                        {
                            // acaba a node RootFolder e neste caso começa a criar a BuildRecipes, logo a split vai ter o itemPath=RootFolder e o currentPath=RootFolder/BuildRecipes
                            bool itemExists = createdNodes.TryGetValue(itemPath, out XmlElement currentNode);

                            bool ifThereIsNode = pathSegment.Contains('[');
                            // The tag name is the text before the first '['. So "text()[2]"
                            // reduces to "text()", and positional text keys from XmlReadDictionary
                            // are recognised.
                            string tagName = ifThereIsNode ? pathSegment.Substring(0, pathSegment.IndexOf('[')) : pathSegment; // Tagname é BuildRecipes na primeira passagem

                            // Caso a key seja "z/text()", apenas avaliar no valor (xml[item.Key] = "valor do z")
                            if (tagName != "text()")
                            {
                                string[] tagNameNoNamespace = tagName.Contains(':') ? tagName.Split(':') : new string[] { tagName }; // Aqui seria utilizado para nodes com prefixo do namespace pára haver organização do path, o qual não precisa para o nosso proposito
                                // For a prefixed name only the part after the first ':' is kept,
                                // so ns:Tag is created as an element named Tag with no namespace.
                                string tagNameFinal = tagNameNoNamespace.Length > 1 ? tagNameNoNamespace[1] : tagNameNoNamespace[0]; // Caso tenha prefixo, retira o prefixo para pode ser feita a adição desta forma pelo serviço do Kernel
                                var newChildNode = doc.CreateElement("", tagNameFinal, ""); // Cria child nodes (First = RootFolder; Afterwards = BuildFolders ...)

                                // Ao invés de usar os valores dos indices da recipe e causar problemas, utilizam-se os indices dos atributos do path

                                // Se tiver '[', ex: BuildRecipes[index=1] = indice 1, percebe se tem atributos, sendo este caso do atributo "index = 1"
                                if (ifThereIsNode)
                                {
                                    SetAttributesFromPath(pathSegment, ref doc, ref newChildNode);
                                }

                                // Se o loop estiver a diminuir, isto é, o que estiver no path é o mais dentro possivel, então põe o valor dentro da node
                                if (i == len - 1)
                                {
                                    // Only the last segment of a key receives the value;
                                    // intermediate elements get content only through other keys.
                                    newChildNode.InnerText = item.Value;
                                }

                                // Se ja passou pela primeira node, ou seja, está no filho do root, faz a adição da nova node ao node root ou parent, dependendo no nivel do loop for
                                if (itemExists)
                                {
                                    currentNode.AppendChild(newChildNode);
                                }
                                // Se nao, faz a adição da nova node como root no ficheiro XML
                                else
                                {
                                    // The first segment of every key lands here. A key whose first
                                    // segment differs from the existing root makes XmlDocument
                                    // reject a second document element, and that exception makes
                                    // the method return false.
                                    doc.AppendChild(newChildNode);
                                }

                                // Adiciona a node ao dicionario criado em cima, para colocar valores dentro, após isto, passa para a proxima e faz o mesmo que em cima
                                createdNodes.Add(currentPath, newChildNode);
                            }
                            // Tratamento caso o path acaba em "text()", ex: RootFolder/BuildRecipes[index=1]/text/ -> Nao cria node, apenas adiciona o value ao parent, com "InnerText"
                            else
                            {
                                if (itemExists)
                                {
                                    // A text() segment never becomes an element. Its value is
                                    // appended as a text node to the parent, so several text()[n]
                                    // keys rebuild mixed content in key order, and with no parent
                                    // nothing is added.
                                    XmlText newChildText = doc.CreateTextNode(item.Value);
                                    currentNode.AppendChild(newChildText);
                                }

                                // Entre em situação termina por aqui
                                break;
                            }
                        }

                        // Atualizar path em cada iteração
                        if (string.IsNullOrEmpty(itemPath))
                        {
                            // itemPath grows with the raw segment, brackets included, so it
                            // matches the keys stored in createdNodes.
                            itemPath = pathSegment;
                        }
                        else
                        {
                            itemPath = itemPath + "/" + pathSegment;
                        }
                    }
                }

                // Guardar o ficheiro XML no path desejado
                doc.Save(path);

                // fileExists was read before Save, so only a newly created file is announced.
                if (!fileExists)
                {
                    String error = string.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.XmlWriteDictionary", "XML", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                written = false;
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlWriteDictionary", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return written;
        }


        // --------------------------------- XML ---------------------------------

        // --------------------------------- JSON --------------------------------

        [DrasaLin("string JsonReadString(string path)", "SVFunctionLibrary_SVIntegration_JsonReadString")]
        public static string JsonReadString(string path)
        {
            // Follows the same steps as XmlReadString for .json or .JSON files. It returns the
            // whole text unparsed, or "" on any failure.
            String s = "";

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                s = proxy.JsonReadString(path);
                proxy.Close();
                return s;
            }

            try
            {
                // Quando o campo do FileDialog é preenchido com "path" absoluto ...
                if (Path.IsPathRooted(path))
                {
                    // As in XmlReadString, only rooted paths are checked for existence before
                    // reading.
                    if (!File.Exists(path))
                    {
                        String error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadString", path);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return s;
                    }
                }
                // ... quando o campo do FileDialog é preenchido com "path" relativo ...
                else
                {
                    path = Paths.ProjectPath + path;
                }
                String ext = Path.GetExtension(path);
                // Case-sensitive: "a.Json" is refused with the invalid-extension message.
                if (!(ext == ".json" || ext == ".JSON"))
                {
                    String error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadString", ".json", ".JSON");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return s;
                }
                s = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                s = "";
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadString", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return s;
        }

        /// <summary>
        /// Flattens a JSON file into dotted keys with zero-based array indexes. For
        /// {"A":{"B":[1,null]},"C":{}} the result is A.B[0] = "1", A.B[1] = "undefined" and C = "".
        /// It is empty on a missing file, a wrong extension or a parse error.
        /// </summary>
        [DrasaLin("Dictionary<string, string> JsonReadDictionary(string path)", "SVFunctionLibrary_SVIntegration_JsonReadDictionary")]
        public static Dictionary<string, string> JsonReadDictionary(string path)
        {
            // Inicializar o dicionário a ser devolvido pela função
            var d = new Dictionary<string, string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                d = proxy.JsonReadDictionary(path);
                proxy.Close();
                return d;
            }

            try
            {
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                // Verificar se o ficheiro JSON existe
                if (File.Exists(path))
                {
                    // Existence is tested before the extension, as in XmlReadDictionary. The whole
                    // file is parsed with Newtonsoft and flattened from a null parent path, so
                    // top-level keys carry no prefix.
                    string ext = Path.GetExtension(path);

                    // Verifica se a extensão do ficheiro está incorreta
                    if (ext == ".json" || ext == ".JSON")
                    {
                        // Parsear a string JSON (Read) como um objeto da Newtonsoft
                        var parsedAsJson = JToken.Parse(File.ReadAllText(path));
              
                        // e converter este objeto para o dicionário pretendido (key/value):
                        d = JsonTokenToDictionary(parsedAsJson, null);

                    }
                    else // Extensão do ficheiro está incorreta
                    {
                        string error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadDictionary", ".json", ".JSON");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    }
                }
                else // Ficheiro não existe
                {
                    string error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadDictionary", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                }
                     
            }
            catch (Exception ex)
            {
                // Any exception leaves the returned dictionary empty. This includes a parse error
                // and the ArgumentException raised when two entries flatten to the same key.
                if (d.Count > 0)
                    d.Clear();

                string error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadDictionary", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }

            return d;
        }

        /// <summary>
        /// Applies node as a Newtonsoft JSONPath query and returns the match as strings. A
        /// container with two or more children gives one string per child; any other match gives a
        /// single string. The list is empty when nothing matches or on failure.
        /// </summary>
        [DrasaLin("List<string> JsonReadNodes(string path, string node)", "SVFunctionLibrary_SVIntegration_JsonReadNodes")]
        public static List<string> JsonReadNodes(string path, string node)
        {
            // Inicializar a lista a ser devolvida pela função
            var list = new List<string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                list = proxy.JsonReadNodes(path, node);
                proxy.Close();
                return list;
            }

            try
            {
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                if (File.Exists(path))
                {
                    string ext = Path.GetExtension(path);

                    if (ext == ".json" || ext == ".JSON")
                    {
                        // SelectToken returns null when nothing matches and throws when the path
                        // matches more than one token. The catch below logs that exception.
                        JToken jsonRead = JToken.Parse(File.ReadAllText(path)).SelectToken(node);

                        if (jsonRead is not null) 
                        {
                            // Count() counts direct children: an array's elements, an object's
                            // properties, and zero for a plain value, so a scalar match takes the
                            // else branch. For [1,"a",{"x":1}] the list is "1", "a" and the
                            // object's indented JSON text; an object's properties are each
                            // rendered as "name": value.
                            if (jsonRead.Count() > 1)
                            {
                                foreach (var item in jsonRead.ToList())
                                {
                                    if (item is JValue value) // é primitivo
                                    {
                                        var val = value.Value;
                                        if (val is null)
                                        {
                                            // A JSON null becomes the literal "undefined", as in
                                            // the dictionary readers. Other scalars use .NET
                                            // ToString, so true becomes "True".
                                            list.Add("undefined");
                                        }
                                        else
                                        {
                                            list.Add(val.ToString());
                                        }
                                        
                                    }
                                    else
                                        list.Add(item.ToString());
                                }
                            }
                            else
                            {
                                // Zero or one child: a scalar match yields its value.
                                if (jsonRead is JValue value)
                                {
                                    var val = value.Value;
                                    if (val is null)
                                    {
                                        list.Add("undefined");
                                    }
                                    else
                                    {
                                        list.Add(val.ToString());
                                    }
                                }
                                else
                                {
                                    // A container with exactly one child yields that child's text,
                                    // so [7] gives "7" and {"x":1} gives the property text "x": 1.
                                    // An empty array or object gives "".
                                    var children = jsonRead.ToList();
                                    list.Add(children.Count == 0 ? "" : children[0].ToString());
                                }
                            }
                        }
                        else
                        {
                            // A null from SelectToken means no token matched; this is logged and
                            // the list stays empty.
                            string error = string.Format(StringTable.SVIntegration_Error_NodeNotExist, "SVIntegration.JsonReadNodes", node);
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        }                
                    }
                    else // Extensão do ficheiro está incorreta
                    {
                        string error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadNodes", ".json", ".JSON");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    }
                }
                else // Ficheiro não existe
                {
                    string error = string.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadNodes", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                if (list.Count > 0)
                    list.Clear();

                string error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadNodes", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }

            return list;
        }

        /// <summary>
        /// Writes json verbatim, without parsing it as JSON, in the same way as XmlWriteString does
        /// for XML. New file names with leading or trailing spaces are refused, and creating a file
        /// is logged at Info level.
        /// </summary>
        [DrasaLin("bool JsonWriteString(string path, string json)", "SVFunctionLibrary_SVIntegration_JsonWriteString")]
        public static bool JsonWriteString(string path, string json)
        {
            Boolean written = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                written = proxy.JsonWriteString(path, json);
                proxy.Close();
                return written;
            }

            try
            {
                string ext = Path.GetExtension(path);
                if (!(ext == ".json" || ext == ".JSON"))
                {
                    written = false;
                    String error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonWriteString", ".json", ".JSON");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return false;
                }

                // Quando o campo do FileDialog é preenchido com "path" relativo ...
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                bool fileExists = File.Exists(path);
                if (!fileExists)
                {
                    // Verificar se nome do ficheiro não começa ou acaba em espaço, logo não é válido
                    String fileName = Path.GetFileNameWithoutExtension(path);
                    if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                    {
                        written = false;
                        String error = string.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.JsonWriteString", "JSON");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return false;
                    }
                }

                File.WriteAllText(path, json);

                if (!fileExists)
                {
                    String error = string.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.JsonWriteString", "JSON", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                written = false;
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonWriteString", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return written;
        }

        /// <summary>
        /// Builds a JSON object from dotted keys with BuildJsonFromDictionary and writes it
        /// indented, replacing any existing file. Every value is written as a JSON string, so
        /// {"A.n": "1"} produces {"A": {"n": "1"}} with the number quoted.
        /// </summary>
        [DrasaLin("bool JsonWriteDictionary(string path, Dictionary<string, string> json)", "SVFunctionLibrary_SVIntegration_JsonWriteDictionary")]
        public static bool JsonWriteDictionary(string path, Dictionary<string, string> json)
        {
            Boolean written = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients proxy = new FileServiceClients();
                written = proxy.JsonWriteDictionary(path, json);
                proxy.Close();
                return written;
            }

            try
            {
                string ext = Path.GetExtension(path);
                if (!(ext == ".json" || ext == ".JSON"))
                {
                    written = false;
                    String error = string.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonWriteDictionary", ".json", ".JSON");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    return false;
                }

                // Quando o campo do FileDialog é preenchido com "path" relativo ...
                if (!Path.IsPathRooted(path))
                {
                    path = Paths.ProjectPath + path;
                }

                bool fileExists = File.Exists(path);
                if (!fileExists)
                {
                    // Verificar se nome do ficheiro não começa ou acaba em espaço, logo não é válido
                    String fileName = Path.GetFileNameWithoutExtension(path);
                    if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                    {
                        String error = string.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.JsonWriteDictionary", "JSON");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                        return false;
                    }
                }

                // createdNodes and jsonObj start empty on each call and are filled in place by the
                // builder. The JSON is built fully in memory before anything is written, so a
                // failure while building leaves the file untouched.
                var createdNodes = new Dictionary<string, JToken>();
                JObject jsonObj = new JObject();

                BuildJsonFromDictionary(json, ref createdNodes, ref jsonObj);

                // Guardar o ficheiro JSON no path desejado
                File.WriteAllText(path, jsonObj.ToString());

                if (!fileExists)
                {
                    String error = string.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.JsonWriteDictionary", "JSON", path);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }
            catch (Exception ex)
            {
                written = false;
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonWriteDictionary", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }
            return written;
        }

        /// <summary>
        /// Parses JSON text with System.Text.Json and returns only its top-level properties. Null
        /// or empty input returns an empty dictionary without logging. Input that is not an object
        /// throws in AsObject and is logged.
        /// </summary>
        [DrasaLin("Dictionary<string, string> JsonParseToDictionary(string json)", "SVFunctionLibrary_SVIntegration_JsonParseToDictionary")]
        public static Dictionary<string, string> JsonParseToDictionary(string json)
        {
            var returnDictionary = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(json))
                return returnDictionary;

            try
            {
                var parsedObject = System.Text.Json.Nodes.JsonNode.Parse(json)!.AsObject();

                foreach (var property in parsedObject)
                {
                    // A JSON null has a null Value, and ?? turns it into "undefined". A string
                    // value's ToString has no quotes, and a nested array or object becomes its
                    // JSON text. For {"a":"x","b":null} the result is a = x, b = undefined.
                    returnDictionary.Add(property.Key, property.Value?.ToString() ?? "undefined");
                }
            }
            catch(Exception ex)
            {
                String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonParseToDictionary", ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Returns, as ToString text, the value of the first top-level property whose name matches
        /// key ignoring case. It returns "" when json is null or empty, when the key is absent
        /// (logged as no-key), or when parsing fails.
        /// </summary>
        [DrasaLin("string GetJsonValue(string key, string json)", "SVFunctionLibrary_SVIntegration_GetJsonValue")]
        public static string GetJsonValue(string key, string json)
        {
            string returnValue = String.Empty;
   
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    var jsonObj = System.Text.Json.Nodes.JsonNode.Parse(json)!.AsObject();

                    bool keyExists = false;
                    foreach (var item in jsonObj)
                    {
                        // The case-insensitive match means that with properties "Id" and "ID" the
                        // earlier one is returned and the loop stops there.
                        if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                        {
                            keyExists = true;
                            // A property whose value is JSON null has a null Value, so ToString
                            // throws here. The catch logs it and the result stays "".
                            returnValue = item.Value!.ToString();
                            break;
                        }
                    }

                    // This is logged only when no property matched. A match whose value is an
                    // empty string is returned without any message.
                    if (!keyExists)
                    {
                        String error = string.Format(StringTable.SVIntegration_GetJsonValue_NoKey, key);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                    }
                }
                catch(Exception ex)
                {
                    String error = string.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.GetJsonValue", ex.Message);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, error);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Recursive flattener that accepts either a JToken or a KeyValuePair produced by
        /// enumerating a JObject; parentPath is the key built so far, null at the top. Properties
        /// add ".name" (no dot at the top), and array elements add "[i]" from 0. Scalars are stored
        /// under the current path, with null as "undefined", and empty arrays or objects as "". For
        /// {"A":[{"B":1}]}: A's element gets "A[0]", its property builds "A[0].B", and the value
        /// stores "1".
        /// </summary>
        private static Dictionary<string, string> JsonTokenToDictionary(object itemMain, string parentPath)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // [Recipes] -> {}
            if (itemMain is KeyValuePair<string, JToken> jsonProperty)
            {
                // Enumerating a JObject yields KeyValuePair<string, JToken> entries, which is why
                // properties arrive in this form rather than as JProperty.
                var (key, item) = jsonProperty;

                if (item is JArray itemArray) // PLantID[]
                {
                    // A null parent means a top-level property, so no leading dot is added.
                    string childPath = (parentPath is null ? "" : parentPath + ".") + key;

                    if (itemArray.Count == 0) // PlantID("PlantID":[])
                    {
                        dic.Add(childPath, "");
                    }
                    else
                    {
                        for (int i = 0; i < itemArray.Count; i++) // Qntd de [][]
                        {
                            foreach (KeyValuePair<string, string> pair in JsonTokenToDictionary(itemArray[i], childPath + "[" + i + "]"))
                            {
                                dic.Add(pair.Key, pair.Value);
                            }
                        }
                    }
                }
                else if (item is JObject itemObj) // ItemKey{}
                {
                    string childPath = (parentPath is null ? "" : parentPath + ".") + key; // Nome da var

                    // An empty object or array property still produces an entry, so {"C":{}} keeps
                    // C with value "".
                    if (itemObj.Count == 0)
                    {
                        dic.Add(childPath, ""); // AbasPlant("AbasPlant":[]) or AbasPlant(sem valor)
                    }
                    else
                    {
                        foreach (var property in itemObj)
                        {
                            foreach (KeyValuePair<string, string> pair in JsonTokenToDictionary(property, childPath))
                            {
                                dic.Add(pair.Key, pair.Value);
                            }
                        } 
                    }
                }
                else if (item is JValue itemVal) // ItemId:ItemUnit
                {
                    string childPath = (parentPath is null ? "" : parentPath + ".") + key; // Nome da var

                    var customValue = itemVal.Value;
                    if (customValue == null)
                    {
                        dic.Add(childPath, "undefined");
                    }
                    else
                    {
                        // Uses .NET ToString of the underlying value, so true becomes "True".
                        dic.Add(childPath, customValue.ToString());
                    }

                }
            }
            else if (itemMain is JArray jarray) // Array simples [1, 2, 3, 4]
            {
                // A bare array with a null parent is the document root. An empty one adds nothing,
                // and its elements get keys that start directly with "[0]", because concatenating
                // null yields an empty string.
                if (jarray.Count == 0)
                {
                    if (parentPath != null)
                        dic.Add(parentPath, ""); 
                }
                else
                {
                    for (int i = 0; i < jarray.Count; i++)
                    {
                        foreach (var pair in JsonTokenToDictionary(jarray[i], parentPath + "[" + i + "]")) 
                        {
                            dic.Add(pair.Key, pair.Value);
                        }
                    }
                }
            }
            else if (itemMain is JObject jobj) // Objeto simples {"A":1, "B":2}
            {
                // An empty object adds its path with "" unless it is the root, where parentPath is
                // null and nothing is added; an empty object inside an array, as in [{}], stores
                // "[0]" = "".
                if (jobj.Count == 0)
                {
                    if (parentPath != null) 
                        dic.Add(parentPath, "");
                }
                else
                {
                    foreach (var property in jobj)
                    {
                        // Each property is passed with the unchanged parentPath, because the
                        // KeyValuePair branch appends the dotted name.
                        foreach (var pair in JsonTokenToDictionary(property, parentPath))
                        {
                            dic.Add(pair.Key, pair.Value);
                        }
                    }
                }
            }
            else if (itemMain is JValue jval) // Valor simples "plantID"
            {
                // A scalar document such as a bare 5 has no key to store under and yields an empty
                // dictionary. Array elements reach here with their [i] path.
                if (parentPath != null)
                {
                    var customValue = jval.Value;
                    if (customValue == null)
                    {
                        dic.Add(parentPath, "undefined");
                    }
                    else
                    {
                        dic.Add(parentPath, customValue.ToString());
                    }
                }
            }

            return dic;
        }

        // Ciclo For para criar os nodes a partir dos paths passados
        private static void BuildJsonFromDictionary(
            Dictionary<string, string> json, 
            ref Dictionary<string, JToken> createdNodes,
            ref JObject jsonObj)
        {
            // Rebuilds the shape that JsonTokenToDictionary flattens. Each key is split on '.',
            // its segments are walked left to right, and createdNodes maps each cumulative path,
            // brackets included, to the token built for it, so keys sharing a prefix share
            // parents. Array positions come from first appearance, not from the index text. With
            // A[0].B = x then A[1].B = y, the first key creates property A holding an array and
            // appends an object with B = x; the second finds A's array on jsonObj and appends
            // another, giving {"A":[{"B":"x"},{"B":"y"}]}.
            foreach (KeyValuePair<string, string> pair in json)
            {
                //RootFolder.BuildRecipes.BuildRecipe[0].PlantID.index
                string[] itemIdArray = pair.Key.Split('.');
                int itemLen = itemIdArray.Length;

                // currentPath is the key of the node being handled and prevPath the key of its
                // parent. Both restart for each dictionary entry and grow in the same way,
                // prevPath one step behind.
                string? currentPath = null;
                string? prevPath = null;
                // Para cada node a partir do split, ex: RootFolder e depois BuildRecipes e depois BuildRecipe 
                for (int i = 0; i < itemLen; i++)
                {
                    // Por alguma razão quando a key tem [ ] dá problemas na separação da key, daí tirar o [ da key e da volta novamente ao valor da key correta depois
                    string[] keyArray = itemIdArray[i].Split('[');
                    // Splitting on '[' separates the name from each index: "B[0][1]" gives B, "0]"
                    // and "1]", so brSplit is 3. Each piece after the first still carries its
                    // closing bracket, which is why only "[" is added back.
                    string key = keyArray[0];
                    string keyWithBrackets = key;

                    int brSplit = keyArray.Length; // Número de [
                    int brackets = 1;
                    // Runs once for a segment with no bracket or one index, and once per index
                    // otherwise. Each pass extends keyWithBrackets by one more [n] and treats it
                    // as a node of its own, so B[0][1] = v creates property B with an array, an
                    // inner array for [0], and v inside that for [1].
                    do
                    {
                        // keyBeingChecked is the text before this pass's newest bracket. On the
                        // first pass that is the bare name under which the array property is
                        // looked up.
                        string keyBeingChecked = keyWithBrackets;
                        if (brSplit > 1)
                        {
                            keyWithBrackets += "[" + keyArray[brackets];
                        }

                        if (currentPath == null)
                        {
                            currentPath = keyWithBrackets;
                        }
                        else
                        {
                            // Later passes over the same segment append only the new [n], so
                            // currentPath becomes "B[0][1]" and not "B[0].B[0][1]".
                            if (brackets > 1)
                            {
                                currentPath += "[" + keyArray[brackets];
                            }
                            else
                            {
                                currentPath += "." + keyWithBrackets;
                            }
                        }

                        // A path built by an earlier entry is reused; only new paths create
                        // tokens.
                        if (!createdNodes.ContainsKey(currentPath))
                        {
                            JToken newNode = null;
                            JToken? parent = null;
                            // The parent is found by prevPath. It stays null on the first pass of
                            // a key, which sends that node to the top-level jsonObj below.
                            if (prevPath is not null)
                                createdNodes.TryGetValue(prevPath, out parent);

                            // Caso de ter [ e ]
                            if (keyWithBrackets.Contains('[') && parent is not JArray)
                            {
                                JObject? itemBack;
                                if (parent is JObject firstObj)
                                {
                                    itemBack = firstObj;
                                }
                                else if (parent is JProperty firstItemKeyProper && firstItemKeyProper.Value is JObject propertyObj)
                                {
                                    itemBack = propertyObj;
                                }
                                else 
                                    itemBack = jsonObj;

                                // On a name's first bracket, the array is looked up by bare name
                                // on the enclosing object: jsonObj at the top, or the object held
                                // by a parent property. If it is absent, a property holding an
                                // empty array is added and recorded under the path without its
                                // last [n], "A" for "A[0]". If it is present, the existing array
                                // becomes the parent, so A[1] appends to the array that A[0]
                                // created.
                                if (!itemBack.TryGetValue(keyBeingChecked, out JToken? existingArray))
                                {
                                    var keyRemovedBrackets = currentPath.Substring(0, currentPath.LastIndexOf("["));
                                    var arrayProperty = new JProperty(key, new JArray());
                                    itemBack.Add(arrayProperty);
                                    parent = arrayProperty;
                                    createdNodes.Add(keyRemovedBrackets, arrayProperty);
                                }
                                else
                                {
                                    parent = existingArray;
                                }
                            }

                            // A parent property that holds an object receives a named child: the
                            // value itself on the last segment, or an empty object when deeper
                            // segments follow.
                            if (parent is JProperty jProperty) // ("FirstEntry": {ValueObj}/["valor"])
                            {
                                if (jProperty.Value is JObject objVal) // ("FirstEntry": {ValueObj})
                                {
                                    if (i == itemLen - 1) // Se for o ultimo (prop=valor(path))
                                    {
                                        newNode = new JProperty(keyWithBrackets, new JValue(pair.Value)); // "ItemUnit": "PlantID[1]/FirstEntry/ValueObj/ItemUnit" = "Tipo"
                                    }
                                    else
                                    {
                                        newNode = new JProperty(keyWithBrackets, new JObject()); // "FirstEntry": {ValueObj} -> "FirstEntry": {"ValueObj": {}}
                                    }

                                    objVal.Add(newNode);
                                }
                                else if (jProperty.Value is JArray arrVal) // ("FirstEntry": [])
                                {
                                    // A parent property holding an array receives an unnamed
                                    // element. That element is another array while more indexes of
                                    // this segment remain, the value on the final index of the
                                    // final segment, and otherwise an object for the next
                                    // segment's properties.
                                    if (brackets != brSplit - 1)
                                    {
                                        newNode = new JArray(); // Recipes[RefIndex[0]] -> "RecipeVarsN": [{}] -> quero RefIndex[0], vai ser assim [[]] -> cria [ ] e depois no proximo loop do for, vai adicionar []
                                    }
                                    else if (i == itemLen - 1) // Se for o ultimo, ("FirstEntry": ["Valor"])
                                    {
                                        newNode = new JValue(pair.Value); // RecipeVarsN[RefIndex[0]]/ValueObj/ItemUnit -> "RecipeVarsN": [["tipo"]] -> RecipeVarsN[RefIndex[0]], cria [ ] e valor "Tipo" em baixo
                                    }
                                    else
                                    {
                                        newNode = new JObject();
                                    }

                                    arrVal.Add(newNode);
                                }
                            }
                            else if (parent is JObject objParent) // Se o node pai for objeto, adiciona formatado falta: ValueObj/ItemUnit
                            {
                                // An object parent, such as an array element, receives a named
                                // property. Here keyWithBrackets is the bare name whenever the
                                // segment had no index.
                                if (i == itemLen - 1)
                                {
                                    newNode = new JProperty(keyWithBrackets, new JValue(pair.Value)); // "PlantID": [...] -> PlantID[1]/FirstEntry/ValueObj/ItemUnit -> PlantID[1] como parent, mete a primeira var aqui, neste caso "FirstEntry"
                                }
                                else
                                {
                                    newNode = new JProperty(keyWithBrackets, new JObject()); // "RecipeVarsN": [{SelectedPlantIDData: {}}] -> quero RecipeVarsN[RefIndex[0]]/ValueObj/PlantID[RefIndex[0]] é object, porque já utilizou o RefIndex e em baixo vai ser prop
                                }

                                objParent.Add(newNode);
                            }
                            else if (parent is JArray arrParent) // Se o node pai for array, adiciona formatado [indice] falta: RecipeVarsN[RefIndex[0]]/ValueObj/PlantID[RefIndex[0]]
                            {
                                // Makes the same choice as for an array held by a property,
                                // applied when the parent token is the array itself: an existing
                                // array found by name, or an inner array created by an earlier
                                // [n].
                                if (brackets != brSplit - 1)
                                {
                                    newNode = new JArray(); // falta: ValueObj/ItemUnit, logo nao é valor, adiciona array: Recipes[RefIndex[0]]/RecipeVarsN/ValueObj/ItemUnit/ -> cria [ ] e depois cria outro quando o for avança, passando pelo outro if/else
                                }
                                else if (i == itemLen - 1)
                                {
                                    newNode = new JValue(pair.Value); // RecipeVarsN[RefIndex[0]]/ValueObj/ItemUnit -> PlantID[1] como parent, cria valor, visto que ja passou por todos atributos
                                }
                                else
                                {
                                    newNode = new JObject(); // falta: RefIndex[0]]/ValueObj/ItemUnit/ -> parent é RecipeVarsN, logo meter object que vai ser Parent depois para a key RefIndex que vai ser child
                                }

                                arrParent.Add(newNode);
                            }
                            else // Resto de casos nao indicados
                            {
                                // With no usable parent, as for the first segment of a key without
                                // brackets, the property is added at the top level of jsonObj.
                                if (i == itemLen - 1)
                                {
                                    newNode = new JProperty(keyWithBrackets, new JValue(pair.Value));
                                }
                                else
                                {
                                    newNode = new JProperty(keyWithBrackets, new JObject()); // Quero: "FirstEntry": {ValueObj}
                                }

                                jsonObj.Add(newNode);
                            }

                            // Recording the token makes it the parent for the next pass or segment
                            // and stops later entries from creating it again.
                            createdNodes.Add(currentPath, newNode);
                        }

                        // prevPath grows exactly like currentPath but only after the node exists,
                        // so it names this node when the next pass or segment looks up its parent.
                        if (prevPath is null)
                            prevPath = keyWithBrackets;
                        else
                        {
                            if (brackets > 1)
                            {
                                prevPath += "[" + keyArray[brackets];
                            }
                            else
                            {
                                prevPath += "." + keyWithBrackets;
                            }
                        }
                        
                        brackets++;
                    }
                    while (brackets < brSplit);
                }
            }
        }
    }
}
