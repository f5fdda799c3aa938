using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFHelpers.Compilers
{
    // A containing class for other classes.
    public class CsToJsStructure : IDisposable
    {
         // Intrinsics
         private List<string> _CsToJsObjectsIndex;
         /// <summary>
         /// Kept in step with _CsToJsObjectsIndex: the name at position i belongs to the object at
         /// position i, so a name's position also finds its object.
         /// </summary>
         private List<CsToJsObject> _CsToJsObjects;
         private bool disposedValue = false;
        
        
         public List<string> CsToJsObjectsIndex
               {
                       get { return _CsToJsObjectsIndex; }
               } // ▹ List<string> CsToJsObjectsIndex
         // Property : Get CsToJsObjectsIndex

         public List<CsToJsObject> CsToJsObjects
               {
                       get { return _CsToJsObjects; }
               } // ▹ List<CsToJsObject> CsToJsObjects
         // Property : Get CsToJsObjects
        

         public CsToJsStructure() : base()
         {
             _CsToJsObjectsIndex = new List<string>();
             _CsToJsObjects = new List<CsToJsObject>();
         } // ▹ CsToJsStructure()

         /// <summary>
         /// Adds an object to the list if an object with the same function name doesn't already exist.
         /// </summary>
         /// <param name="oObject"></param>
         public void Add(CsToJsObject oObject)
         {
             // A duplicate name is skipped silently and the entry already held is kept. A null
             // oObject throws here.
             if (_CsToJsObjectsIndex.Contains(oObject.FunctionName))
                 return;

             _CsToJsObjectsIndex.Add(oObject.FunctionName);
             _CsToJsObjects.Add(oObject);
         } // ▹ void Add(CsToJsObject)

         /// <summary>
         /// Adds all objects in the list to the structure.
         /// </summary>
         /// <param name="oObjects">The objects to be added to the structure.</param>
         public void AddRange(IList<CsToJsObject> oObjects)
         {
             CsToJsObject oCsToJsObject;

             for (int i = 0; i < oObjects.Count; i++)
             {
                 oCsToJsObject = oObjects[i];

                 if (_CsToJsObjectsIndex.Contains(oCsToJsObject.FunctionName))
                     continue;

                 // The index grows inside the loop, so a name repeated within oObjects is also
                 // skipped and its first occurrence wins.
                 _CsToJsObjectsIndex.Add(oCsToJsObject.FunctionName);
                 _CsToJsObjects.Add(oCsToJsObject);
             }
         } // ▹ void AddRange(IList<CsToJsObject>)

         public void Remove(CsToJsObject oObject)
         {
             if (!_CsToJsObjectsIndex.Contains(oObject.FunctionName))
                 return;

             int iDex = _CsToJsObjectsIndex.IndexOf(oObject.FunctionName);
             _CsToJsObjects.RemoveAt(iDex);
             _CsToJsObjectsIndex.RemoveAt(iDex);
         } // ▹ void Remove(CsToJsObject)
        
         /// <summary>
         /// clears everything in the structure.
         /// </summary>
         public void Clear()
         {
            _CsToJsObjects.Clear();
            _CsToJsObjectsIndex.Clear();
         } // ▹ void Clear()

         /// <summary>
         /// Returns if an object with the function name specified is in this list.
         /// </summary>
         /// <param name="funtionName">The function name.</param>
         public bool Contains(string funtionName)
         {
             // Relies on the name indexer returning null for an unknown name.
             return (this[funtionName] != null);
         } // ▹ bool Contains(string)

         /// <summary>
         /// Gets an object from the collection.
         /// </summary>
         /// <param name="functionName">The name of the function.</param>
         /// <returns></returns>
         public CsToJsObject this[string functionName]
         {
             get
             {
                 if (!_CsToJsObjectsIndex.Contains(functionName))
                     return null;

                 // The position found in the index list is used to read the matching object.
                 return CsToJsObjects[_CsToJsObjectsIndex.IndexOf(functionName)];
             } // ▹ CsToJsObject this[string]
         } // ▹ Property : Get CsToJsObject this[string]

         /// <summary>
         /// Gets an object from the structure at the specified index.
         /// </summary>
         /// <param name="objectIndex">The index of the object.</param>
         public CsToJsObject this[int objectIndex]
         {
             get
             {
                 // Out of range positions, including negatives, give null instead of throwing.
                 if (objectIndex >= 0 && objectIndex < _CsToJsObjects.Count)
                     return CsToJsObjects[objectIndex];

                 return null;
             } // ▹ CsToJsObject this[int]

         } // ▹ Property : Get CsToJsObject this[int]

         /// <summary>
         /// Count of objects in the structure.
         /// </summary>
         public int Count
         {
             get { return _CsToJsObjects.Count; }
         } // ▹ Property : Int Get Count
        
         #region IDisposable Support

         public void Dispose()
         {
             // Put cleanup code in Dispose(bool disposing).
             Dispose(true);
             GC.SuppressFinalize(this);
         }

         public void Dispose(bool disposing)
         {
             // A second Dispose call does nothing.
             if (disposedValue)
                 return;

             // With disposing false the entries are not disposed, but both lists are still
             // emptied.
             if (disposing)
             {
                 if (_CsToJsObjects != null)
                 {
                     // Dispose of each object.
                     for (var iDex = 0; iDex < _CsToJsObjects.Count; iDex++)
                     {
                         _CsToJsObjects[iDex].Dispose();
                         _CsToJsObjects[iDex] = null;
                     }
                 }
             }

             if (_CsToJsObjects != null)
                 _CsToJsObjects.Clear();

             // After disposal both lists are null, so Add, Remove, Clear, Count and the indexers
             // throw NullReferenceException.
             _CsToJsObjects = null;

             if (_CsToJsObjectsIndex != null)
                 _CsToJsObjectsIndex.Clear();

             _CsToJsObjectsIndex = null;

             disposedValue = true;
         }
         #endregion
     }
}
