/*
 * Keeps the viewer tag names and their retentive values for a client engine. FillViewerTags loads
 * the tag set and the retentive property names, registers each upper-cased name with a null slot,
 * and starts a one-second timer. CheckViewerTagRetentive writes new values into those slots. Each
 * timer tick moves non-null slots into the retentive value file, resets them to null, and saves
 * the file only if something moved. LoadViewerTagRetentive reads from that file, loading it on
 * first use, while the alarm and history methods pass through to the engine.
 */
using System;
using System.Collections.Generic;
using Kernel.Clients;
using Kernel.Extensions.Helpers;
using Kernel.Tag.Retentive;
using ServiceCommonTypes.Tags;
using System.Linq;
using System.Timers;
using Kernel.Helpers;
using Timer = System.Timers.Timer;

namespace Kernel.Tag
{
  public partial class ViewerTagManager
  {
    public static void FillViewerTags()
    {
      if (m_ClientEngine != null)
      {
        List<string> arrProperty = new List<string>();
        // The engine fills arrProperty through ref with retentive property names, while the return
        // value is the tag list.
        var tagList = m_ClientEngine.GetViewerTags(ref arrProperty);

        // The set is cleared rather than rebuilt, so on a repeat call tags no longer returned by
        // the engine drop out.
        if (m_viewerTagList == null)
          m_viewerTagList = new HashSet<string>();
        else
          m_viewerTagList.Clear();

        m_viewerTagList.UnionWith(tagList);

        if (arrProperty.Count > 0)
        {
          if (m_viewerTagRetentive == null)
            m_viewerTagRetentive = new Dictionary<string, object>();

          lock (m_viewerTagRetentive)
          {
            foreach (var viewerProperty in arrProperty)
              m_viewerTagRetentive.TryAdd(viewerProperty.ToUpper(), null);
          }

          // The earlier timer is disposed first, so repeat calls do not leave several timers
          // flushing the same dictionary.
          if (m_retSaveTimer != null)
          {
            m_retSaveTimer.Dispose();
            m_retSaveTimer = null;
          }

          m_retSaveTimer = new Timer(1000);
          m_retSaveTimer.Elapsed += TimerTagRetentive_Ellapsed;
          m_retSaveTimer.Start();
        }
      }
    }

    private static void TimerTagRetentive_Ellapsed(object sender, ElapsedEventArgs e)
    {
      // The lock serializes timer ticks and covers the flush; writers in CheckViewerTagRetentive
      // take it too.
      lock (m_viewerTagRetentive)
      {
        try
        {
          if (m_retFile == null)
            StartValueFile();
          if (m_retFile == null)
            return;

          bool notNull = false;
          // ToList takes a snapshot, because the loop writes back into the dictionary it walks.
          foreach (var item in m_viewerTagRetentive.ToList())
          {
            if (item.Value == null)
              continue;
            m_retFile[item.Key] = m_viewerTagRetentive[item.Key];
            // Null marks a slot as flushed, and a later CheckViewerTagRetentive call marks it
            // pending again.
            m_viewerTagRetentive[item.Key] = null;
            notNull = true;
          }
          if (notNull)
          {
            var retPath = Paths.FormPath(Paths.RemoteTagsPath, @"ViewerTags.rv");
            m_retFile.Save(retPath);
          }
        }
        catch
        {
        }
      }
    }
    
    public static object LoadViewerTagRetentive(string tagName)
    {
      if(!String.IsNullOrEmpty(tagName) && m_viewerTagRetentive != null)
      {
        if (m_viewerTagRetentive.ContainsKey(tagName.ToUpper()))
        {
          if (m_retFile == null)
          {
            StartValueFile();
          }
          if (m_retFile != null)
          {
            // The file is indexed upper-case, matching the membership check.
            return m_retFile[tagName.ToUpper()];
          }
        }
      }
      return null;
    }

    private static void StartValueFile()
    {
      m_retFile = RetentiveValue.Load(Paths.FormPath(Paths.RemoteTagsPath, @"ViewerTags.rv"));
    }

    public static void CheckViewerTagRetentive(string tagName, object newValue)
    {
      if (m_viewerTagRetentive != null && !String.IsNullOrEmpty(tagName))
      {
        lock (m_viewerTagRetentive)
        {
          if (m_viewerTagRetentive.ContainsKey(tagName.ToUpper()))
          {
            m_viewerTagRetentive[tagName.ToUpper()] = newValue;
          }
        }
      }
    }

    public static bool IsViewerTag(string tagName)
    {
      if (m_viewerTagList != null)
      {
        if (!string.IsNullOrEmpty(tagName))
        {
          // The lookup upper-cases the name, so it matches only set entries stored in upper case.
          return m_viewerTagList.Contains(tagName.ToUpper());
        }
      }
      return false;
    }


    #region Extrasaved information for Alarms
    /// <summary>
    /// Without a client engine, an empty list is returned rather than null.
    /// </summary>
    public static List<string> GetAlarmConfig(string docName)
    {
      if(m_ClientEngine != null)
      {
        return m_ClientEngine.GetAlarmConfig(docName);
      }
      return new List<string>() ;
    }

    public static bool SetAlarmConfig(string docName, int saveType, string connItem)
    {
      if(m_ClientEngine != null)
      {
        return m_ClientEngine.SetAlarmConfig(docName, saveType, connItem);
      }
      return false;
    }


    public static List<string> GetSaveHist(string tagName)
    {
      if (m_ClientEngine != null)
      {
        return m_ClientEngine.GetSaveHist(tagName);
      }
      return new List<string>();
    }

    /// <summary>
    /// Without a client engine, nothing is stored and false is returned.
    /// </summary>
    public static bool SetSaveHist(string tagName, bool SaveAlarmHist, int daysToKeep)
    {
      if (m_ClientEngine != null)
      {
        return m_ClientEngine.SetSaveHist(tagName, SaveAlarmHist, daysToKeep);
      }
      return false;
    }
    #endregion
  }
}
