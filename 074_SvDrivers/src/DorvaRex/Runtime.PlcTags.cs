/*
 * Turns the TwinCAT ADS symbol table and its struct types into driver tag descriptions. GetPLCTags
 * loads the symbols flat from adsClient, trims each type name to its element type and keeps only
 * elementary types. CollectStructMembers recurses through struct members, nested structs and
 * arrays of structs, and flattens each definition into leaves through AddDefinitionLeaves and
 * AddLeaf. MapToSvType is shared by both paths; it maps PLC type names to driver types and lets
 * known structure names through unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Timers;

using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.TypeSystem;

using TwinCAT.Ads.TypeSystem;
using ISymbol = TwinCAT.TypeSystem.ISymbol;
using IEnumerator = System.Collections.IEnumerator;
using Symbol = TwinCAT.Ads.TypeSystem.Symbol;


namespace SvDrivers
{
  public partial class Runtime 
  {
    #region Read / Write

    /// <summary>
    /// Fill info about Array dimensions
    /// </summary>
    private void FillArrayInfo(TreeNode arrayDimension, ArrayType arrayType)
    {
      // A null node or type leaves the node unchanged.
      if (arrayDimension == null || arrayType == null)
        return;

      int[] LowerBounds = null;
      int[] Lengths = null;

      // The node holds at most three dimensions; for example, a four-dimensional array is recorded
      // as three, and only the first three lengths and bounds are copied.
      arrayDimension.Dimension = Math.Min(arrayType.DimensionCount, 3);

      if (arrayType.Dimensions != null)
      {
        Lengths = arrayType.Dimensions.GetDimensionLengths();
        LowerBounds = arrayType.Dimensions.LowerBounds;
      }

      // Depth is the total element count, raised to 1 for an empty array. For ARRAY[1..4,0..2],
      // Depth is 12, Size 4, BitOffset 1, Index 3 and BitSize 0.
      arrayDimension.Depth = Math.Max(arrayType.ElementCount, 1);

      if (arrayDimension.Dimension > 0)
      {
        // Each dimension's length and lower bound go into the node's Size/BitOffset, Index/BitSize
        // and Alignment/Level pairs. If the type reports no lengths, the first size falls back to
        // Depth and later ones to 1, with bounds of 0.
        arrayDimension.Size = (Lengths != null && Lengths.Length > 0) ? Lengths[0] : arrayDimension.Depth;
        arrayDimension.BitOffset = (LowerBounds != null && LowerBounds.Length > 0) ? LowerBounds[0] : 0;
      }

      if (arrayDimension.Dimension > 1)
      {
        arrayDimension.Index = (Lengths != null && Lengths.Length > 1) ? Lengths[1] : 1;
        arrayDimension.BitSize = (LowerBounds != null && LowerBounds.Length > 1) ? LowerBounds[1] : 0;
      }

      if (arrayDimension.Dimension > 2)
      {
        arrayDimension.Alignment = (Lengths != null && Lengths.Length > 2) ? Lengths[2] : 1;
        arrayDimension.Level = (LowerBounds != null && LowerBounds.Length > 2) ? LowerBounds[2] : 0;
      }
    }

    /// <summary>
    /// Fills rootDefinition's Members and flat Leaves from structType. aliasBasePath always
    /// prefixes leaf addresses, while addressBasePath prefixes member paths only when it is not
    /// empty.
    /// </summary>
    private void CollectStructMembers(DriverTagDataTypeDefinition rootDefinition, StructType structType, string aliasBasePath, string addressBasePath, HashSet<string> visitedStructures)
    {
      if (rootDefinition == null || structType == null)
        return;

      string visitedKey = GetDataTypeName(structType);
      // The set holds the struct types on the current recursion path, so a type that contains
      // itself stops here and adds no members.
      if (!visitedStructures.Add(visitedKey))
        return;

      try
      {
        foreach (IMember sourceMember in structType.Members)
        {
          Member adsMember = (Member)sourceMember;
          string memberName = adsMember.InstanceName;
          IDataType memberType = ResolveDataType(adsMember.DataType);
          string memberAddress = aliasBasePath + "." + memberName;
          // With alias "MAIN.st", an empty address base and member "x", the address is "MAIN.st.x"
          // and the path is "x".
          string memberPath = string.IsNullOrEmpty(addressBasePath) ? memberName : addressBasePath + "." + memberName;
          string memberPlcType = GetPlcTypeName(memberType, null);
          string memberDataType = MapToSvType(memberPlcType);
          DriverTagDataTypeMember driverMember = new DriverTagDataTypeMember
          {
            Name = memberName,
            Type = memberDataType,
            PlcType = memberPlcType
          };

          if (memberType is ArrayType)
          {
            // The returned node supplies the array sizes, and its Metadata is read below as the
            // element type.
            TreeNode dimension = BuildTagDescriptor(memberName, memberAddress, null, memberType);

            driverMember.Dimension = dimension.Dimension;
            driverMember.Size1 = dimension.Size;
            driverMember.Size2 = dimension.Index;
            driverMember.Size3 = dimension.Alignment;

            StructType elementStructType = dimension.Metadata as StructType;
            if (elementStructType != null)
            {
              string elementTypeName = GetDataTypeName(elementStructType);
              DriverTagDataTypeDefinition elementDefinition = new DriverTagDataTypeDefinition
              {
                Name = elementTypeName,
                SourceDataTypeName = elementTypeName,
                InstanceName = memberAddress,
                Address = memberAddress
              };

              // Element leaves are built relative to the element definition, with an empty path
              // base. They are then copied once per index suffix, so every array element gets its
              // own set of leaves.
              CollectStructMembers(elementDefinition, elementStructType, memberAddress, string.Empty, visitedStructures);

              driverMember.Type = elementTypeName;
              driverMember.Definition = elementDefinition;

              foreach (string suffix in EnumerateIndexLabels(dimension.Dimension, dimension.Size, dimension.Index, dimension.Alignment, dimension.BitOffset, dimension.BitSize, dimension.Level))
              {
                AddDefinitionLeaves(rootDefinition.Leaves, elementDefinition, memberPath + suffix, memberAddress + suffix);
              }
            }
            else
            {
              string elementPlcType = GetPlcTypeName((IDataType)dimension.Metadata, null);
              string elementType = MapToSvType(elementPlcType);
              foreach (string suffix in EnumerateIndexLabels(dimension.Dimension, dimension.Size, dimension.Index, dimension.Alignment, dimension.BitOffset, dimension.BitSize, dimension.Level))
              {
                // A non-struct array adds one leaf per element, each with quantity "1".
                AddLeaf(rootDefinition.Leaves, memberPath + suffix, memberAddress + suffix, elementType, elementPlcType, "1");
              }
            }

            rootDefinition.Members.Add(driverMember);
            continue;
          }

          StructType nestedStructType = memberType as StructType;
          if (nestedStructType != null)
          {
            string nestedTypeName = GetDataTypeName(nestedStructType);
            DriverTagDataTypeDefinition nestedDefinition = new DriverTagDataTypeDefinition
            {
              Name = nestedTypeName,
              SourceDataTypeName = nestedTypeName,
              InstanceName = memberAddress,
              Address = memberAddress
            };

            // Nested leaves come back with paths relative to the nested struct.
            // AddDefinitionLeaves then prefixes them with this member's path and address.
            CollectStructMembers(nestedDefinition, nestedStructType, memberAddress, string.Empty, visitedStructures);

            driverMember.Type = nestedTypeName;
            driverMember.Definition = nestedDefinition;
            AddDefinitionLeaves(rootDefinition.Leaves, nestedDefinition, memberPath, memberAddress);
          }
          else
          {
            AddLeaf(rootDefinition.Leaves, memberPath, memberAddress, memberDataType, memberPlcType, "1");
          }

          rootDefinition.Members.Add(driverMember);
        }
      }
      finally
      {
        // The type is removed in finally so the same struct can still appear in sibling branches,
        // and the set stays balanced even if recursion throws.
        visitedStructures.Remove(visitedKey);
      }
    }

    /// <summary>
    /// Copies each child leaf under a new prefix. A child leaf with an empty MemberPath maps
    /// straight onto the prefix itself. For example, child "a.b" under "st" becomes "st.a.b".
    /// </summary>
    private void AddDefinitionLeaves(List<DriverTagDataTypeLeaf> leaves, DriverTagDataTypeDefinition definition, string memberPath, string address)
    {
      if (leaves == null || definition == null)
        return;

      foreach (DriverTagDataTypeLeaf childLeaf in definition.Leaves)
      {
        string leafMemberPath = string.IsNullOrEmpty(childLeaf.MemberPath) ? memberPath : memberPath + "." + childLeaf.MemberPath;
        string leafAddress = string.IsNullOrEmpty(childLeaf.MemberPath) ? address : address + "." + childLeaf.MemberPath;
        AddLeaf(leaves, leafMemberPath, leafAddress, childLeaf.Type, childLeaf.PlcType, childLeaf.Quantity);
      }
    }

    private void AddLeaf(List<DriverTagDataTypeLeaf> leaves, string memberPath, string address, string type, string plcType, string quantity)
    {
      // Leaves without a path or an address are dropped silently.
      if (leaves == null || string.IsNullOrEmpty(memberPath) || string.IsNullOrEmpty(address))
        return;

      leaves.Add(new DriverTagDataTypeLeaf
      {
        MemberPath = memberPath,
        Address = address,
        Type = type,
        PlcType = plcType,
        TagType = plcType,
        Quantity = string.IsNullOrEmpty(quantity) ? "1" : quantity
      });
    }

    private void LogTreeTag(string message)
    {
      // Nothing is written until the runtime is loaded.
      if (!isLoaded)
        return;

      // Trace lines are appended to a file in the temp folder. Every exception is swallowed, so
      // tracing can never stop tag processing.
      try
      {
        string tracePath = Path.Combine(Path.GetTempPath(), "ADSV-7531-tree-tag-integration.log");
        DateTime timestamp = DateTime.Now;
        File.AppendAllText(tracePath,
          timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff") + " TwinCAT.Runtime [ADSV-7531] " + message + Environment.NewLine);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Read PLC tags from source PLC and get array
    /// </summary>
    /// <returns></returns>
    public List<DriverItem> GetPLCTags()
    {
      List<DriverItem> _DriverTags = new List<DriverItem>();

      try
      {
        // Flat mode lists array elements as separate symbols; those are filtered out below by the
        // '[' check.
        var _symbolLoaderSettings = new SymbolLoaderSettings(SymbolsLoadMode.Flat);

        string _instancePath;
        string _typeName;
        int _arrayDimension;

        ISymbolLoader _symbolLoader = SymbolLoaderFactory.Create(adsClient, _symbolLoaderSettings);

        // Iterate over all symbol
        foreach (ISymbol _symbol in _symbolLoader.Symbols)
        {
          var __symbol = (TwinCAT.Ads.TypeSystem.Symbol)_symbol;
          _instancePath = __symbol.InstancePath.ToString();
          _typeName = __symbol.TypeName.ToString();
          // Array elements such as "MAIN.arr[3]" are skipped, so only the whole array symbol
          // remains.
          if (_instancePath.Contains('[')) continue;

          _arrayDimension = 1;

          DriverItem TagItem = new DriverItem { };

          if (_typeName.Contains("ARRAY"))
          {
            // "ARRAY [0..9] OF INT" becomes "INT", since the text after "OF " is kept. The length
            // is then the sub-symbol count.
            _typeName = _typeName.Substring(_typeName.IndexOf("OF") + 3);
            _arrayDimension = _symbol.SubSymbols.Count;
          }

          if (_typeName.Contains("("))
          {
            // Sized types lose their size part: "STRING(80)" becomes "STRING".
            _typeName = _typeName.Substring(0, _typeName.IndexOf("("));
          }

          // The name is normalised to DATE_TIME, which MapToSvType maps to DateTime like
          // DATE_AND_TIME.
          if (_typeName == "DATE_AND_TIME")
            _typeName = "DATE_TIME";

          TagItem.Address = _instancePath;
          TagItem.Length = _arrayDimension;
          TagItem.Type = _typeName;


          // Only elementary types are returned, so struct symbols are left out of this list.
          if (IsElementaryTypeName(_typeName))
          {
            TagItem.SVType = MapToSvType(_typeName);
            logHandler?.Invoke(MessagesTypes.Debug, string.Format(_typeName));
            _DriverTags.Add(TagItem);
          }
        }
      }
      catch (Exception ex)
      {
        // On failure the error is logged, and the tags collected before the exception are still
        // returned.
        logHandler?.Invoke(MessagesTypes.Debug, string.Format("Driver TwinCat-ADS - It wasn't possible to get PLC tags from document '{0}' because '{1}'", configuration.Ip, ex.Message));
      }

      return _DriverTags.ToList();
    }

    #endregion

    #region Data Type

    private string MapToSvType(string type)
    {
      // A null or empty type name is treated as a String.
      if (String.IsNullOrEmpty(type))
        return "String";

      switch (type)
      {
        case "ULINT":
        case "UDINT":
        case "UINT":
        case "USINT":
        case "LINT":
        case "DINT":
        case "INT":
        case "SINT":
        case "BYTE":
        case "LWORD":
        case "DWORD":
        case "WORD":
          return "Integer";

        case "BOOL":
          return "Boolean";

        case "LREAL":
        case "REAL":
          return "Float";

        case "STRING":
          return "String";

        case "DATE_AND_TIME":
        case "DATE_TIME":
        case "DATE":
          return "DateTime";

        default:
          // An unknown name that the structures helper recognises is returned unchanged as its own
          // type. Anything else falls back to String.
          if (_structuresHelper.GetStructure(type) != null)
            return type;
          return "String";
      }

    }
    #endregion
  }
}
