/*
 * Binds history documents and items to tag notifications and turns raw history samples into
 * "[milliseconds,value]" point strings. Trigger and time-frequency bindings create tag events with
 * CreateEvent, store them in documentEvents under the document, and on unsubscribe find them again
 * by full name before detaching them from the tag. The two history readers share one format:
 * milliseconds since local 1970-01-01, rounded down, and the value with commas turned into dots.
 */
using HistoryEditor;
using Kernel;
using Kernel.Engine;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable
namespace HistoryEngine;

public partial class HistoryEngine : AbstractEngine
{
  /// <summary>
  /// Passing true adds doc.EvaluateSaveTrigger as the item's status-check handler and passing false
  /// removes it.
  /// </summary>
  private void SubscribeSaveTrigger(HistoryDocument doc, HistoryItem hItem, ITypeString tag, bool subscribe)
  {
    if (subscribe)
      hItem.RegisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(doc.EvaluateSaveTrigger));
    else
      hItem.UnregisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(doc.EvaluateSaveTrigger));
    // Only items saved to disk are handed to AddOnManager.
    if (!hItem.SaveToDisk)
      return;
    this.AddOnManager(tag, hItem, subscribe);
  }

  private void UpdateTagBinding(
    HistoryDocument doc,
    HistoryItem hItem,
    ITypeString tag,
    bool subscribe)
  {
    if (doc == null)
      return;
    // When subscribing, this skips items whose document has a default item that does not want tag
    // changes; unsubscribing ignores that flag.
    if (subscribe && doc.DefaultItem != null && !doc.DefaultItem.IsOnTagChanged)
      return;
    if (doc.IsSingleTable)
      return;
    if (string.IsNullOrEmpty(hItem.TagName))
      return;
    this.WalkTags(tag, subscribe);
  }

  private void SyncTimeFrequency(HistoryDocument doc, HistoryItem hItem, bool subScribe)
  {
    if (doc == null || doc.DefaultItem == null)
      return;
    if (subScribe && doc.DefaultItem != null && !doc.DefaultItem.IsTimeFrequency)
      return;
    // Only a time frequency that is a tag reference (leading '@') is bound.
    if (!hItem.TimeFrequency.StartsWith('@'.ToString()))
      return;
    this.BindTimeFrequencyEvents(doc, subScribe);
    // On subscribe, BindTimeFrequencyEvents has just overwritten the default item's TimeFrequency
    // with the tag's current value, so the item copies that resolved value.
    hItem.TimeFrequency = doc.DefaultItem.TimeFrequency;
  }

  private void BindTriggerEvents(HistoryDocument doc, bool subScribe)
  {
    DocumentComparer comparer = new DocumentComparer();
    comparer.Document = doc;
    bool flag = comparer.Document.DefaultItem != null && !comparer.Document.DefaultItem.IsTrigger;
    // With & both operands are evaluated, and the check returns only when subscribing to a
    // document whose default item is not a trigger.
    if (flag & subScribe)
      return;
    if (string.IsNullOrEmpty(comparer.Document.Trigger))
      return;
    ITagEvent itagEvent = (ITagEvent) null;
    string str1 = "";
    str1 += "@";
    string tag1 = comparer.Document.Trigger;
    // Both "@Tank.Level" and "Tank.Level" give tag1 "Tank.Level"; the enumerator always gets the
    // "@" form and GetTag gets the bare name.
    if (tag1.StartsWith(str1))
      tag1 = tag1.Substring(1);
    using (GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tag1, (Dictionary<string, string>) null))
    {
      if (!tagEnumerator.MoveNext())
        return;
      // The first enumerated entry's main tag picks the manager, and without one nothing is bound.
      TagManager managerFromTagName = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
      if (managerFromTagName == null)
        return;
      ITag itag = managerFromTagName.GetTag(tag1, false);
      if (subScribe)
      {
        itagEvent = this.CreateEvent(EngEventType.Data, TagEventType.Trigger) as ITagEvent;
        // Trigger events carry Id 3, and time-frequency events carry Id 5.
        itagEvent.Id = 3;
        itagEvent.Tag = itag;
        itagEvent.Info = (object) comparer.Document;
        // Dictionary.Add throws if an equal document key is already stored.
        this.documentEvents.Add(comparer.Document, itagEvent);
      }
      else
      {
        // The stored key is matched by full name, not by reference, so another instance of the
        // same document still finds its event.
        HistoryDocument key = this.documentEvents.Keys.FirstOrDefault<HistoryDocument>(new Func<HistoryDocument, bool>(comparer.HasSameFullName));
        if (key != null)
        {
          itagEvent = this.documentEvents[key];
          this.documentEvents.Remove(key);
        }
      }
      itag.Value.Subscribe(itagEvent, subScribe, false);
    }
  }

  private void BindTimeFrequencyEvents(HistoryDocument doc, bool subScribe)
  {
    DocumentMatcher matcher = new DocumentMatcher();
    matcher.Document = doc;
    bool flag = matcher.Document.DefaultItem != null && !matcher.Document.DefaultItem.IsTimeFrequency;
    if (flag & subScribe)
      return;
    if (matcher.Document.DefaultItem == null || string.IsNullOrEmpty(matcher.Document.DefaultItem.TimeFrequency))
      return;
    ITagEvent itagEvent = (ITagEvent) null;
    string str1 = "";
    str1 += "@";
    string tag1 = matcher.Document.DefaultItem.TimeFrequency;
    if (tag1.StartsWith(str1))
      tag1 = tag1.Substring(1);
    using (GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tag1, (Dictionary<string, string>) null))
    {
      if (!tagEnumerator.MoveNext())
        return;
      TagManager managerFromTagName = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
      if (managerFromTagName == null)
        return;
      ITag itag = managerFromTagName.GetTag(tag1, false);
      if (subScribe)
      {
        itagEvent = this.CreateEvent(EngEventType.Data, TagEventType.Trigger) as ITagEvent;
        itagEvent.Id = 5;
        itagEvent.Tag = itag;
        itagEvent.Info = (object) matcher.Document;
        this.documentEvents.Add(matcher.Document, itagEvent);
        // From here on the default item holds the tag's current value as text instead of the "@"
        // reference.
        matcher.Document.DefaultItem.TimeFrequency = ((TagProperty) ((AbstractTag) itagEvent.Tag).Value).Value.ToString();
      }
      else
      {
        HistoryDocument key = this.documentEvents.Keys.FirstOrDefault<HistoryDocument>(new Func<HistoryDocument, bool>(matcher.HasSameFullName));
        if (key != null)
        {
          itagEvent = this.documentEvents[key];
          this.documentEvents.Remove(key);
        }
      }
      itag.Value.Subscribe(itagEvent, subScribe, false);
    }
  }

  private string[] BuildHistoryPoints(
    string tagName,
    DateTime sampleFromTime,
    DateTime sampleToTime,
    long offsetms,
    double precisionms)
  {
    Kernel.History.HistoryItem[] rawValues = this.ReadHistory(tagName, sampleFromTime, sampleToTime, offsetms, precisionms);
    // The array has one slot per sample and is empty when the read returns null.
    string[] strArray1 = new string[rawValues != null ? rawValues.Length : 0];
    if (rawValues == null)
      return strArray1;
    int valueCounter = 0;
    // The epoch is local midnight, so a local timestamp of 1970-01-01 00:00:01.5 gives 1500.
    DateTime dateTime1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
    foreach (Kernel.History.HistoryItem historyItem in rawValues)
    {
      long num1 = (long) Math.Floor((historyItem.Timestamp - dateTime1).TotalMilliseconds);
      // A value "3,14" becomes "3.14", so the point reads "[1500,3.14]" and the comma still splits
      // time from value.
      strArray1[valueCounter] = "[" + num1.ToString() + "," + historyItem.Value.Replace(",", ".") + "]";
      ++valueCounter;
    }
    return strArray1;
  }

  private Dictionary<string, List<string>> GroupHistoryByTag(
    List<string> tagName,
    DateTime sampleFromTime,
    DateTime sampleToTime,
    long offsetms,
    double precisionms)
  {
    // All tags are read in one call, and the results are then split per tag.
    Kernel.History.HistoryItem[] rawValues = this.ReadTagsHistory(tagName, sampleFromTime, sampleToTime, offsetms, precisionms);
    Dictionary<string, List<string>> stringListDictionary = new Dictionary<string, List<string>>();
    if (rawValues != null)
    {
      foreach (Kernel.History.HistoryItem historyItem in rawValues)
      {
        DateTime dateTime1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
        long num1 = (long) Math.Floor((historyItem.Timestamp - dateTime1).TotalMilliseconds);
        List<string> stringList;
        // A tag's list is created on its first sample, so tags with no samples get no key, and
        // points keep the order of the raw array.
        if (!stringListDictionary.TryGetValue(historyItem.TagName, out stringList))
        {
          stringList = new List<string>();
          stringListDictionary.Add(historyItem.TagName, stringList);
        }
        stringList.Add("[" + num1.ToString() + "," + historyItem.Value.Replace(",", ".") + "]");
      }
    }
    return stringListDictionary;
  }
}
