/*
 * Keeps CsToJsObject items keyed by FunctionName in two parallel lists, where position i of the
 * name list matches position i of the object list. Add, AddRange and Remove change both lists
 * together so the positions stay aligned, and lookups find a name's position in one list to read
 * the object from the other. A name already present is ignored, so each name is stored once.
 * Dispose disposes every held object and drops both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFHelpers.Compilers
{
    public class CsToJsStructure : IDisposable
    {
        /// <summary>
        /// Names in insertion order; entry i is the FunctionName of csToJsObjects[i].
        /// </summary>
        private List<string> csToJsObjectsIndex;

        public List<string> CsToJsObjectsIndex
        {
            get { return csToJsObjectsIndex; }
        }


        private List<CsToJsObject> csToJsObjects;

        public List<CsToJsObject> CsToJsObjects
        {
            get { return csToJsObjects; }
        }

        public CsToJsStructure()
        {
            csToJsObjectsIndex = new List<string>();
            csToJsObjects = new List<CsToJsObject>();

        }


        /// <summary>
        /// A later object with an existing FunctionName is dropped silently and the first one
        /// stays.
        /// </summary>
        public void Add(CsToJsObject oObject)
        {
            if (csToJsObjectsIndex.Contains(oObject.FunctionName))
                return;
            csToJsObjectsIndex.Add(oObject.FunctionName);
            csToJsObjects.Add(oObject);
        }

        public void AddRange(IList<CsToJsObject> oObjects)
        {
            // The index grows inside the loop, so duplicates within one batch are skipped too:
            // adding names a, b, a stores two objects.
            for(int i=0;i<oObjects.Count;i++)
            {
                CsToJsObject oObject = oObjects[i];
                if(csToJsObjectsIndex.Contains(oObject.FunctionName)==false)
                {
                    csToJsObjectsIndex.Add(oObject.FunctionName);
                    csToJsObjects.Add(oObject);
                }

            }

        }

        public void Remove(CsToJsObject oObject)
        {
            // The name's position in the index is also the object's position, which is why both
            // lists are trimmed at the same index.
            int index = csToJsObjectsIndex.IndexOf(oObject.FunctionName);
            if (index >= 0)
            {
                csToJsObjectsIndex.RemoveAt(index);
                csToJsObjects.RemoveAt(index);
            }
        }
        

        public void Clear()
        {
           
           csToJsObjects.Clear();
           csToJsObjectsIndex.Clear();
            

        }

        public bool Contains(string funtionName)
        {
            // The name indexer gives null for an unknown name, so this is true only when the name
            // is stored.
            if (this[funtionName] != null)
                return true;
            else
                return false;
        }

        public CsToJsObject this[string functionName]
        {
            get
            {
                if (csToJsObjectsIndex.Contains(functionName))
                    return this.csToJsObjects[csToJsObjectsIndex.IndexOf(functionName)];
                else
                    return null;
            }
        }

        public CsToJsObject this[int objectIndex]
        {
            get
            {
                // Out-of-range positions, including negative ones, give null instead of throwing.
                if (objectIndex >= 0 && objectIndex < csToJsObjects.Count)
                    return this.csToJsObjects[objectIndex];
                else
                    return null;
            }
        }

        public int Count { get { return csToJsObjects.Count; } }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposed = false;

        public void Dispose(bool disposing)
        {

            if (this.disposed == false)
            {
                // With disposing false nothing is released and the flag stays unset, so a later
                // Dispose(true) still runs the cleanup.
                if (disposing == false)
                    return;

                if (csToJsObjectsIndex != null)
                {
                    csToJsObjectsIndex.Clear();
                    csToJsObjectsIndex = null;
                }

                if (csToJsObjects != null)
                {
                    for (int i = 0; i < csToJsObjects.Count; i++)
                    {
                        csToJsObjects[i].Dispose();

                        csToJsObjects[i] = null;
                    }
                    csToJsObjects.Clear();
                    csToJsObjects = null;
                }

                this.disposed = true;
            }
        }
        #endregion
    }
}
