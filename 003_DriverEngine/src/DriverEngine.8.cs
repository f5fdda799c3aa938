/*
 * Builds driver item objects from tags' communication strings, links them to the tags and tag
 * managers they serve, and starts driver connections. BindDriverItem creates a DriverItem by
 * reflection in the driver assembly. It fills the item's properties from the '¨'-separated fields
 * named in the field list and hands any extra numeric fields to ParseNumericParam as a divisor and
 * an offset. It records the item in the DLL's per-document list and in the engine's item-to-tag
 * and item-to-tag-manager maps. For multi-item bindings it resolves the vector the tag name points
 * to and grows a dynamic vector under a named mutex; for tag managers it calls
 * SubscribeDriverTags, which subscribes only when the tag's communication group matches the
 * document's path. ConnectDriver skips keys that are already connected and runs the connection
 * either inline or on the thread pool.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using DriverEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
namespace DriverEngine
{
  public partial class DriverEngine : AbstractEngine
  {
    /// <summary>
    /// Parameter d is the driver document, i the tag being bound, o the DLL record that owns the
    /// created items, p the driver assembly, and am the ordered property names for the
    /// communication fields.
    /// </summary>
    private void BindDriverItem(
      DriverDocument d,
      ITypeString i,
      DriverExternDll o,
      System.Reflection.Assembly p,
      List<string> am)
    {
      string str = (string) null;
      // An updated string from the recompile path takes priority; the tag's own CommUri.Item is
      // read only when that yields nothing, and a tag that is neither ITagComm nor DynamicVector
      // is not bound.
      if (d.NeedRecompileDll)
        str = d.UpdateOldCommunication(i);
      if (string.IsNullOrEmpty(str))
      {
        if (i is ITagComm iTagComm)
          str = iTagComm.CommUri.Item;
        else if (i is DynamicVector)
          str = ((DynamicVector) i).CommUri.Item;
        else
          return;
      }
      object instance = p.CreateInstance("SvDrivers.DriverItem");
      // The leading separator is stripped so that field 0 lines up with am[0]; for example
      // "¨40001¨INT¨10¨5" with two names sets two properties from 40001 and INT, then passes 10
      // and 5 to ParseNumericParam.
      if (str.StartsWith('¨'.ToString()))
        str = str.Substring(1);
      string[] strArray = str.Split('¨');
      int num1 = 0;
      // Position of the field holding the number of consecutive items this binding covers; with -1
      // no field matches and result stays 1.
      int multiIndex = JsonHelper.GetMultiIndex(((AbstractDocument) d).FullName);
      int result = 1;
      foreach (string fieldValue in strArray)
      {
        string str1 = (string) null;
        // Fields past the named ones set no property and go to ParseNumericParam, keyed by their
        // position.
        if (am.Count > num1)
          str1 = am[num1];
        else
          ParseNumericParam(fieldValue, i, am, num1);
        if (!string.IsNullOrEmpty(str1))
        {
          // The property name is matched ignoring case; a name with no public instance property is
          // skipped, otherwise the text goes through the property type's TypeConverter.
          PropertyInfo property = instance.GetType().GetProperty(str1, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
          if (property != (PropertyInfo) null)
          {
            object obj = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(fieldValue);
            property.SetValue(instance, obj);
          }
          // The count is read only from a named field; a non-numeric count resets to 1 because
          // TryParse leaves result at 0 on failure.
          if (multiIndex != -1 && multiIndex == num1 && !int.TryParse(fieldValue, out result))
            result = 1;
        }
        ++num1;
      }
      // The DLL's dictionary is shared, so creating or finding the document's item list happens
      // under a lock on the DLL record.
      lock (o)
      {
        List<object> objectList;
        if (o.DriverItemsDic == null)
        {
          o.DriverItemsDic = new Dictionary<DriverDocument, List<object>>();
          objectList = new List<object>();
          o.DriverItemsDic.Add(d, objectList);
        }
        else if (o.DriverItemsDic.ContainsKey(d))
        {
          objectList = o.DriverItemsDic[d];
        }
        else
        {
          objectList = new List<object>();
          o.DriverItemsDic.Add(d, objectList);
        }
        objectList.Add(instance);
      }
      // Maps the item back to the DLL that owns it.
      this.ConcurrentDlls?.TryAdd(instance, o);
      List<ITag> objList = new List<ITag>();
      List<TagManager> tagManagerList = new List<TagManager>();
      // A single-item binding uses the tag itself, element 0 of a dynamic vector, or the tag
      // manager.
      if (result == 1)
      {
        if (i is ITag tag)
        {
          objList.Add(tag);
        }
        else if (i is DynamicVector dynamicVector)
        {
          if (((Vector1Dim) dynamicVector).Size1.ValueInt < 1)
          {
            bool createdNew = false;
            // The mutex is named by the vector's AtomicName; if this call created it, it is
            // already owned, otherwise WaitOne takes it, and the size is checked again inside so
            // only one caller adds element 0.
            if (dynamicVector.mutex == null)
              dynamicVector.mutex = new Mutex(true, ((AbstractTypeString) dynamicVector).AtomicName, out createdNew);
            Mutex mutex = dynamicVector.mutex;
            try
            {
              if (!createdNew)
                createdNew = mutex.WaitOne();
              if (((Vector1Dim) dynamicVector).Size1.ValueInt < 1)
                dynamicVector.Add(false, true);
            }
            finally
            {
              mutex.ReleaseMutex();
            }
          }
          if (((Vector1Dim) dynamicVector)[0] is ITag iTag1)
          {
            objList.Add(iTag1);
            // Tag-change events are subscribed only when the document asks for them.
            if (d.IsTagChanged)
              d.SubscribeTag(iTag1, (ITagComm) null, (IEngine) this, true, this.TagEventSubscriptions, iTag1.Name.ValueString, "TagChanged");
          }
        }
        else if (i is TagManager tagManager1)
        {
          tagManagerList.Add(tagManager1);
        }
      }
      else
      {
        // Multi-item branch: the divisor and offset recorded for the bound tag are copied to every
        // tag it expands to.
        double num3 = 0.0;
        double num4 = 0.0;
        if (i is ITag key)
        {
          this.AddValues.TryGetValue(key, out num3);
          this.DivValues.TryGetValue(key, out num4);
        }
        int startIndex = -1;
        int endIndex = -1;
        int arraySize = -1;
        // GetTagName also returns the index range written in the name; a negative startIndex is
        // treated as 0 further down.
        string tagName = TagManager.GetTagName(i, ref startIndex, ref endIndex, ref arraySize);
        if (tagName.StartsWith('@'.ToString()))
          tagName = tagName.Substring(1);
        // The name is given a single '@' prefix to resolve the vector it refers to, and binding
        // goes on only if the first parsed tag reports no error.
        GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tagName, (Dictionary<string, string>) null);
        if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NONE)
        {
          ITypeString controlTag = tagEnumerator.FindTag(tagEnumerator.Current);
          if (controlTag is DynamicVector dynamicVector1)
          {
            // A dynamic vector is grown until index startIndex + result - 1 exists, e.g.
            // startIndex 4 and result 3 need size 7; no tags are collected here, so the fallback
            // below applies.
            if (((Vector1Dim) dynamicVector1).Size1.ValueInt < startIndex + result)
            {
              bool createdNew = false;
              if (dynamicVector1.mutex == null)
                dynamicVector1.mutex = new Mutex(true, ((AbstractTypeString) dynamicVector1).AtomicName, out createdNew);
              if (!createdNew)
                createdNew = dynamicVector1.mutex.WaitOne();
              try
              {
                for (int index = ((Vector1Dim) dynamicVector1).Size1.ValueInt; index < startIndex + result; ++index)
                {
                  dynamicVector1.Add(false, true);
                }
              }
              finally
              {
                dynamicVector1.mutex.ReleaseMutex();
              }
            }
          }
          else if (controlTag is AbstractVector abstractVector)
          {
            List<AbstractTypeString> tags = abstractVector.GetTags();
            // Binding stops at whichever is smaller, the vector length or the start index plus the item count.
            int num2 = Math.Min(tags.Count, Math.Max(startIndex, 0) + result);
            // When the vector holds tag managers, the first is subscribed for result items, with
            // tabs in the partial path turned into '/' so it can match the group compared in
            // SubscribeDriverTags.
            if (tags.Count > 0 && tags[0] is TagManager tagManager3)
            {
              string parcialPath = Paths.GetParcialPath(((AbstractDocument) d).FullName);
              if (!string.IsNullOrEmpty(parcialPath))
                parcialPath = parcialPath.Replace("\t", "/");
              this.SubscribeDriverTags(d, (ITypeString) tagManager3, parcialPath, true, result);
            }
            if (startIndex < 0)
              startIndex = 0;
            // With 10 tags, startIndex 3 and result 8, num2 is min(10, 11) = 10, so indexes 3 to 9
            // are bound.
            for (int index = startIndex; index < num2; ++index)
            {
              if (tags[index] is ITag iTag)
              {
                objList.Add(iTag);
                if (num3 != 0.0 && !this.AddValues.ContainsKey(iTag))
                  this.AddValues.Add(iTag, num3);
                if (num4 != 0.0 && !this.DivValues.ContainsKey(iTag))
                  this.DivValues.Add(iTag, num4);
                if (d.IsTagChanged)
                  d.SubscribeTag(iTag, (ITagComm) null, (IEngine) this, true, this.TagEventSubscriptions, iTag.Name.ValueString, "TagChanged");
              }
              else if (tags[index] is TagManager tagManager4)
              {
                // Tag managers are also recorded per document, each at most once.
                if (!this.tagManagersByDocument.TryGetValue(d, out List<TagManager> tagManagerList1))
                {
                  tagManagerList1 = new List<TagManager>();
                  this.tagManagersByDocument.Add(d, tagManagerList1);
                }
                if (!tagManagerList1.Contains(tagManager4))
                  tagManagerList1.Add(tagManager4);
                tagManagerList.Add(tagManager4);
              }
            }
          }
        }
      }
      // The bound ITag itself is used when no tags were collected, such as after the
      // dynamic-vector path or an unresolved name.
      if (objList.Count == 0 && i is ITag)
        objList.Add(i as ITag);
      // Entries already present for the item are left unchanged.
      if (objList.Count > 0 && !this.tagsByItem.ContainsKey(instance))
        this.tagsByItem.Add(instance, objList);
      if (tagManagerList.Count <= 0 || this.ItemTagManagers.ContainsKey(instance))
        return;
      this.ItemTagManagers.Add(instance, tagManagerList);
    }

    /// <summary>
    /// Reads an unnamed numeric field of tag i: position p equal to o.Count is the divisor, o.Count
    /// + 1 the offset, and later positions are ignored; empty fields and non-ITag tags are skipped.
    /// </summary>
    private void ParseNumericParam(string d, ITypeString i, List<string> o, int p)
    {
      if (string.IsNullOrEmpty(d) || !(i is ITag key))
        return;
      // Either separator is rewritten to the current culture's decimal separator before parsing
      // with that culture, so "2.5" and "2,5" both read as 2.5, and a thousands separator becomes
      // a decimal one too.
      if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
      {
        if (d.Contains(","))
          d = d.Replace(",", ".");
      }
      else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && d.Contains("."))
        d = d.Replace(".", ",");
      double aux;
      if (double.TryParse(d, out aux))
      {
        if (o.Count == p)
        {
          double num = aux;
          // A zero divisor is not stored; the warning names the tag by the last '/' segment of its
          // name.
          if (num != 0.0)
          {
            if (this.DivValues.ContainsKey(key))
              this.DivValues[key] = aux;
            else
              this.DivValues.Add(key, aux);
          }
          else
          {
            string paramName = key.Name.ValueString;
            if (key.Name.ValueString.Contains("/"))
              paramName = paramName.Split('/').Last<string>();
            string message = string.Format(StringTable.Driver_Div_InvalidParam_0, (object) paramName);
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.WARNING, RuntimeSource.ENGINE_SERVICE, message);
          }
        }
        else if (o.Count + 1 == p)
        {
          if (this.AddValues.ContainsKey(key))
            this.AddValues[key] = aux;
          else
            this.AddValues.Add(key, aux);
        }
      }
      else
      {
        // On a parse failure the warning labels the field Div for the first unnamed position and
        // Add for any other.
        string str1 = o.Count == p ? "Div" : "Add";
        string paramName = key.Name.ValueString;
        if (key.Name.ValueString.Contains("/"))
          paramName = paramName.Split('/').Last<string>();
        string str2 = string.Format(StringTable.Driver_Div_InvalidParam, (object) paramName, (object) str1);
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.WARNING, RuntimeSource.ENGINE_SERVICE, str2);
      }
    }

    private void SubscribeDriverTags(
      DriverDocument d,
      ITypeString i,
      string o,
      bool p,
      int am = -1)
    {
      // Subscribes only when document, tag and path are given and the tag's CommUri.Group equals o
      // once both use forward slashes; p and the item count am pass through to the document.
      if (d == null || i == null || string.IsNullOrEmpty(o))
        return;
      string str = (string) null;
      if (i is ITagComm iTagComm)
        str = iTagComm.CommUri.Group;
      else if (i is DynamicVector dynamicVector)
        str = dynamicVector.CommUri.Group;
      else
        return;
      if (!(str.Replace("\\", "/") == o.Replace("\\", "/")))
        return;
      int startIndex = -1;
      int endIndex = -1;
      int arraySize = -1;
      // The index range decoded from the name lets the document subscribe to a slice of the tags
      // rather than the whole vector.
      string tagName = TagManager.GetTagName(i, ref startIndex, ref endIndex, ref arraySize);
      if (tagName.StartsWith('@'.ToString()))
        tagName = tagName.Substring(1);
      d.SubscribeTag((IEngine) this, p, this.TagEventSubscriptions, tagName, "TagChanged", startIndex, endIndex, arraySize, am);
    }

    public void ConnectDriver(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
    {
      if (doc == null)
        return;
      // The status tag is updated before the already-connected check, so it is set even when no
      // connection follows.
      this.UpdateDriverStatusTag(doc.GetDriverKey(), 1, 0, null);
      string driverKey = doc.GetDriverKey();
      if (this.ConnectedDriverKeys != null && this.ConnectedDriverKeys.Contains(driverKey))
        return;
      // When the auto-read setting changed, the connection runs on the caller's thread; otherwise
      // the returned task is not awaited and the method returns while connecting continues in the
      // background.
      if (isAutoReadEnabledChanged)
        this.ConnectDriverSync(doc, tryReconnect, isAutoReadEnabledChanged);
      else
        this.ConnectDriverAsync(doc, tryReconnect, isAutoReadEnabledChanged);
    }

    public async Task ConnectDriverAsync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
    {
      // Runs the synchronous connect on the thread pool; any exception surfaces only through the
      // returned task.
      await Task.Run((Action) (() => this.ConnectDriverSync(doc, tryReconnect, isAutoReadEnabledChanged)));
    }
  }
}
