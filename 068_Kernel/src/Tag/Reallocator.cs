/*
 * Rebuilds a tag as a tag of another data type while keeping as much of the old tag's content as
 * fits. reallocDataTypeObject asks a shared TagFactory for an empty tag shaped like the old one,
 * then hands both tags to cloneTagValue. cloneTagValue walks them recursively: structure members
 * are paired by name, optionally through a rename map; vector elements are paired by index over
 * the range both sides share; leaf tags go to customPropertyCopy. customPropertyCopy copies public
 * read/write properties that match by name and type, then re-parents the clone under the old tag's
 * parent and carries over communication, description and retentive values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    /// <summary>
    /// Keeps no per-call state besides the shared factory, and every method is static.
    /// </summary>
    public class Reallocator
    {
        /// <summary>
        /// A single factory instance is shared by every call, and every new tag, whatever its
        /// shape, is created through it.
        /// </summary>
        private static TagFactory tagFactory = new TagFactory();
        /// <summary>
        /// Builds a fresh tag of type sType with the same vector shape and sizes as oOldTag, then
        /// fills it from oOldTag. Structures and vectors keep their shape; any other tag is
        /// created from sType alone.
        /// </summary>
        public static object reallocDataTypeObject(object oOldTag, String sType, Dictionary<String, String> membersToReplace = null)
        {
            object oNewTag = null;
            // The order of the tests decides the shape used: structures first, then DynamicVector
            // before the fixed 1-, 2- and 3-dimension vectors.
            if (oOldTag is TagManager)
            {
                oNewTag = tagFactory.Create(sType);
            }
            else if (oOldTag is DynamicVector)
            {
                // The dynamic vector is not turned into a size: the old tag itself, cast with as
                // to Vector1Dim, is handed to the factory along with true.
                oNewTag = tagFactory.Create(sType, true, oOldTag as Vector1Dim);
            }
            else if (oOldTag is Vector1Dim)
            {
                // Sizes are read from the old vector's Size1..Size3 ValueInt, so a 2x4 old vector
                // yields a 2x4 new tag of sType.
                oNewTag = tagFactory.Create(sType, ((Vector1Dim)oOldTag).Size1.ValueInt);
            }
            else if (oOldTag is Vector2Dim)
            {
                oNewTag = tagFactory.Create(sType, ((Vector2Dim)oOldTag).Size1.ValueInt, ((Vector2Dim)oOldTag).Size2.ValueInt);
            }
            else if (oOldTag is Vector3Dim)
            {
                oNewTag = tagFactory.Create(sType, ((Vector3Dim)oOldTag).Size1.ValueInt, ((Vector3Dim)oOldTag).Size2.ValueInt, ((Vector3Dim)oOldTag).Size3.ValueInt);
            }
            else
            {
                oNewTag = tagFactory.Create(sType);
            }

            // The new tag is always filled before it is returned, and with no rename map structure
            // members are matched by exact name only.
            if (membersToReplace != null)
                cloneTagValue(ref oNewTag, oOldTag, membersToReplace);
            else
                cloneTagValue(ref oNewTag, oOldTag);

            return oNewTag;
        }


        /// <summary>
        /// Copies values from oOldInstance into the already-built oClone by recursion. Structures
        /// recurse per member, vectors per element, and anything else ends in customPropertyCopy.
        /// The rename map only applies to the direct members of the top-level structure, because
        /// every recursive call omits it.
        /// </summary>
        private static void cloneTagValue(ref object oClone, object oOldInstance,  Dictionary<string, string> membersToReplace = null)
        {

            int iCloneRank = 0;
            int iOldTagRank = 0;

            AbstractVector aCloneVect = null;
            AbstractVector aOldTagVect = null;

            List<Object> newInstances = new List<Object>();


            if (oClone is TagManager && oOldInstance is TagManager)
            {
                // Name rule: GetUDTMembers is asked for the members of the old tag's parent type,
                // using its StringType or its Name when StringType is null. If the clone's own
                // atomic name is one of them, the clone keeps it; otherwise it takes the old tag's
                // atomic name. Example: with parent members {A, B} and an old tag named X, a clone
                // named A stays A, while a clone named Z becomes X.
                if (TagManager.GetUDTMembers(((ITypeString)oOldInstance).GetParent().StringType ?? ((ITypeString)oOldInstance).GetParent().Name).Contains(((ITypeString)oClone).AtomicName))
                {
                    customPropertyCopy(ref oClone, oOldInstance, ((ITypeString)oClone).AtomicName);
                }
                else
                {
                    customPropertyCopy(ref oClone, oOldInstance, ((ITypeString)oOldInstance).AtomicName);
                }

                    // Every clone member is visited and matched to old members by name, whatever
                    // the member counts of the two types.
                    for (int iTag = 0; iTag < ((TagManager)oClone).Tags.Count; iTag++)
                {
                    object oTagToInsert = null;
                    // Clone members are visited in order, and members of the old structure that
                    // match no clone member are ignored.
                    object c_setInstance_param1 = ((TagManager)oClone).Tags[iTag];

                    if (membersToReplace != null)
                    {
                        // An old member matches when it has the same atomic name, or when the
                        // rename map has its name as a key whose value is this clone member's
                        // name. Example: the map {Speed: Velocity} lets old member Speed fill
                        // clone member Velocity.
                        newInstances = ((TagManager)oOldInstance).Tags.Where(oldTag => ((ITypeString)oldTag).AtomicName == ((ITypeString)c_setInstance_param1).AtomicName || (membersToReplace.ContainsKey(((ITypeString)oldTag).AtomicName) && membersToReplace[((ITypeString)oldTag).AtomicName] == ((ITypeString)c_setInstance_param1).AtomicName)).ToList();
                    }
                    else
                    {
                        newInstances = ((TagManager)oOldInstance).Tags.Where(oldTag => ((ITypeString)oldTag).AtomicName == ((ITypeString)c_setInstance_param1).AtomicName).ToList();
                    }

                    // Only the first match is used; if none is found, the clone member keeps
                    // whatever the factory gave it.
                    if (newInstances.Count > 0) oTagToInsert = newInstances[0];

                            // This recursion passes no map, so renames do not reach nested
                            // members.
                            if (oTagToInsert != null) cloneTagValue(ref c_setInstance_param1, oTagToInsert);

                }

                return;
            }

            else if (oClone is AbstractVector || oOldInstance is AbstractVector)
            {
                // Entered when at least one side is a vector. A side that is not a vector counts
                // as rank 0, so scalars and vectors of rank up to 3 can feed each other in any
                // combination.
                object clonedSubVector = null;

                if (oClone is AbstractVector)
                {
                    aCloneVect = (AbstractVector)oClone;
                    iCloneRank = aCloneVect.Rank;
                }
                else iCloneRank = 0;
                if (oOldInstance is AbstractVector)
                {
                    aOldTagVect = (AbstractVector)oOldInstance;
                    iOldTagRank = aOldTagVect.Rank;
                }
                else iOldTagRank = 0;

                // Pairing rule for every rank combination: indices run only over the range both
                // sides have, missing old dimensions are read at index 0, and extra clone
                // dimensions are written only at index 0. A rank outside 0 to 3 matches no case
                // and copies nothing.
                switch (iCloneRank)
                {
                    case 0:
                        switch (iOldTagRank)
                        {
                            case 0:
                                cloneTagValue(ref oClone, oOldInstance);
                                break;

                            case 1:
                                // A scalar clone takes only the first element of the old vector.
                                cloneTagValue(ref oClone, ((Vector1Dim)aOldTagVect)[0]);
                                break;

                            case 2:
                                cloneTagValue(ref oClone, ((Vector2Dim)aOldTagVect)[0, 0]);
                                break;

                            case 3:
                                cloneTagValue(ref oClone, ((Vector3Dim)aOldTagVect)[0, 0, 0]);
                                break;
                        }
                        break;

                    case 1:
                        switch (iOldTagRank)
                        {
                            case 0:
                                // A scalar old tag fills only element 0 of the vector, and the
                                // other elements stay as created.
                                clonedSubVector = ((Vector1Dim)aCloneVect)[0];
                                cloneTagValue(ref clonedSubVector, oOldInstance);
                                break;

                            case 1:
                                // Example: a clone of length 5 and an old vector of length 3 copy
                                // elements 0 to 2 and leave 3 and 4 as created; an old length of 7
                                // copies 0 to 4 and drops 5 and 6.
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    // clonedSubVector is not stored back into the vector
                                    // afterwards, so the copy lands only through changes made to
                                    // the object the indexer returned.
                                    clonedSubVector = ((Vector1Dim)aCloneVect)[i];
                                    cloneTagValue(ref clonedSubVector, ((Vector1Dim)aOldTagVect)[i]);
                                }
                                break;

                            case 2:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    clonedSubVector = ((Vector1Dim)aCloneVect)[i];
                                    // Only the first column of the old 2-dimension vector is read:
                                    // clone[i] takes old[i, 0].
                                    cloneTagValue(ref clonedSubVector, ((Vector2Dim)aOldTagVect)[i, 0]);
                                }
                                break;

                            case 3:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    clonedSubVector = ((Vector1Dim)aCloneVect)[i];
                                    cloneTagValue(ref clonedSubVector, ((Vector3Dim)aOldTagVect)[i, 0, 0]);
                                }
                                break;
                        }
                        break;

                    case 2:
                        switch (iOldTagRank)
                        {
                            case 0:
                                clonedSubVector = ((Vector2Dim)aCloneVect)[0, 0];
                                cloneTagValue(ref clonedSubVector, oOldInstance);
                                break;

                            case 1:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    // Each old element goes to the first column of the clone's row
                                    // i, and the other columns stay as created.
                                    clonedSubVector = ((Vector2Dim)aCloneVect)[i, 0];
                                    cloneTagValue(ref clonedSubVector, ((Vector1Dim)aOldTagVect)[i]);
                                }
                                break;

                            case 2:
                                // Both dimensions are clipped separately: a 2x3 clone filled from
                                // a 4x2 old vector copies [0..1, 0..1] and leaves column 2 as
                                // created.
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    for (int j = 0; j < aCloneVect.GetLength(1) && j < aOldTagVect.GetLength(1); j++)
                                    {
                                        clonedSubVector = ((Vector2Dim)aCloneVect)[i, j];
                                        cloneTagValue(ref clonedSubVector, ((Vector2Dim)aOldTagVect)[i, j]);
                                    }
                                }
                                break;

                            case 3:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    for (int j = 0; j < aCloneVect.GetLength(1) && j < aOldTagVect.GetLength(1); j++)
                                    {
                                        clonedSubVector = ((Vector2Dim)aCloneVect)[i, j];
                                        cloneTagValue(ref clonedSubVector, ((Vector3Dim)aOldTagVect)[i, j, 0]);
                                    }
                                }
                                break;
                        }
                        break;

                    case 3:
                        switch (iOldTagRank)
                        {
                            case 0:
                                // A scalar old tag fills only the [0, 0, 0] corner of the
                                // 3-dimension clone.
                                clonedSubVector = ((Vector3Dim)aCloneVect)[0, 0, 0];
                                cloneTagValue(ref clonedSubVector, oOldInstance);
                                break;

                            case 1:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    clonedSubVector = ((Vector3Dim)aCloneVect)[i, 0, 0];
                                    cloneTagValue(ref clonedSubVector, ((Vector1Dim)aOldTagVect)[i]);
                                }
                                break;

                            case 2:
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    for (int j = 0; j < aCloneVect.GetLength(1) && j < aOldTagVect.GetLength(1); j++)
                                    {
                                        clonedSubVector = ((Vector3Dim)aCloneVect)[i, j, 0];
                                        cloneTagValue(ref clonedSubVector, ((Vector2Dim)aOldTagVect)[i, j]);
                                    }
                                }
                                break;

                            case 3:
                                // Each of the three dimensions is clipped to the smaller of the
                                // two lengths.
                                for (int i = 0; i < aCloneVect.GetLength(0) && i < aOldTagVect.GetLength(0); i++)
                                {
                                    for (int j = 0; j < aCloneVect.GetLength(1) && j < aOldTagVect.GetLength(1); j++)
                                    {
                                        for (int k = 0; k < aCloneVect.GetLength(2) && k < aOldTagVect.GetLength(2); k++)
                                        {
                                            clonedSubVector = ((Vector3Dim)aCloneVect)[i, j, k];
                                            cloneTagValue(ref clonedSubVector, ((Vector3Dim)aOldTagVect)[i, j, k]);
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                }

                // After the elements, the vector itself is renamed under the old tag's parent with
                // the same name rule as structures and leaves. Its other properties are not copied
                // by reflection, because customPropertyCopy is never called for the vector as a
                // whole.
                if (TagManager.GetUDTMembers(((ITypeString)oOldInstance).GetParent().StringType ?? ((ITypeString)oOldInstance).GetParent().Name).Contains(((ITypeString)oClone).AtomicName))
                {
                    ((AbstractTypeString)oClone).SetName(((AbstractTypeString)oOldInstance).GetParent(), ((AbstractTypeString)oClone).AtomicName);
                }
                else
                {
                    ((AbstractTypeString)oClone).SetName(((AbstractTypeString)oOldInstance).GetParent(), ((AbstractTypeString)oOldInstance).AtomicName);
                }

            }
            else
            {
                // Reached when the tags are not a structure pair and neither is a vector, for
                // example a leaf or a structure paired with a non-structure. The clone is filled
                // by property copy under the name the rule chooses.
                if (TagManager.GetUDTMembers(((ITypeString)oOldInstance).GetParent().StringType ?? ((ITypeString)oOldInstance).GetParent().Name).Contains(((ITypeString)oClone).AtomicName))
                {
                    customPropertyCopy(ref oClone, oOldInstance, ((ITypeString)oClone).AtomicName);
                }
                else
                {
                    customPropertyCopy(ref oClone, oOldInstance, ((ITypeString)oOldInstance).AtomicName);
                }
            }
        }





        /// <summary>
        /// Copies by reflection each public read/write property of oClone, taking the value from
        /// the first read/write property of oOldInstance with the same name and exactly the same
        /// type. Properties with no such partner keep their value. It then sets the clone's name
        /// and parent and copies the tag-specific fields.
        /// </summary>
        private static void customPropertyCopy(ref object oClone, object oOldInstance, string sAtomicName)
        {
            var oCloneProperties = oClone.GetType().GetProperties();              //get publically available Clone instance properties
            var oOldInstanceProperties = oOldInstance.GetType().GetProperties();        //get publically available OldInstance instance properties

            System.Reflection.PropertyInfo oldIndex = null;             //old instance property matching the current cloned property

            for (var intInstanceProperty = 0; intInstanceProperty < oCloneProperties.Length; intInstanceProperty++)   //per ogni proprietà dell'istanza di cloned
            {
                var newInstanceProperty = oCloneProperties[intInstanceProperty];                                        //assign cloned instance property
                oldIndex = null;

                if (!newInstanceProperty.CanRead || !newInstanceProperty.CanWrite) continue;                            //skip cloned properties not readable and writable
                if (newInstanceProperty.Name == "CSVParams") continue;                                                  //skip the CSVParams properties

                for (int intOldProperty = 0; intOldProperty < oOldInstanceProperties.Length; intOldProperty++)          //find the old tag property corresponding
                {
                    var oldInstanceProperty = oOldInstanceProperties[intOldProperty];                                   //assign old instance property

                    if (oldInstanceProperty.CanRead && oldInstanceProperty.CanWrite)                                    //if oldInstance property is readable and writable
                    {
                        if (newInstanceProperty.Name == oldInstanceProperty.Name)                                       //property have the same name
                        {
                            // Types must be identical: an Int32 property will not fill an Int64
                            // property of the same name.
                            if (newInstanceProperty.PropertyType == oldInstanceProperty.PropertyType)                   //if type of properties are the same
                            {
                                oldIndex = oldInstanceProperty;
                                break;
                            }
                        }
                    }
                }

                if (oldIndex != null)
                {
                    // SetValue stores the value returned by GetValue, so for reference-type
                    // properties the clone and the old tag end up holding the same object.
                    newInstanceProperty.SetValue(oClone, (oldIndex.GetValue(oOldInstance, null)), null);     //set the new value to cloned property by copying old instance value
                }
            }

            if (oClone is ITypeString oCloneString && oOldInstance is ITypeString oOldString)
            {
                // SetName runs after the reflection pass, so the old tag's parent and sAtomicName
                // are applied last.
                oCloneString.SetName(oOldString.GetParent(), sAtomicName);

                if (oCloneString is ITagComm oCloneComm && oOldInstance is ITagComm oOldComm)
                {
                    // The communication value is copied when the clone is numeric, or when the old
                    // tag's server is not Simulation. Otherwise, a non-numeric clone of a
                    // simulated tag gets the fixed value below.
                    if (oCloneComm is TagNumeric || oOldComm.CommUri.Server != Kernel.Helpers.ServerType.Simulation.ToString())
                    {
                        oCloneComm.Comm.Value = oOldComm.Comm.Value;
                    }
                    else
                    {
                        oCloneComm.Comm.Value = "None\t\t";
                    }

                    // Description and retentive value are copied only inside the ITagComm block,
                    // so they move only when both tags are also ITagComm.
                    if (oClone is ITag oCloneTag && oOldInstance is ITag oOldTagInstance)
                    {
                        oCloneTag.Description.Value = oOldTagInstance.Description.Value;
                        oCloneTag.RetentiveValue.Value = oOldTagInstance.RetentiveValue.Value;
                    }

                    // Type-specific state goes through initClone, and only when both tags are the
                    // same kind: TagNumeric to TagNumeric or TagBool to TagBool.
                    if (oClone is TagNumeric oCloneNumeric && oOldInstance is TagNumeric oOldNumeric)
                    {
                        oCloneNumeric.initClone(oOldNumeric);
                    }

                    if (oClone is TagBool oCloneBool && oOldInstance is TagBool oOldBool)
                    {
                        oCloneBool.initClone(oOldBool);
                    }
                }
            }

        }

    }

}
