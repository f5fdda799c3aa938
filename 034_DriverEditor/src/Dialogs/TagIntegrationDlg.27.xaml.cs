/*
 * Nested private data holders for the tag integration dialog, which describe how source fields map
 * to target tags and how data types, their members and their array shapes are recorded.
 * FieldMapping ties a name pair to a DataTypeDefinition and a TagEntry. DataTypeDefinition owns
 * lists of DefinitionHolder members and LeafDefinition leaves. ArrayDescriptor keeps array flags
 * and an element type. Apart from the list setup in the DataTypeDefinition constructor, every
 * member is a plain field-backed property with no validation, so no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Descrizione di riepilogo per TagIntegrationDlg.
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Pairs a source name with a target name and carries the data type name, its resolved
        /// DataTypeDefinition and the related TagEntry. Each property is a plain setter with no
        /// checks, so any of the five values may be null until a caller assigns it.
        /// </summary>
        private class FieldMapping
        {
            private string sourceName;
            private string targetName;
            private string dataTypeName;
            private DataTypeDefinition definition;
            private TagEntry entry;
            public string SourceName
            {
                get { return sourceName; }
                set { sourceName = value; }
            }
            public string TargetName
            {
                get { return targetName; }
                set { targetName = value; }
            }
            public string DataTypeName
            {
                get { return dataTypeName; }
                set { dataTypeName = value; }
            }
            public DataTypeDefinition Definition
            {
                get { return definition; }
                set { definition = value; }
            }
            public TagEntry Entry
            {
                get { return entry; }
                set { entry = value; }
            }
        }

        /// <summary>
        /// Describes a data type or an instance of one, with address, relation id and source type
        /// name, plus a shape of up to three array dimensions given by sizes and lower bounds.
        /// </summary>
        private class DataTypeDefinition
        {
            private string name;
            private string instanceName;
            private string address;
            private string relationId;
            private string sourceDataTypeName;
            /// <summary>
            /// Dimension is stored separately from Size1..Size3 and LowerBound1..LowerBound3, and
            /// nothing here keeps them consistent. A caller setting Dimension to 2 must also set
            /// Size1, Size2 and both lower bounds. Otherwise the unused ones stay at the int
            /// default of zero.
            /// </summary>
            private int dimension;
            private int size1;
            private int size2;
            private int size3;
            private int lowerBound1;
            private int lowerBound2;
            private int lowerBound3;
            /// <summary>
            /// Both lists are readonly and created once in the constructor, so Members and Leaves
            /// never return null and can't be swapped for another list. Callers can only add to or
            /// remove from their contents.
            /// </summary>
            private readonly List<DefinitionHolder> members;
            private readonly List<LeafDefinition> leaves;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public string InstanceName
            {
                get { return instanceName; }
                set { instanceName = value; }
            }
            public string Address
            {
                get { return address; }
                set { address = value; }
            }
            public string RelationId
            {
                get { return relationId; }
                set { relationId = value; }
            }
            public string SourceDataTypeName
            {
                get { return sourceDataTypeName; }
                set { sourceDataTypeName = value; }
            }
            public int Dimension
            {
                get { return dimension; }
                set { dimension = value; }
            }
            public int Size1
            {
                get { return size1; }
                set { size1 = value; }
            }
            public int Size2
            {
                get { return size2; }
                set { size2 = value; }
            }
            public int Size3
            {
                get { return size3; }
                set { size3 = value; }
            }
            public int LowerBound1
            {
                get { return lowerBound1; }
                set { lowerBound1 = value; }
            }
            public int LowerBound2
            {
                get { return lowerBound2; }
                set { lowerBound2 = value; }
            }
            public int LowerBound3
            {
                get { return lowerBound3; }
                set { lowerBound3 = value; }
            }
            public List<DefinitionHolder> Members
            {
                get { return members; }
            }
            public List<LeafDefinition> Leaves
            {
                get { return leaves; }
            }
            /// <summary>
            /// Building the lists here is what lets the getter-only Members and Leaves properties
            /// work without null checks.
            /// </summary>
            public DataTypeDefinition()
            {
                members = new List<DefinitionHolder>();
                leaves = new List<LeafDefinition>();
            }
        }

        private partial class DefinitionHolder
        {
            /// <summary>
            /// Describes one member of a data type: its name, its type, its PLC type and its own
            /// array shape.
            /// </summary>
            private string name;
            private string type;
            private string plcType;
            /// <summary>
            /// Dimension and the three sizes start at zero and are not checked against each other,
            /// just as in DataTypeDefinition.
            /// </summary>
            private int dimension;
            private int size1;
            private int size2;
            private int size3;
            private DataTypeDefinition definition;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public string Type
            {
                get { return type; }
                set { type = value; }
            }
            public string PlcType
            {
                get { return plcType; }
                set { plcType = value; }
            }
            public int Dimension
            {
                get { return dimension; }
                set { dimension = value; }
            }
            public int Size1
            {
                get { return size1; }
                set { size1 = value; }
            }
            public int Size2
            {
                get { return size2; }
                set { size2 = value; }
            }
            public int Size3
            {
                get { return size3; }
                set { size3 = value; }
            }
        }

        private partial class ArrayDescriptor
        {
            /// <summary>
            /// The rank value is read and written through the LowerBound3 property. Assigning
            /// LowerBound3 on an ArrayDescriptor therefore changes this field.
            /// </summary>
            private int rank;
            /// <summary>
            /// IsReadOnly and IsFixed default to false until set.
            /// </summary>
            private bool isReadOnly;
            private bool isFixed;
            private string elementType;
            public int LowerBound3
            {
                get { return rank; }
                set { rank = value; }
            }
            public bool IsReadOnly
            {
                get { return isReadOnly; }
                set { isReadOnly = value; }
            }
            public bool IsFixed
            {
                get { return isFixed; }
                set { isFixed = value; }
            }
            public string ElementType
            {
                get { return elementType; }
                set { elementType = value; }
            }
        }
    }
}
