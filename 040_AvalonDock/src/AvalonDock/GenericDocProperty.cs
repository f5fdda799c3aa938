/*
 * Wraps a document as an object for a property grid. At construction it copies the document's
 * path, name and editor name into fields, and it subscribes to the document's Renamed event so
 * that Name and CompletePath stay current. Every property setter raises a change notification
 * through SetChanged. getIndex turns the editor name into a lookup key string, using the driver
 * type or the document name for some editors. Validate accepts every input.
 */
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ConfigSuite.AttributeHelper;
using System.Windows;
using Editors;

namespace AvalonDock
{
    public class GenericDocProperty : Editors.AbstractPropertyContainer, IPropertyGridHelper
    {
        protected string m_sCompletePath;
        protected string m_sName;
        protected string m_sType;
        protected IDocument m_doc;

        /// <summary>
        /// Mirrors Name under a second member name and is hidden from the grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string PGName
        {
            get { return Name; }
        }

        /// <summary>
        /// The grid shows this as read-only, but the setter is still public and is called by the
        /// Renamed handler set up in the constructor.
        /// </summary>
        [AttributeDisplayName("DisplayName_Name"),
        AttributeDescription("Description_DocName"),
        AttributeCategory("Category_Doc"),
        OrderCategory(1),
        ReadOnly(true),
        AttributeTooltip("PropertyGrid_Info_Name")]
        public virtual string Name
        {
            get { return m_sName; }
            set 
            {
                m_sName = value;
                SetChanged("Name");
            } 
        }

        /// <summary>
        /// Carries display metadata but Browsable(false) keeps it out of the grid, so it is
        /// reachable only from code.
        /// </summary>
        [AttributeDisplayName("DisplayName_CompletePath"),
        AttributeDescription("Description_CompletePath"),
        ReadOnly(true),
        Browsable(false),
        AttributeCategory("Category_Doc")]
        public virtual string CompletePath
        {
            get { return m_sCompletePath; }
            set 
            {
                m_sCompletePath = value;
                SetChanged("CompletePath");
            }
        }

        [AttributeDescription("Description_Type"),
        AttributeTooltip("PropertyGrid_Info_Type"),
        OrderCategory(2),
        AttributeDisplayName("DisplayName_Type"),
        ReadOnly(true),
        AttributeCategory("Category_Doc")]
        public virtual string Type
        {
            get { return m_sType; }
            set 
            {
                m_sType = value;
                SetChanged("Type");
            }
        }

        [HidePropertyAttribute(),
        Browsable(false)]
        public virtual IDocument Document
        {
            get { return m_doc; }
            set 
            {
                m_doc = value;
                SetChanged("Document"); 
            } 
        }

        /// <summary>
        /// A null document leaves every field null, and getIndex then returns an empty string
        /// because Type is null. Type also stays null when the document has no Editor.
        /// </summary>
        public GenericDocProperty(IDocument doc)
        {
            if(doc != null)
            {
                m_sCompletePath = doc.Path;
                m_sName = doc.Name;
                if (doc.Editor != null)
                    m_sType = doc.Editor.Name;
                m_doc = doc;
                // The handler is an anonymous delegate and no reference to it is stored, so it
                // stays attached for as long as the document raises Renamed.
                doc.Renamed += new EventHandler(delegate(object a, EventArgs c) 
                {
                    // Only an IDocument sender updates the properties. Going through the setters
                    // rather than the fields means each rename raises change notifications for
                    // Name and CompletePath.
                    IDocument d = a as IDocument;
                    if (d != null)
                    {
                        Name = d.Name;
                        CompletePath = d.Path;
                    }
                });
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the editor name held in Type. For example,
        /// "Tags" gives "TagsDocument", while "tags" falls through to the empty-string default.
        /// </summary>
        public override string getIndex()
        {
            if (Type != null)
            {
                // Only trailing spaces are removed. "Recipes  " therefore matches "Recipes", but "
                // Recipes" with a leading space matches nothing.
                var editorname = Type.TrimEnd(' ');

                switch (editorname)
                {
                    case "User Functions Library":
                        return "UserFunctionLibraryDocument";

                    case "OPC DA Client":
                        return "OPCDADocument";

                    case "Drivers":
                        // The explicit cast requires Document to implement IDriverDocument, or it
                        // throws. Driver types that are not listed below map to the generic
                        // "DriverDocument".
                        var driverstype = ((IDriverDocument)Document).Type;
                        return driverstype switch
                        {
                            DriverTypes.Siemens => "siemens",
                            DriverTypes.Mqtt => "mqtt",
                            DriverTypes.Snmp => "snmp",
                            DriverTypes.GESRTP => "ge-srtp",
                            DriverTypes.AB => "allen-bradley-logix",
                            DriverTypes.Modbus => "mod-bus-tcp",
                            DriverTypes.Bacnet => "bacnet",
                            _ => "DriverDocument",
                        };
                    case "Recipes":
                        return "RecipeDocument";

                    case "OPC UA Client":
                        return "OPCUAClientDocument";

                    case "Tunneling":
                        return "TunnelingDocument";

                    case "Triggers":
                        return "TriggerDocument";

                    case "PI":
                        return "PIDocument";

                    case "Database":
                        return "DatabaseDocument";

                    case "VXL":
                        return "VXLDocument";

                    case "Data Types":
                        return "DataTypeDocument";

                    case "Services":
                        return "ServiceDocument";

                    case "Tags":
                        return "TagsDocument";

                    case "Tags Group":
                        return "TagsGroupProperties.html";

                    case "Images":
                        return "ImagesDocument";

                    case "Alarm History":
                        return "AlarmDocument";

                    case "OPC HDA Client":
                        return "OPCHDAClientDocument";

                    case "Reports":
                        return "ReportDocument";

                    case "Tag History":
                        return "HistoricsDocument";

                    case "System Functions Library":
                        // Library documents are keyed by document name. Most names map to
                        // themselves, but "SVDatabase" gives "SVDBConnection", "SVDrivers" gives a
                        // key ending in ".html" and "SVGroupScreenHelper" gives a numeric string.
                        // Any other name falls back to the same key as "User Functions Library".
                        switch (Name)
                        {
                            case "SVRecipe":
                                return "SVRecipe";
                            case "SVEvent":
                                return "SVEvent";
                            case "SVReport":
                                return "SVReport";
                            case "SVDatabase":
                                return "SVDBConnection";
                            case "SVTags":
                                return "SVTags";
                            case "SVFile":
                                return "SVFile";
                            case "SVMath":
                                return "SVMath";
                            case "SVString":
                                return "SVString";
                            case "SVHistory":
                                return "SVHistory";
                            case "SVSecurity":
                                return "SVSecurity";
                            case "SVAlarms":
                                return "SVAlarms";
                            case "SVGraphics":
                                return "SVGraphics";
                            case "SVGroupScreenHelper":
                                return "3610";
                            case "SVBROptimus":
                                return "SVBROptimus";
                            case "SVDrivers":
                                return "SVDrivers.html";
                            case "SVApplications":
                                return "SVApplications";
                            default:
                                return "UserFunctionLibraryDocument";
                        }

                    // An unrecognised editor name gives the same empty string as a null Type.
                    default:
                        return "";
                }
            }
            return "";
        }

        /// <summary>
        /// The base version leaves errors untouched and reports success. Because the method is
        /// virtual, a subclass can add MessageData entries and return false.
        /// </summary>
        public virtual bool Validate(ref List<MessageData> errors, string propertyName = "", string objectName = "", string fileName = "")
        {
            return true;
        }
    }
}
