/*
 * Reads and writes XML and JSON files, sending each call to a FileServiceClients instance when
 * ViewerTagManager.IsRunning is true and otherwise working on the local file system. Locally, a
 * relative path is prefixed with Paths.ProjectPath and the extension is checked. Failures are
 * logged through RuntimeLogger and returned as an empty result or false instead of being thrown.
 * The dictionary readers flatten a document into path-like keys: XPath-style keys with attribute
 * predicates and [n] indices for XML, and dotted keys with [i] indices for JSON. The dictionary
 * writers rebuild a tree from such keys, using a map from each partial key to the node already
 * created for it. JsonParseToDictionary and GetJsonValue parse a JSON string in memory with
 * System.Text.Json and do not touch files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Kernel.Clients;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using ConfigSuite.ProjectSettings;
using System.Xml.Linq;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Every member is static. Each public method carries a DrasaLin attribute holding its
    /// signature text and a key. The private helpers below it do the flattening into keys and the
    /// rebuilding from keys.
    /// </summary>
    [BriteDex()]
    public class SVIntegration
    {

        #region XML

        /// <summary>
        /// Restituisce il contenuto di un file di testo XML in formato stringa
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file xml</param>
        /// 
        /// <returns>Contenuto del file XML in formato stringa</returns>
        [DrasaLin("string XmlReadString(string path)", "SVFunctionLibrary_SVIntegration_XmlReadString")]
        public static string XmlReadString(
            string path
            )
        {
            // err and result start empty, so a missing file, a wrong extension or an exception all
            // end with the empty string being returned; err only carries the text that gets
            // logged.
            string err = "", result = "", ext;

            // With the viewer running, the read is delegated to the client with the path exactly
            // as given: no ProjectPath prefix, no extension check and no logging here. This branch
            // sits outside the try block, so an exception from the client reaches the caller.
            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                result = client.XmlReadString(path);
                client.Close();
            }
            else
            {
                try
                {
                    // A relative path is joined to Paths.ProjectPath by plain string concatenation
                    // and no separator is inserted between them, so "data/a.xml" is appended
                    // directly to whatever ProjectPath ends with.
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    // Existence is tested before the extension, so a missing file with a wrong
                    // extension is reported as missing, not as invalid.
                    if (File.Exists(path))
                    {
                        ext = Path.GetExtension(path);
                        // Only the exact spellings .xml and .XML pass. A mixed-case extension such
                        // as .Xml is rejected and logged, and result stays empty.
                        if (ext == ".xml" || ext == ".XML")
                            result = File.ReadAllText(path);
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadString", ".xml", ".XML");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadString", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Resetting result keeps the rule that any exception, for instance from
                    // File.ReadAllText on an unreadable file, ends in an empty string after the
                    // message is logged.
                    result = "";
                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadString", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return result;
        }


        /// <summary>
        /// Restituisce il contenuto di un file di testo XML in un dizionario
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file xml</param>
        /// 
        /// <returns>Contenuto del file XML in formato dictionary</returns>
        [DrasaLin("Dictionary<string, string> XmlReadDictionary(string path)", "SVFunctionLibrary_SVIntegration_XmlReadDictionary")]
        public static Dictionary<string, string> XmlReadDictionary(
            string path
            )
        {
            string err;
            // Starting with an empty dictionary means every local failure path returns an empty,
            // non-null dictionary.
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                // The remote branch replaces the local dictionary with whatever the client
                // returns.
                result = client.XmlReadDictionary(path);
                client.Close();
            }
            else
            {
                try
                {
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    if (File.Exists(path))
                    {
                        string extension = Path.GetExtension(path);
                        if (extension == ".xml" || extension == ".XML")
                        {
                            XmlDocument doc = new XmlDocument();
                            // XmlDocument.Load throws on malformed XML; the catch below logs the
                            // exception and the empty dictionary is returned.
                            doc.Load(path);
                            XmlNode root = doc.DocumentElement;
                            // The root key is the element name plus an attribute predicate in
                            // document order; for example, a root cfg with attributes ver="2" and
                            // mode="a" gives cfg[@ver='2' and @mode='a']. Every key in the result
                            // starts with this prefix.
                            string rootKey = root.Name + GetXMLKey(root, false);
                            // GetChildNodesKV walks the tree recursively and maps XPath-like keys
                            // to text. For example, a cfg root holding one name element with text
                            // x yields the single entry cfg/name = x.
                            result = GetChildNodesKV(root, rootKey);
                        }
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadDictionary", ".xml", ".XML");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadDictionary", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Clearing makes the exception path return an empty dictionary, the same as
                    // the other failure paths.
                    if (result.Count > 0)
                        result.Clear();

                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadDictionary", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return result;
        }


        /// <summary>
        /// Restituisce il contenuto di un file di testo XML in formato lista di stringhe
        /// a partire da un nodo specificato come Xpath
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file xml</param>
        /// <param name="node">Percorso del nodo xml</param>
        /// 
        /// <returns>Contenuto del file XML in formato lista</returns>
        [DrasaLin("List<string> XmlReadNodes(string path, string node)", "SVFunctionLibrary_SVIntegration_XmlReadNodes")]
        public static List<string> XmlReadNodes(
            string path,
            string node
            )
        {
            string err;
            List<string> results = new List<string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                // As with the other remote calls, the client's list replaces the local one and is
                // returned unchanged.
                results = client.XmlReadNodes(path, node);
                client.Close();
            }
            else
            {
                try
                {
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    if (File.Exists(path))
                    {
                        string extension = Path.GetExtension(path);
                        if (extension == ".xml" || extension == ".XML")
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(path);
                            // node is an XPath expression evaluated from the document root. An
                            // invalid expression makes SelectNodes throw, which ends in the catch
                            // with an empty list.
                            XmlNodeList nodes = doc.SelectNodes(node);

                            // No match is treated as an error and logged, leaving the list empty.
                            // Otherwise each selected node adds one string, in the order
                            // SelectNodes returns them.
                            if (nodes.Count > 0)
                            {
                                foreach (XmlNode n in nodes)
                                {
                                    var innerXml = n.InnerXml;
                                    var innerText = n.InnerText;
                                    // A node with at least one child that is not a text node (an
                                    // element, comment or CDATA) contributes its child markup. Any
                                    // other node, including an empty element or a selected
                                    // attribute, contributes its InnerText.
                                    if (innerXml != "" && n.ChildNodes.Cast<XmlNode>().Any(c => c.NodeType != XmlNodeType.Text))
                                    {
                                        // Parsing OuterXml with XElement and joining its child
                                        // nodes with CRLF puts each direct child on its own line.
                                        // For example, an element a holding b with text 1 and c
                                        // with text 2 gives the b markup, a CRLF, then the c
                                        // markup. Text lying between child elements becomes a line
                                        // of its own.
                                        var content = XElement.Parse(n.OuterXml).Nodes();
                                        var str = string.Join("\r\n", content);
                                        results.Add(str);
                                    }
                                    else
                                        results.Add(innerText);
                                }
                            }
                            else
                            {
                                err = @String.Format(StringTable.SVIntegration_Error_NodeNotExist, "SVIntegration.XmlReadNodes", node);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                            }
                        }
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlReadNodes", ".xml", ".XML");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.XmlReadNodes", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Clearing drops anything added before the exception, so a failure part-way
                    // through the node loop still returns an empty list.
                    if (results.Count > 0)
                        results.Clear();

                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlReadNodes", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return results;
        }

        /// <summary>
        /// Scrive un file XML in formato stringa 
        /// </summary>
        /// 
        /// <param name="path">Percorso (path e filename) assoluto o relativo della destinazione di salvataggio</param>
        /// <param name="xml">Files XML da salvare</param>
        /// 
        /// <returns></returns>
        [DrasaLin("bool XmlWriteString(string path, string xml)", "SVFunctionLibrary_SVIntegration_XmlWriteString")]
        public static bool XmlWriteString(
            string path,
            string xml
            )
        {
            string msg;
            // res starts true and is set false only by the extension and exception branches; the
            // whitespace check returns false on its own.
            bool res = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                res = client.XmlWriteString(path, xml);
                client.Close();
            }
            else
            {
                try
                {
                    // Unlike the readers, the extension is checked first and the file does not
                    // have to exist, because the write may create it.
                    string ext = Path.GetExtension(path);
                    if (ext == ".xml" || ext == ".XML")
                    {
                        if (!Path.IsPathRooted(path))
                            path = Paths.ProjectPath + path;

                        // Whether the file existed is captured before writing, so the info message
                        // below is logged only when a new file was created.
                        bool fileExist = File.Exists(path);
                        if (!fileExist)
                        {
                            string fileName = Path.GetFileNameWithoutExtension(path);
                            // The leading or trailing space rule applies only to new files. A name
                            // such as " data.xml" is refused and nothing is written, while an
                            // existing file with such a name is simply overwritten.
                            if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                            {
                                msg = @String.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.XmlWriteString", "XML");
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                                return false;
                            }
                        }

                        // The string is written as given, without any XML validation, and replaces
                        // the existing content. A missing directory makes WriteAllText throw,
                        // which the catch turns into false.
                        File.WriteAllText(path, xml);
                        if (!fileExist)
                        {
                            msg = @String.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.XmlWriteString", "XML", path);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.info, RuntimeSource.FunctionLibrary, msg);
                        }
                    }
                    else
                    {
                        res = false;
                        msg = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlWriteString", ".xml", ".XML");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception, including an access or path error from WriteAllText, is
                    // logged and reported to the caller as false.
                    res = false;
                    msg = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlWriteString", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                }
            }
            
            return res;
        }

        /// <summary>
        /// Scrive un file XML partendo da un dictionary
        /// </summary>
        /// 
        /// <param name="path">Percorso (path e filename) assoluto o relativo della destinazione di salvataggio</param>
        /// <param name="xml">Files XML da salvare</param>
        /// 
        /// <returns></returns>
        [DrasaLin("bool XmlWriteDictionary(string path, Dictionary<string, string> xml)", "SVFunctionLibrary_SVIntegration_XmlWriteDictionary")]
        public static bool XmlWriteDictionary(
            string path,
            Dictionary<string, string> xml
            )
        {
            string msg;
            bool res = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                res = client.XmlWriteDictionary(path, xml);
                client.Close();
            }
            else
            {
                try
                {
                    string ext = Path.GetExtension(path);
                    if (ext == ".xml" || ext == ".XML")
                    {
                        if (!Path.IsPathRooted(path))
                            path = Paths.ProjectPath + path;

                        // Same rule as in XmlWriteString: the whitespace check on the file name
                        // runs only when the target file does not exist yet.
                        bool fileExist = File.Exists(path);
                        if (!fileExist)
                        {
                            string fileName = Path.GetFileNameWithoutExtension(path);
                            if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                            {
                                msg = @String.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.XmlWriteDictionary", "XML");
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                                return false;
                            }
                        }
                        // A fresh document is built from the dictionary alone, so whatever the
                        // file held before is replaced, not merged.
                        XmlDocument doc = new XmlDocument();

                        // Creo la dichiarazione XML
                        XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        // The declaration is the document's first child, and the root element
                        // created by the loop is appended after it.
                        doc.AppendChild(xmlDeclaration);

                        // Creo un dizionario di supporto per il parsing dei percorsi
                        Dictionary<string, XmlElement> map = new();

                        // Ciclo ogni coppia chiave-valore
                        foreach (var record in xml)
                        {
                            // Splitto la chiave ogni "/"
                            var splitted = record.Key.Split('/');
                            // length counts the slash-separated segments. The last one, at index
                            // length - 1, is the segment that receives the record's value.
                            var length = splitted.Length;

                            // key grows to the path up to the current segment, and parentKey
                            // trails one segment behind it. Both keep the raw segments with their
                            // bracket parts, so a/item[1] and a/item[2] are different map entries
                            // and become separate elements.
                            string key = "";        // Chiave che uso per interrogare il dizionario di supporto
                            string parentKey = "";  // Chiave del genitore che uso per interrogare il dizionario di supporto

                            // Example: records cfg/item[@id='1']/name = x and
                            // cfg/item[@id='1']/size = 3. The first record creates cfg under the
                            // document, item with attribute id=1 under cfg, and name holding x.
                            // The second finds cfg and item in map and only adds size holding 3.
                            for (int i = 0; i < length; i++)
                            {
                                // A segment is a raw piece of the key, such as item[@id='1'],
                                // text() or x:node.
                                var str = splitted[i];

                                // Aggiorno la chiave che uso per interrogare il dizionario di supporto
                                if (string.IsNullOrEmpty(key))
                                    key = str;
                                else
                                    key = key + "/" + str;

                                // Verifico se il nodo non esiste al livello corretto
                                if (!map.ContainsKey(key))
                                {
                                    // Verifico se esiste il parent
                                    bool parentFound = map.TryGetValue(parentKey, out var parent);

                                    // Verifico se il nodo ha un indentificatore di elemento secondario
                                    bool hasIndex = str.Contains('[');
                                    // The bracket part is cut off to get the element name:
                                    // item[@id='1'] gives item, and text()[2] gives text().
                                    var formattedString = hasIndex ? str.Substring(0, str.IndexOf('[')) : str;

                                    // Se non rappresenta un nodo testo inserisco il nodo
                                    if (formattedString != "text()") 
                                    {
                                        // Se il nodo ha un namespace lo azzero perché non funzionano query Xpath del tipo x:node
                                        var XmlNode = formattedString.Contains(':') ? formattedString.Split(':')[1] : formattedString;

                                        // Creo il nodo
                                        XmlElement element = doc.CreateElement(string.Empty, XmlNode, string.Empty);

                                        // Se ha l'elemento secondario (ad es. "element[1]") aggiungo gli attributi spacchettati
                                        if (hasIndex) 
                                        {
                                            // The whole segment is passed on; the helper reads
                                            // only its first bracket group and turns it into
                                            // attributes. A numeric index such as item[2] adds
                                            // none.
                                            var formattedPath = str;

                                            // Parso i propertyBag
                                            ParseFromPathProperties(formattedPath, ref doc, ref element);
                                        }

                                        // Aggiorno il valore
                                        if (i == length - 1) 
                                        {
                                            // Only the final segment of a key gets the value;
                                            // intermediate elements start empty and are filled by
                                            // later records. A record whose full key is already in
                                            // map changes nothing, because this whole branch is
                                            // skipped.
                                            element.InnerText = record.Value;
                                        }
                                        
                                        // Aggiungo il nodo
                                        if (parentFound)
                                        {
                                            // A parent is found when an earlier segment of this
                                            // key created or reused an element. Children are then
                                            // attached under it in the order the dictionary yields
                                            // its records.
                                            parent.AppendChild(element);
                                        }
                                        else
                                        {
                                            // Without a parent, the element goes straight under
                                            // the document. XmlDocument allows only one document
                                            // element, so a second, different first segment makes
                                            // AppendChild throw, and the method returns false
                                            // through the catch.
                                            doc.AppendChild(element);
                                        }

                                        // Aggiorno il dizionario di supporto
                                        map.Add(key, element);
                                    }
                                    else // Se è del tipo "text()" non aggiungo un nodo perché non è previsto che i nodi si chiamino "text()", aggiungo il valore al nodo genitore
                                    {
                                        // A text() segment at the top has no element to hold it,
                                        // so the rest of the record is dropped.
                                        if (!parentFound) // Se il padre non esiste significa che sta valorizzando un nodo radice e si ferma (non può contenere text nodes perché non è previsto da XML)
                                            break;
                                        
                                        // Creo il nodo testo e gli assegno il valore
                                        XmlText textNode = doc.CreateTextNode(record.Value);

                                        // Lo aggiungo al nodo genitore
                                        parent.AppendChild(textNode);

                                        // The break ends this record. The text node goes into the
                                        // parent and text() is never stored in map, so any
                                        // segments after it are ignored. For example, a/text()[1]
                                        // = hi followed by a/b = x gives an a element holding the
                                        // text hi and then b with x.
                                        break;
                                    }
                                }

                                // parentKey advances even when the segment already existed in map,
                                // so it equals key at the end of each step and the next segment
                                // looks up the right parent.
                                if (string.IsNullOrEmpty(parentKey))
                                    parentKey = str;
                                else
                                    parentKey = parentKey + "/" + str;
                            }
                        }

                        // Salve il file
                        doc.Save(path);

                        // fileExist was captured before the save, so this info message marks only
                        // a newly created file.
                        if (!fileExist)
                        {
                            msg = @String.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.XmlWriteDictionary", "XML", path);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.info, RuntimeSource.FunctionLibrary, msg);
                        }
                    }
                    else
                    {
                        res = false;
                        msg = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.XmlWriteDictionary", ".xml", ".XML");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception leaves the file in whatever state doc.Save reached and reports
                    // false.
                    res = false;
                    msg = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.XmlWriteDictionary", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                }
            }

            return res;
        }

        /// <summary>
        /// Makes the XML key unique, shouldn't be called externally
        /// </summary>
        /// <param name="number"></param>
        /// <param name="currentKey"></param>
        /// <param name="originalKey"></param>
        /// <param name="nodeSequences"></param>
        /// <returns></returns>
        private static string MakeXMLKeyUnique(
            int number,
            object currentKey,
            object originalKey,
            ref Dictionary<string, int> nodeSequences
            )
        {
            // number is how many siblings share this node's sorted key. With a single match, the
            // key is returned without an index. With N matches, the first call stores N for
            // originalKey and yields index 1, and each later call decrements the stored count and
            // yields the next index. For three siblings that gives [1], [2] and [3], so the calls
            // must come in document order and use a fresh nodeSequences for each parent.
            string k = (string)currentKey;
            if (number > 1)
            {
                if (!nodeSequences.ContainsKey((string)originalKey))
                    nodeSequences.Add((string)originalKey, number);
                else
                    nodeSequences[(string)originalKey]--;

                // The index is appended to currentKey, which keeps the attributes in document
                // order, while originalKey uses the sorted form. Siblings that differ only in
                // attribute order are therefore counted as one group.
                k = k + "[" + (number - nodeSequences[(string)originalKey] + 1).ToString() + "]";
            }

            return k;
        }

        /// <summary>
        /// Gets the XML keys, shouldn't be called externally
        /// </summary>
        /// <param name="node"></param>
        /// <param name="justProperty"></param>
        /// <returns></returns>
        private static string GetXMLKey(
            object node,
            bool justProperty
            )
        {
            string key = "";
            List<string> properties = new List<string>();

            // Text nodes never get a predicate, so all text children of one element share the
            // literal text() and are told apart only by the index added in MakeXMLKeyUnique.
            if (((XmlNode)node).Name == "#text")
                return key;

            // XmlNode.Attributes is null for non-element nodes such as comments, so those also get
            // an empty key.
            XmlAttributeCollection attributes = ((XmlNode)node).Attributes;
            if (attributes != null && attributes.Count > 0)
            {
                foreach (XmlAttribute attr in attributes)
                {
                    properties.Add("@" + attr.Name + "='" + attr.Value + "'");
                }

                // Sorting gives the same key whatever order the attributes appear in, which is
                // what the sibling comparison in GetChildNodesKV relies on.
                if (justProperty)
                    properties.Sort();

                // Example: attributes b="2" then a="1" give [@b='2' and @a='1'] unsorted and
                // [@a='1' and @b='2'] with justProperty true.
                key = "[" + string.Join(" and ", properties) + "]";
            }

            return key;
        }

        /// <summary>
        /// Gets every child node and their values as KVP, shouldn't be called externally
        /// </summary>
        /// <param name="node"></param>
        /// <param name="firstParentKey"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetChildNodesKV(
            object node,
            object firstParentKey
            )
        {
            Dictionary<string, string> kvdict = new Dictionary<string, string>();

            // nodeSequences is created per call, so indices restart for each parent element.
            Dictionary<string, int> nodeSequences = new Dictionary<string, int>();
            
            XmlNodeList childNodes = ((XmlNode)node).ChildNodes;
            int childNodesCount = childNodes.Count;
            
            // Scorro i nodi
            foreach (XmlNode n in childNodes)
            {
                string nodeName = n.Name;
                string nodeValue = n.Value;

                // An element whose only child is text maps its own key to that text, e.g. cfg/name
                // = x rather than cfg/name/text().
                if (nodeName == "#text" && childNodesCount == 1)
                {
                    kvdict.Add((string)firstParentKey, nodeValue);
                }
                else
                {
                    // Text mixed with other children is named text(), so an element a holding hi
                    // and an empty b gives a/text() = hi and a/b = "". Other node kinds keep their
                    // node name, such as #comment.
                    var literal = nodeName == "#text" ? "text()" : nodeName;
                    var key1 = literal + GetXMLKey(n, false);
                    var key2 = literal + GetXMLKey(n, true);
                    string currentKey = (string)firstParentKey + "/" + key1;
                    // For each child, all siblings are scanned to count those with the same sorted
                    // name-and-attribute key, and that count decides whether an index suffix is
                    // added.
                    string newKey = MakeXMLKeyUnique(
                                        childNodes.Cast<XmlNode>().Where(n => (n.Name == "#text" ? "text()" : n.Name) + SVIntegration.GetXMLKey(n, true) == key2).Count(), currentKey, key2, ref nodeSequences
                                        );

                    // An element with children recurses with its unique key as the new prefix, so
                    // nesting becomes slash-separated segments.
                    if (n.HasChildNodes)
                    {
                        // Dictionary.Add throws on a repeated key; in XmlReadDictionary the catch
                        // turns that into an empty dictionary.
                        foreach (var item in GetChildNodesKV(n, newKey))
                        {
                            kvdict.Add(item.Key, item.Value);
                        }
                    }
                    else
                    {
                        // A childless element has a null Value and is stored as "", while text,
                        // comment and similar nodes store their own Value.
                        if (nodeValue != null)
                            kvdict.Add(newKey, nodeValue);
                        else
                            kvdict.Add(newKey, "");
                    }
                }
            }

            // Recursion happens only for nodes that have children, so only the top call can see
            // zero children. An empty root such as cfg therefore yields {"cfg": ""}.
            if (childNodesCount == 0)
            {
                kvdict.Add((string)firstParentKey, "");
            }

            return kvdict;
        }
   
        /// <summary>
        /// Converts path containing "index" of nodes as [...] to valid XML. shouldn't be called externally
        /// </summary>
        /// <param name="path"></param>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        private static void ParseFromPathProperties(
            object path,
            ref XmlDocument doc,
            ref XmlElement element
            )
        {
            // Prendo il valore contenuto tra [x] (ed elimino eventuali parentesi ' ed @)
            int startIndex = ((string)path).IndexOf('[');
            // Only the first '[' and the first ']' are used, so in item[@id='1'][2] only the @id
            // group is read.
            int endIndex = ((string)path).IndexOf(']');
            if (startIndex != -1 && endIndex != -1)
            {
                // Identifico il valore di [x] necessario ad identificare l'indice del nodo XML secondario
                string proper = ((string)path).Substring(startIndex + 1, endIndex - startIndex - 1);

                // Se è un indice numerico non ci sono attributi da creare
                int value;
                // A numeric index such as [2] only tells siblings apart and creates no attributes.
                if (int.TryParse(proper, out value))
                    return;

                // Aggiorno il valore togliendo eventuali caratteri superflui
                proper = proper.Replace("@", "").Replace("'", "");
                // Example: @id='1' and @k='x' becomes id=1 and k=x, which splits into "id=1" and
                // "k=x".
                string[] splittedProper = proper.Split(" and ");

                // Parso le proprietà dell'elemento
                for (int i = 0; i < splittedProper.Length; i++)
                {
                    string part = splittedProper[i];

                    // A part without '=', such as last(), ends the whole method; attributes
                    // already appended stay on the element.
                    if (!part.Contains('='))
                        return;

                    // Separo nome e valore
                    string[] splittedValue = part.Split('=');

                    // Creo l'attributo
                    XmlAttribute attr = doc.CreateAttribute(splittedValue[0]);

                    // Assegnoil valore
                    attr.Value = splittedValue[1];

                    // Aggiungo l'attributo all'elemento
                    element.Attributes.Append(attr);
                }
            }
        }

        #endregion

        #region JSON

        /// <summary>
        /// Restituisce il contenuto di un file di testo JSON in formato stringa
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file JSON</param>
        /// 
        /// <returns>Stringa contenente il file JSON</returns>
        [DrasaLin("string JsonReadString(string path)", "SVFunctionLibrary_SVIntegration_JsonReadString")]
        public static string JsonReadString(
            string path
            )
        {
            string err = "", result = "", ext;

            // Same remote delegation as the XML readers: the path goes to the client untouched and
            // the client's string is returned.
            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                result = client.JsonReadString(path);
                client.Close();
            }
            else
            {
                try
                {
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    if (File.Exists(path))
                    {
                        ext = Path.GetExtension(path);
                        // Only .json and .JSON are accepted, with the same ordering as the XML
                        // reader: existence first, then extension.
                        if (ext == ".json" || ext == ".JSON")
                            result = File.ReadAllText(path);
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadString", ".json", ".JSON");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadString", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception from reading leaves the method returning the empty string
                    // after logging.
                    result = "";
                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadString", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return result;
        }

        /// <summary>
        /// Restituisce il contenuto di un file di testo JSON in formato dictionary
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file JSON</param>
        /// 
        /// <returns>Contenuto del file JSON in formato dictionary</returns>
        [DrasaLin("Dictionary<string, string> JsonReadDictionary(string path)", "SVFunctionLibrary_SVIntegration_JsonReadDictionary")]
        public static Dictionary<string, string> JsonReadDictionary(
            string path
            )
        {
            string err;
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                result = client.JsonReadDictionary(path);
                client.Close();
            }
            else
            {
                try
                {
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    if (File.Exists(path))
                    {
                        string extension = Path.GetExtension(path);
                        if (extension == ".json" || extension == ".JSON")
                        {
                            string json = File.ReadAllText(path);
                            // JToken.Parse accepts any root (object, array or single value).
                            // Malformed JSON throws and is caught below.
                            JToken parsed = JToken.Parse(json);

                            // A null parent key makes top-level properties appear under their bare
                            // names. A root array [1,2] gives "[0]" = 1 and "[1]" = 2, while a
                            // root single value or an empty root yields an empty dictionary.
                            result = GetJsonChildNodesKV(parsed, null);
                        }
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadDictionary", ".json", ".JSON");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadDictionary", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Clearing makes the exception path match the other failures, which all return
                    // an empty dictionary.
                    if (result.Count > 0)
                        result.Clear();

                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadDictionary", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return result;
        }

        /// <summary>
        /// Restituisce il contenuto di un file di testo JSON in formato lista di stringhe
        /// a partire da un nodo specificato come JSONPath
        /// </summary>
        /// 
        /// <param name="path">Percorso assoluto o relativo al file JSON</param>
        /// <param name="node">Percorso del nodo JSON</param>
        /// 
        /// <returns>Contenuto del file JSON in formato lista</returns>
        [DrasaLin("List<string> JsonReadNodes(string path, string node)", "SVFunctionLibrary_SVIntegration_JsonReadNodes")]
        public static List<string> JsonReadNodes(
            string path,
            string node
            )
        {
            string err;
            List<string> results = new List<string>();

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                results = client.JsonReadNodes(path, node);
                client.Close();
            }
            else
            {
                try
                {
                    if (!Path.IsPathRooted(path))
                        path = Paths.ProjectPath + path;

                    if (File.Exists(path))
                    {
                        string extension = Path.GetExtension(path);
                        if (extension == ".json" || extension == ".JSON")
                        {
                            string json = File.ReadAllText(path);
                            JToken parsed = JToken.Parse(json);

                            // node is a JSONPath expression. SelectToken returns null when nothing
                            // matches and throws when the path matches more than one token; the
                            // catch then returns an empty list.
                            JToken nodes = parsed.SelectToken(node);
                            if (nodes != null)
                            {
                                // Count() counts the token's children: the items of an array or
                                // the properties of an object, and zero for a single value. More
                                // than one child means each child becomes a separate string.
                                if (nodes.Count() > 1) // Multiple nodes
                                {
                                    List<JToken> tokens = nodes.ToList();
                                    foreach (JToken token in tokens)
                                    {
                                        // Example: an array [1,null,"x"] gives "1", "undefined"
                                        // and "x". Numbers and dates pass through .NET ToString,
                                        // so their text follows the current culture, and booleans
                                        // come out as True or False.
                                        if (token is JValue jValue)
                                        {
                                            if (jValue.Value is null)
                                                results.Add("undefined");
                                            else
                                                results.Add(jValue.Value.ToString());
                                        }
                                        else
                                        {
                                            // A child that is not a value, such as a property of a
                                            // selected object or a nested array, is added as its
                                            // JSON text; a property gives text like "k": 1.
                                            string nodeValue = token.ToString();
                                            results.Add(nodeValue);
                                        }
                                    }
                                }
                                else
                                {
                                    // Single node or a group of nodes with the same name
                                    if (nodes is JValue jValue)
                                    {
                                        // A single selected value is reported the same way as in
                                        // the loop above, with a JSON null becoming "undefined".
                                        if (jValue.Value is null)
                                            results.Add("undefined");
                                        else
                                            results.Add(jValue.Value.ToString());
                                    }
                                    else
                                    {
                                        // A container with zero or one child lands here. An empty
                                        // array or object gives "", [5] gives "5", and {"k":1}
                                        // gives the property text "k": 1.
                                        List<JToken> tokens = nodes.ToList();
                                        results.Add(tokens.Count == 0 ? "" : tokens[0].ToString());
                                    }
                                }
                            }
                            else
                            {
                                err = @String.Format(StringTable.SVIntegration_Error_NodeNotExist, "SVIntegration.JsonReadNodes", node);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                            }
                        }
                        else
                        {
                            err = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonReadNodes", ".json", ".JSON");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                        }
                    }
                    else
                    {
                        err = @String.Format(StringTable.SVIntegration_Error_FileNotExist, "SVIntegration.JsonReadNodes", path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (System.Exception ex)
                {
                    // Clearing discards values added before the exception, so callers see either
                    // the full list or an empty one.
                    if (results.Count > 0)
                        results.Clear();

                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonReadNodes", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return results;
        }

        /// <summary>
        /// Scrive un file JSON in formato stringa 
        /// </summary>
        /// 
        /// <param name="path">Percorso (path e filename) assoluto o relativo della destinazione di salvataggio</param>
        /// <param name="json">Files JSON da salvare</param>
        /// 
        /// <returns></returns>
        [DrasaLin("bool JsonWriteString(string path, string json)", "SVFunctionLibrary_SVIntegration_JsonWriteString")]
        public static bool JsonWriteString(
            string path,
            string json
            )
        {
            string msg;
            bool res = true, fileExists;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                res = client.JsonWriteString(path, json);
                client.Close();
            }
            else
            {
                try
                {
                    // The extension is checked before rooting the path and before any existence
                    // test, because the file may not exist yet.
                    string ext = Path.GetExtension(path);
                    if (ext == ".json" || ext == ".JSON")
                    {
                        if (!Path.IsPathRooted(path))
                            path = Paths.ProjectPath + path;

                        // Recorded before the write so that only a newly created file triggers the
                        // info message.
                        fileExists = File.Exists(path);
                        if (!fileExists)
                        {
                            string fileName = Path.GetFileNameWithoutExtension(path);
                            // New files whose name starts or ends with a space are refused;
                            // existing files are overwritten whatever their name.
                            if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                            {
                                msg = @String.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.JsonWriteString", "JSON");
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                                return false;
                            }
                        }

                        // The text is written without JSON validation and replaces any existing
                        // content.
                        File.WriteAllText(path, json);
                        if (!fileExists)
                        {
                            msg = @String.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.JsonWriteString", "JSON", path);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.info, RuntimeSource.FunctionLibrary, msg);
                        }
                    }
                    else
                    {
                        res = false;
                        msg = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonWriteString", ".json", ".JSON");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                    }
                }
                catch (System.Exception ex)
                {
                    // An exception leaves res false, and it is logged with the method name.
                    if (res)
                        res = false;

                    msg = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonWriteString", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                }
            }

            return res;
        }

        /// <summary>
        /// Scrive un file JSON partendo da un dictionary
        /// </summary>
        /// 
        /// <param name="path">Percorso (path e filename) assoluto o relativo della destinazione di salvataggio</param>
        /// <param name="json">Files JSON da salvare</param>
        /// 
        /// <returns></returns>
        [DrasaLin("bool JsonWriteDictionary(string path, Dictionary<string, string> json)", "SVFunctionLibrary_SVIntegration_JsonWriteDictionary")]
        public static bool JsonWriteDictionary(
            string path,
            Dictionary<string, string> json
            )
        {
            string msg;
            bool res = true;

            if (ViewerTagManager.IsRunning)
            {
                FileServiceClients client = new FileServiceClients();
                res = client.JsonWriteDictionary(path, json);
                client.Close();
            }
            else
            {
                try
                {
                    string ext = Path.GetExtension(path);
                    if (ext == ".json" || ext == ".JSON")
                    {
                        if (!Path.IsPathRooted(path))
                            path = Paths.ProjectPath + path;

                        // Same creation rule as JsonWriteString: the whitespace check runs only
                        // for a file that does not exist yet.
                        bool fileExist = File.Exists(path);
                        if (!fileExist)
                        {
                            string fileName = Path.GetFileNameWithoutExtension(path);
                            // Example: " cfg.json" is refused when new, and the method returns
                            // false without writing.
                            if (fileName.StartsWith(' ') || fileName.EndsWith(' '))
                            {
                                msg = @String.Format(StringTable.SVIntegration_Error_StartsOrEndsWithWhitespace, "SVIntegration.JsonWriteDictionary", "JSON");
                                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                                return false;
                            }
                        }

                        // Creo una lista di supporto per tenere traccia degli array aggiunti
                        Dictionary<string, JToken> tokensDict = new();

                        // Creo un oggetto json vuoto
                        var jsonObj = new JObject();

                        // Mappo ogni coppia chiave-valore nell'oggetto json
                        MapKVPtoJson(json, ref tokensDict, ref jsonObj);

                        // Salvo il file json
                        File.WriteAllText(path, jsonObj.ToString());

                        // By this point the whole dictionary has been mapped into a new JObject
                        // and written as indented text, replacing the file's previous content.
                        if (!fileExist)
                        {
                            msg = @String.Format(StringTable.SVIntegration_Info_NewFileCreated, "SVIntegration.JsonWriteDictionary", "JSON", path);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.info, RuntimeSource.FunctionLibrary, msg);
                        }
                    }
                    else
                    {
                        res = false;
                        msg = @String.Format(StringTable.SVIntegration_Error_InvalidExtension, "SVIntegration.JsonWriteDictionary", ".json", ".JSON");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception from mapping or writing is logged and reported as false; a
                    // partial object is never written, because the write follows the mapping.
                    if (res)
                        res = false;
                    
                    msg = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonWriteDictionary", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
                }
            }

            return res;
        }

        /// <summary>
        /// Parse a JSON to a dictionary
        /// </summary>
        /// <param name="json">String containing the JSON</param>
        /// <returns>Dictionary with the keys and values of the root object of the JSON file</returns>
        [DrasaLin("Dictionary<string, string> JsonParseToDictionary(string json)", "SVFunctionLibrary_SVIntegration_JsonParseToDictionary")]
        public static Dictionary<string, string> JsonParseToDictionary(string json)
        {
            // The result starts empty, and entries added before an exception stay in it because
            // the catch does not clear it.
            Dictionary<string, string> res = new Dictionary<string, string>();

            // Null or empty input returns the empty dictionary without logging.
            if (string.IsNullOrEmpty(json))
                return res;

            try
            {
                // This uses System.Text.Json, not Newtonsoft, and AsObject throws when the root is
                // not an object, e.g. an array. Only top-level properties are listed; a string
                // value comes back without quotes, and objects and arrays come back as their JSON
                // text.
                foreach (var kvp in System.Text.Json.Nodes.JsonNode.Parse(json).AsObject())
                {
                    // A JSON null property has a null node and is reported as "undefined".
                    res.Add(kvp.Key, kvp.Value?.ToString() ?? "undefined");
                }
            }
            catch (Exception ex)
            {
                // Parse failures and non-object roots are only logged; the caller gets whatever
                // was collected, usually an empty dictionary.
                var msg = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.JsonParseToDictionary", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, msg);
            }

            return res;
        }

        /// <summary>
        /// Recupera il valore di una chiave in un JSON stringificato
        /// </summary>
        /// <param name="key"></param>
        /// <param name="json"></param>
        /// <returns>Valore della chiave se viene trovata nel JSON, altrimenti vuoto</returns>
        [DrasaLin("string GetJsonValue(string key, string json)", "SVFunctionLibrary_SVIntegration_GetJsonValue")]
        public static string GetJsonValue(
            string key,
            string json
            )
        {
            // result stays empty on every path except a found key, so callers cannot tell a
            // missing key from an empty value.
            string result = string.Empty, err;

            // Null or empty json returns the empty string without logging anything.
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    // The root must be a JSON object, otherwise AsObject throws and the catch logs
                    // it.
                    System.Text.Json.Nodes.JsonObject objects = System.Text.Json.Nodes.JsonNode.Parse(json).AsObject(); ;

                    bool keyFound = false;
                    foreach (KeyValuePair<string, System.Text.Json.Nodes.JsonNode> pair in objects)
                    {
                        // Only top-level properties are searched, without case sensitivity, and
                        // the first match in document order wins, so key NAME matches a property
                        // called name.
                        if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                        {
                            keyFound = true;
                            // A string value comes back unquoted, while numbers and booleans give
                            // their JSON text, such as true, and objects and arrays give JSON
                            // text.
                            result = pair.Value.ToString();
                            break; // esci dal ciclo quando trovi la chiave
                        }
                    }

                    // A missing key is logged as an error, yet the method still returns the empty
                    // string.
                    if (!keyFound)
                    {
                        err = @String.Format(StringTable.SVIntegration_GetJsonValue_NoKey, key);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                    }
                }
                catch (Exception ex)
                {
                    err = @String.Format(StringTable.SVIntegration_Error_Exception, "SVIntegration.GetJsonValue", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.FunctionLibrary, err);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets every child token and their values as KVP, shouldn't be called externally
        /// </summary>
        /// <param name="element"></param>
        /// <param name="parentKey"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetJsonChildNodesKV(
            object element,
            object parentKey
            )
        {
            // Each call builds its own dictionary and merges the child results into it, so the
            // recursion returns one flat map from the starting point down.
            Dictionary<string, string> kvPairs = new Dictionary<string, string>();
            
            // Enumerating a JObject yields KeyValuePair items, so this branch handles one named
            // property and adds its name to the path.
            if (element is KeyValuePair<string, JToken> jsonProp)
            {
                (string key, JToken value) = jsonProp;
                if (value is JArray jsonArr)
                {
                    // Dotted path: parent "a" and key "b" give "a.b"; at the top level (null
                    // parent) the key is just "b".
                    var currentPath = (parentKey == null ? "" : parentKey + ".") + key;

                    // An empty array is kept as a key with an empty value, so it is not lost from
                    // the map.
                    if (jsonArr.Count == 0)
                    {
                        kvPairs.Add(currentPath, "");
                    }
                    else
                    {
                        for (int i = 0; i < jsonArr.Count; i++)
                        {
                            // Each item recurses as a bare JToken with "[i]" appended. For
                            // example, {"a":[{"x":1},2]} gives "a[0].x" = 1 and "a[1]" = 2, and
                            // nested arrays give "a[0][0]".
                            foreach (var kv in GetJsonChildNodesKV(jsonArr[i], currentPath + "[" + i + "]"))
                            {
                                kvPairs.Add(kv.Key, kv.Value);
                            }
                        }
                    }
                }
                else if (value is JObject jsonObj)
                {
                    // An object property extends the path the same way, and its members are
                    // handled as KeyValuePair items again.
                    var currentPath = (parentKey == null ? "" : parentKey + ".") + key;

                    // An empty object is kept as a key with an empty value.
                    if (jsonObj.Count == 0)
                    {
                        kvPairs.Add(currentPath, "");
                    }
                    else
                    {
                        foreach (var item in jsonObj)
                        {
                            foreach (var kv in GetJsonChildNodesKV(item, currentPath))
                            {
                                kvPairs.Add(kv.Key, kv.Value);
                            }
                        }
                    }
                }
                else if (value is JValue jsonVal)
                {
                    // A leaf value is stored under its full path, with JSON null as "undefined".
                    // For example, {"on":true} gives "on" = "True".
                    string currentPath = (parentKey == null ? "" : parentKey + ".") + key;

                    var val = jsonVal.Value;
                    if (val is null)
                        kvPairs.Add(currentPath, "undefined");
                    else
                        kvPairs.Add(currentPath, val.ToString());
                }
            }
            else if (element is JArray jsonArrEl)
            {
                // An empty array reached without a key, such as an empty root array, adds nothing.
                if (jsonArrEl.Count == 0)
                {
                    if (parentKey != null)
                        kvPairs.Add((string)parentKey, "");
                }
                else
                {
                    for (int i = 0; i < jsonArrEl.Count; i++)
                    {
                        // With a null parent key, (string)null + "[0]" is "[0]", which is how
                        // items of a root array get their keys.
                        foreach (var kv in GetJsonChildNodesKV(jsonArrEl[i], ((string)parentKey + "[" + i + "]")))
                        {
                            kvPairs.Add(kv.Key, kv.Value);
                        }
                    }
                }
            }
            else if (element is JObject jsonObjEl)
            {
                // An empty object reached without a key, such as {} at the root, yields an empty
                // map.
                if (jsonObjEl.Count == 0)
                {
                    if (parentKey != null)
                        kvPairs.Add((string)parentKey, "");
                }
                else
                {
                    foreach (var item in jsonObjEl)
                    {
                        // A bare object passes its parent key on unchanged; each property then
                        // appends its own name. Add throws on repeated keys, e.g.
                        // {"a[0]":1,"a":[2]} produces "a[0]" twice.
                        foreach (var kv in GetJsonChildNodesKV(item, parentKey))
                        {
                            kvPairs.Add(kv.Key, kv.Value);
                        }
                    }
                }
            }
            else if (element is JValue jsonValEl)
            {
                // A bare value with no key, such as a root that is a single number, yields
                // nothing.
                if (parentKey != null)
                {
                    var val = jsonValEl.Value;
                    if (val is null)
                        kvPairs.Add((string)parentKey, "undefined");
                    else
                        kvPairs.Add((string)parentKey, val.ToString());
                }
            }

            return kvPairs;
        }

        /// <summary>
        /// Maps the key-value pairs into the JSON object, shouldn't be called externally
        /// </summary>
        /// 
        /// <param name="kvp">Coppie chiave-valore da mappare</param>
        /// <param name="tokensDict">Dizionario di supporto dei nodi già creati</param>
        /// <param name="jo">Oggetto JSON di destinazione</param>
        private static void MapKVPtoJson(
            Dictionary<string, string> kvp,
            ref Dictionary<string, JToken> tokensDict,
            ref JObject jo
            )
        {
            // Ciclo ogni coppia chiave-valore
            foreach (var record in kvp)
            {
                // Splitto la chiave ogni "."
                var splitted = record.Key.Split('.');
                // Keys are dot-separated and may carry array indices, e.g. "a.c[0].d".
                var length = splitted.Length;

                // key is the full path handled so far and parentKey trails it by one step. Both
                // start null so that the first step of each record is looked up without a leading
                // dot.
                string key = null; // Chiave che uso per interrogare il dizionario di supporto
                string parentKey = null; // Chiave del genitore che uso per interrogare il dizionario di supporto

                // Analizzo le parti e aggiungo alla LITERAL gli elementi array se necessari
                for (int i = 0; i < length; i++)
                {
                    // Splitting on '[' separates the name from its indices: "c[0][1]" gives "c",
                    // "0]" and "1]". node is the bare name and arrsLen counts the pieces.
                    var firstSplit = splitted[i].Split('[');
                    string node = firstSplit[0];
                    string formattedNode = node;
                    int arrsLen = firstSplit.Length;

                    // The do-while runs once for a segment without indices and once per index
                    // otherwise, so "c[0][1]" takes two passes, one for each array level.
                    int x = 1;
                    do
                    {
                        // formattedNode1 holds the name before this pass's index is added; it is
                        // used to look for an existing array property of that name.
                        var formattedNode1 = formattedNode;

                        // Each pass appends one more index, so formattedNode goes from "c" to
                        // "c[0]" and then "c[0][1]".
                        if (arrsLen > 1)
                            formattedNode += "[" + firstSplit[x];

                        // Aggiorno la chiave che uso per interrogare il dizionario di supporto
                        if (key == null)
                            key = formattedNode;
                        else if (x > 1)
                            key = key + "[" + firstSplit[x];
                        else
                            key = key + "." + formattedNode;

                        // Verifico se il nodo non esiste al livello corretto
                        if (!tokensDict.ContainsKey(key))
                        {
                            // Step example for {"a.b": "1", "a.c[0].d": "2", "a.c[1]": "3"}, with
                            // records handled in that order. It builds a as an object holding b =
                            // "1" and an array c. Item 0 of c is an object with d = "2" and item 1
                            // is "3". Every leaf is written as a JSON string.
                            JToken token = null;
                            JToken parentToken = null;

                            // Verifico se esiste il parent token
                            if (parentKey != null)
                            {
                                // The parent is whatever token was stored for the previous step.
                                // It stays null at the top, which leads to the root branch below.
                                tokensDict.TryGetValue(parentKey, out parentToken);
                            }

                            // Verifico se il nodo contiene un indice di array e bisogna creare la relativa proprietà
                            if (formattedNode.Contains('[') && !(parentToken is JArray))
                            {
                                // The array property is created in the nearest object: the parent
                                // itself, the object held by a parent property, or the root.
                                JObject parentElement;

                                if (parentToken is JObject p)
                                {
                                    parentElement = p;
                                }
                                else if (parentToken is JProperty prop && prop.Value is JObject obj)
                                {
                                    parentElement = obj;
                                }
                                else
                                {
                                    parentElement = jo;
                                }

                                // TryGetValue returns the property's value, so an existing array
                                // comes back as the JArray itself and new items are appended to
                                // it.
                                if (!parentElement.TryGetValue(formattedNode1, out JToken existingToken))
                                {
                                    // Creo l'array perché non esiste
                                    string lookupKey = key.Substring(0, key.LastIndexOf("["));
                                    // The property takes the bare name, and the array is also
                                    // registered under the key without its last index ("a.c"), so
                                    // later records find it.
                                    var prop = new JProperty(node, new JArray());
                                    parentElement.Add(prop);
                                    parentToken = prop;
                                    tokensDict.Add(lookupKey, prop);
                                }
                                else
                                {
                                    // Recupero l'oggetto che contiene l'array
                                    parentToken = existingToken;
                                }
                            }

                            // A parent property that holds an object receives a named child. One
                            // that holds an array receives a nested array while indices remain,
                            // then the value at the last segment or an object before it.
                            if (parentToken is JProperty tp)
                            {
                                if (tp.Value is JObject po)
                                {
                                    // Creo un nuovo nodo del tipo JProperty nel json
                                    if (i == length - 1)
                                        token = new JProperty(formattedNode, new JValue(record.Value));
                                    else
                                        token = new JProperty(formattedNode, new JObject());

                                    // Aggiungo il nodo
                                    po.Add(token);
                                }
                                else if (tp.Value is JArray pa)
                                {
                                    // Creo un nuovo nodo
                                    if (x != arrsLen - 1)
                                        token = new JArray();
                                    else if (i == length - 1)
                                        token = new JValue(record.Value);
                                    else
                                        token = new JObject();

                                    // Aggiungo il nodo
                                    pa.Add(token);
                                }
                            }
                            else if (parentToken is JObject po)
                            {
                                // Creo un nuovo nodo del tipo JProperty nel json
                                if (i == length - 1)
                                    token = new JProperty(formattedNode, new JValue(record.Value));
                                else
                                    token = new JProperty(formattedNode, new JObject());

                                // Aggiungo il nodo
                                po.Add(token);
                            }
                            else if (parentToken is JArray pa)
                            {
                                // Creo un nuovo nodo
                                if (x != arrsLen - 1)
                                    token = new JArray();
                                else if (i == length - 1)
                                    token = new JValue(record.Value);
                                else
                                    token = new JObject();

                                // Aggiungo il nodo
                                pa.Add(token);
                            }
                            else
                            {
                                // Creo un nuovo nodo del tipo JProperty nel json
                                if (i == length - 1)
                                    token = new JProperty(formattedNode, new JValue(record.Value));
                                else
                                    token = new JProperty(formattedNode, new JObject());

                                // Aggiungo il nodo
                                jo.Add(token);
                            }

                            // Aggiorno la lista di supporto
                            tokensDict.Add(key, token);
                        }

                        // Aggiorno la chiave del nodo padre che uso per interrogare il dizionario di supporto
                        if (parentKey == null)
                            parentKey = formattedNode;
                        else if (x > 1) 
                            parentKey += "[" + firstSplit[x];
                        else
                            parentKey += "." + formattedNode;

                        // Array positions follow the order records are processed, not the index
                        // numbers: "l[1]" followed by "l[0]" still yields the values in that
                        // order, and the number only keeps the two keys apart.
                        x++;
                    }
                    while (x < arrsLen);
                }
            }
        }

        #endregion
    }
}
