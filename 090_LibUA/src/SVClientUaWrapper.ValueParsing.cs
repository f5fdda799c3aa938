/*
 * Reads a node's current Value attribute from the server and returns the given tag's value
 * converted to that value's runtime type. For array values, it copies the array read from the
 * server and replaces one element with the tag's text, parsed for the element type. For scalar
 * values, it picks a parse or a direct tag field by type name. Any exception, an unlisted type or
 * an empty read yields null.
 */
using System;
using System.ComponentModel;
using LibUA.Core;
using Kernel.Tag;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// The ref value receives the raw value read from the server before any conversion, so the
        /// caller keeps it even if a later step fails and null is returned.
        /// </summary>
        public object GetValueParsed(NodeId nodeId, Kernel.Tag.ITag tag, int currentIndex, ref object value)
        {
            try
            {
                if (!CheckClient()) return null;
                if (client == null) return null;
                DataValue[] dataValues = null;
                if (nodeId == null) return null;
                // Only one ReadValueId is sent, so the result for this node is at index 0.
                client.Read(new ReadValueId[] { new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName)) }, out dataValues);
                if (dataValues == null) return null;
                if (dataValues.Length == 0) return null;
                if (dataValues[0].Value == null) return null;

                value = dataValues[0].Value;
                //判断是否为数组类型
                var type = dataValues[0].Value.GetType();
                // Arrays are detected from the type name, for example "Int32[]".
                if (type.Name.Contains("[]"))
                {
                    Array array = dataValues[0].Value as Array;
                    if (array == null || array.Length <= 0)
                        return null;

                    // The tag is expanded into per-element tags, and currentIndex selects the one
                    // whose value goes into the array; if that index has no tag, null is returned.
                    var vector = Kernel.Tag.TagManager.GetVectorTags(tag, array.Length);

                    if (vector.Count <= currentIndex) return null;
                    tag = vector[currentIndex];

                    //将tag value 赋值给原始数据
                    var elementType = array.GetValue(0).GetType();
                    // The invariant culture is used here, so "1.5" parses the same on any machine
                    // locale.
                    object parsedValue = System.ComponentModel.TypeDescriptor.GetConverter(elementType).ConvertFromInvariantString(GetTagValueText(tag));
                    // A new array is filled, so the array read from the server stays unchanged.
                    // For example, {1,2,3} with currentIndex 1 and tag text "9" gives {1,9,3}.
                    Array updatedArray = Array.CreateInstance(elementType, array.Length);
                    System.Array.Copy(array, updatedArray, array.Length);
                    updatedArray.SetValue(parsedValue, currentIndex);

                    return updatedArray;
                }

                String typeStr = type.Name;
                if (typeStr == "Double")
                {
                    // Unlike the array branch, this parse uses the current culture.
                    double v = Double.Parse(GetTagValueText(tag));
                    return v;
                }
                else if (typeStr == "Single")
                {
                    float v = float.Parse(GetTagValueText(tag));
                    return v;
                }
                else if (typeStr == "Boolean")
                {
                    return tag.Value.ValueBool;
                }
                else if (typeStr == "String")
                {
                    return tag.Value.ValueString;
                }
                else if (typeStr == "Int64")
                {
                    long v = Int64.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "Int32")
                {
                    return tag.Value.ValueInt;
                }
                else if (typeStr == "UInt64")
                {
                    UInt64 v = UInt64.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "UInt32")
                {
                    UInt32 v = UInt32.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "Float")
                {
                    return tag.Value.ValueReal;
                }
                else if (typeStr == "Int16")
                {
                    Int16 v = Int16.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "UInt16")
                {
                    UInt16 v = UInt16.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "Byte")
                {
                    Byte v = Byte.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "SByte")
                {
                    SByte v = SByte.Parse(tag.Value.ValueString);
                    return v;
                }
                else if (typeStr == "DateTime")
                {
                    DateTime v = tag.Value.ValueDateTime;
                    return v;
                }

            }
            catch (Exception)
            {

            }
            // Reached after any caught exception or when the type name matches no branch.
            return null;
        }



    }
}
