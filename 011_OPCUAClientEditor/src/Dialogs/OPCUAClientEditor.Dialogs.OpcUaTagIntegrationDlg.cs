/*
 * Nested data holders for the tag integration dialog, with no logic beyond storing values. A
 * StructDefinition carries text, numeric and flag settings plus two lists, one of BrowseNode2
 * entries (reached through GetTags) and one of ArrayLeaf entries (reached through GetMappings). A
 * BrowseNode2 can point back to its StructDefinition through SetOwner and to a BrowseNode3 through
 * SetSource. These links are not kept in step automatically: adding a node to a tag list does not
 * set its owner, so callers must wire both sides themselves.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{

    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        internal partial class StructDefinition
        {
            /// <summary>
            /// GetDisplayName and SetDisplayName read and write the browseName field, so any code
            /// that reads browseName sees the display name set here.
            /// </summary>
            public string GetDisplayName()
            {
                return browseName;
            }

            public void SetDisplayName(string e)
            {
                browseName = e;
            }

            /// <summary>
            /// Backed by the displayName field, not the field that GetDisplayName uses.
            /// </summary>
            public string SourceDataTypeName
            {
                get
                {
                    return displayName;
                }
                set
                {
                    displayName = value;
                }
            }

            public string GetDescription()
            {
                return description;
            }

            public void SetDescription(string e)
            {
                description = e;
            }

            public string Address
            {
                get
                {
                    return address;
                }
                set
                {
                    address = value;
                }
            }

            /// <summary>
            /// Position, level, order and timeout are plain integers with no range checks, and they
            /// stay 0 unless set, because the constructor leaves them untouched.
            /// </summary>
            public int GetPosition()
            {
                return position;
            }

            public void SetPosition(int e)
            {
                position = e;
            }

            public int GetLevel()
            {
                return level;
            }

            public void SetLevel(int e)
            {
                level = e;
            }

            public int GetOrder()
            {
                return order;
            }

            public void SetOrder(int e)
            {
                order = e;
            }

            public int GetTimeout()
            {
                return timeout;
            }

            public void SetTimeout(int e)
            {
                timeout = e;
            }

            /// <summary>
            /// Returns whatever was last passed to SetConnection, stored in eXM7uDbovA; it is not
            /// set in the constructor.
            /// </summary>
            internal OpcUaTagIntegrationDlg.BrowseNode3 GetConnection()
            {
                return eXM7uDbovA;
            }

            internal void SetConnection(OpcUaTagIntegrationDlg.BrowseNode3 e)
            {
                eXM7uDbovA = e;
            }

            public bool GetEnabled()
            {
                return enabled;
            }

            public void SetEnabled(bool e)
            {
                enabled = e;
            }

            /// <summary>
            /// GetVisible and SetVisible use the isRequired field, so the "visible" flag and that
            /// field are one value.
            /// </summary>
            public bool GetVisible()
            {
                return isRequired;
            }

            public void SetVisible(bool e)
            {
                isRequired = e;
            }

            /// <summary>
            /// Starts as true because the constructor sets it, while enabled and the visible flag
            /// start as false.
            /// </summary>
            public bool GetActive()
            {
                return active;
            }

            public void SetActive(bool e)
            {
                active = e;
            }

            /// <summary>
            /// Returns the stored list itself, so items a caller adds or removes change this
            /// definition directly; after SetTags(null) this returns null.
            /// </summary>
            public List<OpcUaTagIntegrationDlg.BrowseNode2> GetTags()
            {
                return attributes;
            }

            /// <summary>
            /// Replaces the whole list reference and does not copy it or set the owner of the nodes
            /// in it.
            /// </summary>
            public void SetTags(List<OpcUaTagIntegrationDlg.BrowseNode2> e)
            {
                attributes = e;
            }

            /// <summary>
            /// Same sharing rule as GetTags: the stored list is handed out as is, and SetMappings
            /// swaps the reference.
            /// </summary>
            public List<OpcUaTagIntegrationDlg.ArrayLeaf> GetMappings()
            {
                return mappings;
            }

            public void SetMappings(List<OpcUaTagIntegrationDlg.ArrayLeaf> e)
            {
                mappings = e;
            }

            /// <summary>
            /// Creates both lists up front, so a new definition returns empty, non-null lists from
            /// GetTags and GetMappings until a setter replaces them.
            /// </summary>
            public StructDefinition()
            {
                active = true;
                attributes = new List<OpcUaTagIntegrationDlg.BrowseNode2>();
                mappings = new List<OpcUaTagIntegrationDlg.ArrayLeaf>();
            }
        }

        /// <summary>
        /// One tagged member inside a StructDefinition, holding its name, type names, four integer
        /// settings and two links.
        /// </summary>
        internal class BrowseNode2
        {
            private string name;

            private string typeName;

            private string opcUaType;

            private int priority;

            private int cycle;

            private int scale;

            private int offset;

            /// <summary>
            /// Set only through SetSource and read through GetSource; null until assigned.
            /// </summary>
            private OpcUaTagIntegrationDlg.BrowseNode3 source;

            /// <summary>
            /// Back link to the StructDefinition that lists this node; it is null until SetOwner is
            /// called, even if the node is already in that definition's tag list.
            /// </summary>
            private OpcUaTagIntegrationDlg.StructDefinition owner;

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public string Type
            {
                get
                {
                    return typeName;
                }
                set
                {
                    typeName = value;
                }
            }

            public string OpcUaType
            {
                get
                {
                    return opcUaType;
                }
                set
                {
                    opcUaType = value;
                }
            }

            /// <summary>
            /// Priority, cycle, scale and offset are stored as given with no checks, and each
            /// defaults to 0.
            /// </summary>
            public int GetPriority()
            {
                return priority;
            }

            public void SetPriority(int e)
            {
                priority = e;
            }

            public int GetCycle()
            {
                return cycle;
            }

            public void SetCycle(int e)
            {
                cycle = e;
            }

            public int GetScale()
            {
                return scale;
            }

            public void SetScale(int e)
            {
                scale = e;
            }

            public int GetOffset()
            {
                return offset;
            }

            public void SetOffset(int e)
            {
                offset = e;
            }

            internal OpcUaTagIntegrationDlg.BrowseNode3 GetSource()
            {
                return source;
            }

            internal void SetSource(OpcUaTagIntegrationDlg.BrowseNode3 e)
            {
                source = e;
            }

            public OpcUaTagIntegrationDlg.StructDefinition GetOwner()
            {
                return owner;
            }

            public void SetOwner(OpcUaTagIntegrationDlg.StructDefinition e)
            {
                owner = e;
            }
        }

        internal partial class ArrayLeaf
        {
            /// <summary>
            /// ArrayLeaf entries are the items held in a StructDefinition's mapping list; each
            /// keeps a member path, names and several integers.
            /// </summary>
            private string memberPath;

            private string item;

            private string type;

            private string opcUaType;

            /// <summary>
            /// Exposed through the Quantity property.
            /// </summary>
            private int quantity2;

            private int rank;

            private int weight;

            private int firstValue;

            private int secondValue;

            public string MemberPath
            {
                get
                {
                    return memberPath;
                }
                set
                {
                    memberPath = value;
                }
            }

            public string Item
            {
                get
                {
                    return item;
                }
                set
                {
                    item = value;
                }
            }

            public string Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }

            public string OpcUaType
            {
                get
                {
                    return opcUaType;
                }
                set
                {
                    opcUaType = value;
                }
            }

            public int Quantity
            {
                get
                {
                    return quantity2;
                }
                set
                {
                    quantity2 = value;
                }
            }

            /// <summary>
            /// Rank and weight are plain integers with no checks, each 0 until set.
            /// </summary>
            public int GetRank()
            {
                return rank;
            }

            public void SetRank(int e)
            {
                rank = e;
            }

            public int GetWeight()
            {
                return weight;
            }

            public void SetWeight(int e)
            {
                weight = e;
            }

            /// <summary>
            /// Returns the firstValue field, which is 0 unless something assigns it.
            /// </summary>
            public int GetPrecision()
            {
                return firstValue;
            }
        }
    }
}
