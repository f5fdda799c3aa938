/*
 * Rebuilds a tag under a new type and carries the old tag's data across to it.
 * reallocDataTypeObject asks the shared TagFactory for a fresh tag of the new type, sized like the
 * old one when the old one is a vector, then hands both tags to fillObject. fillObject walks the
 * two trees in step. Structures are paired member by member on atomic name, arrays element by
 * element up to the smaller size on each axis, and every other pair ends in setName. setName
 * copies what suits the tag's kind: numeric and bool settings, retentive value, communication
 * address, description, name, or else every property that has the same name and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Holds no state of its own apart from the factory, and every member is static.
    /// </summary>
    public class Reallocator
    {
        /// <summary>
        /// One factory instance is shared by every call, and each reallocation creates its new tag
        /// through it.
        /// </summary>
        private static TagFactory factory = new TagFactory();

        /// <summary>
        /// Rebuilds oOldTag under the type sType, keeping its shape, then copies data from the old
        /// tag into the new one. Structures and arrays keep their shape; any other tag is created
        /// from sType alone. membersToReplace,
        /// when given, maps an old member's atomic name to the atomic name it should fill in the
        /// new structure.
        /// </summary>
        public static object reallocDataTypeObject(object oOldTag, string sType, Dictionary<string, string> membersToReplace = null)
        {
            object newtag = null;

            // TagManager is tested first, so structures take this branch. The factory builds their
            // members from sType alone, and fillObject then pairs those members with the old ones
            // by name.
            if (oOldTag is TagManager)
            {
                newtag = factory.Create(sType);
            }

            else if (oOldTag is DynamicVector)
            {
                // DynamicVector is tested before Vector1Dim, so if it is also a Vector1Dim it
                // lands here, and the old vector itself is handed to the factory rather than just
                // its size.
                newtag = factory.Create(sType, true, (oOldTag as Vector1Dim));
            }

            else if (oOldTag is Vector1Dim)
            {
                // Sizes come from the old tag, so the new array has the same length on every axis.
                // For example, an old 3 by 4 Vector2Dim yields a new 3 by 4 array of the new type.
                newtag = factory.Create(sType, (oOldTag as Vector1Dim).Size1.ValueInt);
            }

            else if (oOldTag is Vector2Dim)
            {
                newtag = factory.Create(sType, (oOldTag as Vector2Dim).Size1.ValueInt, (oOldTag as Vector2Dim).Size2.ValueInt);
            }

            else if (oOldTag is Vector3Dim)
            {
                newtag = factory.Create(
                    sType,
                    (oOldTag as Vector3Dim).Size1.ValueInt,
                    (oOldTag as Vector3Dim).Size2.ValueInt,
                    (oOldTag as Vector3Dim).Size3.ValueInt);
            }

            else
            {
                // Any other old tag, such as a scalar leaf, is rebuilt from the type name alone.
                newtag = factory.Create(sType);
            }

			// The member map is used only at this top level. fillObject does not pass it on when
			// it recurses into members, so deeper levels match on equal atomic names.
			if (membersToReplace != null)
			{
				fillObject(ref newtag, oOldTag, membersToReplace);
			}

			else
			{
				fillObject(ref newtag, oOldTag);
			}
			

            return newtag;
        }

        #region Fill object

        /// <summary>
        /// Recursive methode to populate data in allocated object.
        /// </summary>
        /// <param name="compiledTag"></param>
        /// <param name="parsedTag"></param>
        private static void fillObject(ref object compiledTag, object parsedTag, Dictionary<string, string> parsedMemberOfUDT = null)
        {
            // cD1 and pD1 hold the ranks of the new and old tag, or 0 when that side is not a
            // vector. av1 and av2 are the same tags seen as vectors.
            int cD1, pD1;
            AbstractVector av1 = null, av2 = null;

            // creates a new list containing objects of class object
            List<object> oldTags = new List<object>();

            // Structure to structure: the structure itself is renamed first, then each new member
            // is paired with an old member and filled recursively.
            if (compiledTag is TagManager && parsedTag is TagManager)
            {
                // here not ATOMIC name, but the adress of the previous exported tag, which is, in that case, inside the UDT structure has to be set
                if (TagManager.GetUDTMembers((parsedTag as ITypeString).GetParent().StringType ?? (parsedTag as ITypeString).GetParent().Name).Contains((compiledTag as ITypeString).AtomicName))
                {
                    // The parent's type name is looked up, using StringType or Name when that is
                    // null. If that type already lists the new tag's atomic name, that name is
                    // kept; otherwise the old tag's atomic name is taken over.
                    setName(ref compiledTag, parsedTag, (compiledTag as ITypeString).AtomicName);
                }

                else
                {
                    setName(ref compiledTag, parsedTag, (parsedTag as ITypeString).AtomicName);
                }

                // Every new member is visited. New members with no matching old member keep
                // the values the factory gave them.
                for (int x = 0; x < (compiledTag as TagManager).Tags.Count; x++)
                {
                    object item = (compiledTag as TagManager).Tags[x];

                    if (parsedMemberOfUDT != null)
                    {
                        // With a map, an old member matches when its atomic name is a key whose
                        // value is this new member's atomic name. For example, the map {Speed:
                        // Velocity} fills the new member Velocity from the old member Speed. Old
                        // members whose names are not keys never match.
                        oldTags = (parsedTag as TagManager).Tags.Where(oldTag => parsedMemberOfUDT.Keys.Contains((oldTag as ITypeString).AtomicName)
                                                                      && parsedMemberOfUDT[(oldTag as ITypeString).AtomicName] == (item as ITypeString).AtomicName).ToList();
                    }

                    else
                    {
                        // Without a map, members match only when their atomic names are equal.
                        oldTags = (parsedTag as TagManager).Tags.Where(oldTag => (oldTag as ITypeString).AtomicName == (item as ITypeString).AtomicName).ToList();
                    }

                    

                    object oldTag = null;
                    if (oldTags.Count > 0)
                    {
                        // If several old members match, only the first in list order is used.
                        oldTag = oldTags[0];
                    }

                    if (oldTag != null)
                    {
                        // item refers to the member object held in Tags, so the recursive call
                        // updates it in place. fillObject and setName never assign their ref
                        // argument, so nothing is written back into the list.
                        fillObject(ref item, oldTag);
                    }
                }

                return;
            }

            // Reached when either side is a vector, including a vector paired with a scalar, and
            // the two ranks decide how elements line up. An axis that exists only on the old side
            // is read at index 0, and an axis that exists only on the new side is filled only at
            // index 0.
            if ((compiledTag is AbstractVector || parsedTag is AbstractVector))
            {
                object newTag = null;

                if (compiledTag is AbstractVector)
                {
                    av1 = (AbstractVector)compiledTag;
                    cD1 = av1.Rank;
                }
                else
                {
                    cD1 = 0;
                }

                if (parsedTag is AbstractVector)
                {
                    av2 = (AbstractVector)parsedTag;
                    pD1 = av2.Rank;
                }

                else
                {
                    pD1 = 0;
                }

                // Case D0
                if (cD1 == 0)
                {
                    //Case parsedType is D0
                    if (pD1 == 0)
                    {
                        fillObject(ref compiledTag, parsedTag);
                    }

                    //Case parsedType is D1
                    else if (pD1 == 1)
                    {
                        // A new scalar built from an old array takes its data from the first
                        // element only.
                        fillObject(ref compiledTag, (parsedTag as Vector1Dim)[0]);
                    }

                    //Case parsedType is D2
                    else if (pD1 == 2)
                    {
                        fillObject(ref compiledTag, (parsedTag as Vector2Dim)[0, 0]);
                    }

                    //Case parsedType is D3
                    else if (pD1 == 3)
                    {
                        fillObject(ref compiledTag, (parsedTag as Vector3Dim)[0, 0, 0]);
                    }
                }

                // Case D1
                else if (cD1 == 1)
                {
                    // Case parsedType is D0
                    if (pD1 == 0)
                    {
                        // A new array built from an old scalar has only element [0] filled; the
                        // other elements keep their factory values.
                        newTag = (compiledTag as Vector1Dim)[0];
                        fillObject(ref newTag, parsedTag);
                    }

                    // Case parsedType is D1
                    else if (pD1 == 1)
                    {
                        // Loops stop at the shorter of the two lengths. For example, a new length
                        // of 5 and an old length of 3 fill indices 0 to 2 and leave 3 and 4 as
                        // created.
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            newTag = (compiledTag as Vector1Dim)[i];
                            fillObject(ref newTag, (parsedTag as Vector1Dim)[i]);
                        }
                    }

                    // Case parsedType is D2
                    else if (pD1 == 2)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            newTag = (compiledTag as Vector1Dim)[i];
                            // The old array's extra axis is read at index 0. A new 1D array of
                            // length 4 taken from an old 4 by 2 array is filled from [0,0], [1,0],
                            // [2,0] and [3,0].
                            fillObject(ref newTag, (parsedTag as Vector2Dim)[i, 0]);
                        }
                    }

                    // Case parsedType is D3
                    else if (pD1 == 3)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            newTag = (compiledTag as Vector1Dim)[i];
                            fillObject(ref newTag, (parsedTag as Vector3Dim)[i, 0, 0]);
                        }
                    }
                }

                // Case D2
                else if (cD1 == 2)
                {
                    // Case parsedType is D0
                    if (pD1 == 0)
                    {
                        newTag = (compiledTag as Vector2Dim)[0, 0];
                        fillObject(ref newTag, parsedTag);
                    }

                    // Case parsedType is D1
                    else if (pD1 == 1)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            newTag = (compiledTag as Vector2Dim)[i, 0];
                            // Only column 0 of the new 2D array is filled from the old 1D array.
                            fillObject(ref newTag, (parsedTag as Vector1Dim)[i]);
                        }
                    }

                    // Case parsedType is D2
                    else if (pD1 == 2)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            for (int j = 0; j < av1.GetLength(1) && j < av2.GetLength(1); j++)
                            {
                                newTag = (compiledTag as Vector2Dim)[i, j];
                                // Each axis is clipped on its own. A new 2 by 5 array taken from
                                // an old 3 by 4 array fills only the 2 by 4 overlap.
                                fillObject(ref newTag, (parsedTag as Vector2Dim)[i, j]);
                            }
                        }
                    }

                    // Case parsedType is D3
                    else if (pD1 == 3)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            for (int j = 0; j < av1.GetLength(1) && j < av2.GetLength(1); j++)
                            {
                                newTag = (compiledTag as Vector2Dim)[i, j];
                                fillObject(ref newTag, (parsedTag as Vector3Dim)[i, j, 0]);
                            }
                        }
                    }
                }

                // Case D3
                else if (cD1 == 3)
                {
                    // Case parsedType is D0
                    if (pD1 == 0)
                    {
                        newTag = (compiledTag as Vector3Dim)[0, 0, 0];
                        fillObject(ref newTag, parsedTag);
                    }

                    // Case parsedType is D1
                    else if (pD1 == 1)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            // Only the elements [i,0,0] of the new 3D array receive data.
                            newTag = (compiledTag as Vector3Dim)[i, 0, 0];
                            fillObject(ref newTag, (parsedTag as Vector1Dim)[i]);
                        }
                    }

                    // Case parsedType is D2
                    else if (pD1 == 2)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            for (int j = 0; j < av1.GetLength(1) && j < av2.GetLength(1); j++)
                            {
                                // Only plane z = 0 of the new array is filled; the other planes
                                // keep their factory values.
                                newTag = (compiledTag as Vector3Dim)[i, j, 0];
                                fillObject(ref newTag, (parsedTag as Vector2Dim)[i, j]);
                            }
                        }
                    }

                    // Case parsedType is D3
                    else if (pD1 == 3)
                    {
                        for (int i = 0; i < av1.GetLength(0) && i < av2.GetLength(0); i++)
                        {
                            for (int j = 0; j < av1.GetLength(1) && j < av2.GetLength(1); j++)
                            {
                                for (int z = 0; z < av1.GetLength(2) && z < av2.GetLength(2); z++)
                                {
                                    newTag = (compiledTag as Vector3Dim)[i, j, z];
                                    // Each of the three axes is clipped to the smaller of its two
                                    // sizes.
                                    fillObject(ref newTag, (parsedTag as Vector3Dim)[i, j, z]);
                                }
                            }
                        }
                    }
                }

                // The vector itself is renamed by the same rule as structure members. It calls
                // SetName directly, so none of setName's value copying is applied to the vector
                // object.
                if (TagManager.GetUDTMembers((parsedTag as ITypeString).GetParent().StringType ?? (parsedTag as ITypeString).GetParent().Name).Contains((compiledTag as ITypeString).AtomicName))
                {
                    (compiledTag as AbstractTypeString).SetName((parsedTag as AbstractTypeString).GetParent(), (compiledTag as AbstractTypeString).AtomicName);
                }

                else
                {
                    (compiledTag as AbstractTypeString).SetName((parsedTag as AbstractTypeString).GetParent(), (parsedTag as AbstractTypeString).AtomicName);
                }

                return;
            }

            // Leaf case, reached when the pair is neither two structures nor involves a vector:
            // the tag is renamed and its values are copied through setName.
            if (TagManager.GetUDTMembers((parsedTag as ITypeString).GetParent().StringType ?? (parsedTag as ITypeString).GetParent().Name).Contains((compiledTag as ITypeString).AtomicName))
            {
                setName(ref compiledTag, parsedTag, (compiledTag as ITypeString).AtomicName);
            }

            else
            {
                setName(ref compiledTag, parsedTag, (parsedTag as ITypeString).AtomicName);
            }
        }

        /// <summary>
        /// Set the objects name
        /// </summary>
        /// <param name="compiledTag"></param>
        /// <param name="parsedTag"></param>
        /// <param name="name"></param>
        private static void setName(ref object compiledTag, object parsedTag, object name)
        {
            // Both property lists are read up front, but they are used only by the reflection copy
            // at the end. A pair where both sides implement ITag or both implement ITypeString
            // returns before that copy.
            PropertyInfo[] cstProperties = compiledTag.GetType().GetProperties();
            PropertyInfo[] oldProperties = parsedTag.GetType().GetProperties();

            PropertyInfo parsedProperty = null;

            // The numeric, bool and retentive copies run for every pair of matching kind, before
            // the branches below that return early.
            TagNumeric cNum = compiledTag as TagNumeric;
            TagNumeric oNum = parsedTag as TagNumeric;

            // Realloc specific numeric tag props like min max etc..
            if(cNum != null && oNum != null)
            {
                cNum.initClone(oNum);
            }

            TagBool cBol = compiledTag as TagBool;
            TagBool oBol = parsedTag as TagBool;

            // Realloc specific tagbool tag props
            if (cBol != null && oBol != null)
            {
                cBol.initClone(oBol);
            }

            ITag cTag = compiledTag as ITag;
            ITag oTag = parsedTag as ITag;

            if(cTag != null && oTag != null)
            {
                // The retentive value is copied for any pair of ITag tags, communication tags
                // included, because this step comes before the communication branch returns.
                cTag.RetentiveValue.Value = oTag.RetentiveValue.Value;
            }

            ITagComm cComm = compiledTag as ITagComm;
            ITagComm oComm = parsedTag as ITagComm;

            // Case CommTag
            if (cComm != null && oComm != null)
            {
                // An old tag bound to the simulation server does not pass on its address; the new
                // tag instead gets the fixed value None followed by two tabs.
                if (oComm.CommUri.Server != Helpers.ServerType.Simulation.ToString())
                {
                    cComm.Comm.Value = oComm.Comm.Value;
                }

                else
                {
                    cComm.Comm.Value = "None\t\t";
                }

                // Returning here skips the description copy and the renaming below for
                // communication tags.
                return;
            }

            // Realloc common tag props
            if (cTag != null && oTag != null)
            {
                cTag.Description.Value = oTag.Description.Value;
                // Any other pair of ITag tags stops after the description, so SetName below is not
                // called for it.
                return;
            }

            ITypeString cType = compiledTag as ITypeString;
            ITypeString oType = parsedTag as ITypeString;

            // Realloc all properties
            if (cType != null && oType != null)
            {
                // name arrives as an object and is cast, so it must be a string or null. The new
                // tag takes the old tag's parent together with that name.
                cType.SetName(oType.GetParent(), (string)name);
                return;
            }

            // Case BaseObject realloc all fields
            foreach (PropertyInfo cstProperty in cstProperties)
            {
                // For plain objects, each property of the new object is paired with the old
                // property that has the same name and exactly the same type. A name match with a
                // different type counts as no match.
                parsedProperty = null;
                foreach (PropertyInfo oldProperty in oldProperties)
                {
                    if (cstProperty.Name == oldProperty.Name
                        && cstProperty.PropertyType == oldProperty.PropertyType)
                    {
                        parsedProperty = oldProperty;
                        break;
                    }
                }

                // No matching prop found
                if (parsedProperty == null)
                {
                    continue;
                }

                // CSVParams are skipped since they referenced to internal objects
                if (cstProperty.Name == "CSVParams")
                {
                    continue;
                }

                // A value is copied only when the property can be written on the new object and
                // read on the old one; any other property is left as it is.
                if (cstProperty.CanWrite)
                {
                    if (parsedProperty.CanRead)
                    {
                        cstProperty.SetValue(compiledTag, parsedProperty.GetValue(parsedTag, null), null);
                    }
                }
            }
        }

        #endregion
    }
}
