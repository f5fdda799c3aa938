/*
 * Binds a screen document to script logic and exposes its window, three named graphic objects and
 * screen-tag change events to that logic. The Document setter must run before anything else,
 * because it fills the static window field that the window helpers read and the instance fields
 * behind the control properties. Handler registration is arranged so that each handler is attached
 * at most once. OnOpen resizes the tab only when the web flag is set, Startup hands off to a
 * service-client helper, and Dispose releases the controls and clears the shared window.
 */
using System;
using System.Linq;
using Kernel;
using Graphics;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.AppClient;
using Graphics.Objects.ScriptObjects;

namespace SmartView.CustomLogic
{
  public class ScrObjCharts: IDocumentLogic, IDisposable
  {
    /// <summary>
    /// Static, so every instance shares one window, and the most recently assigned document wins.
    /// </summary>
    static IGWindow m_oWindow ;
    static bool IsRunningWeb ;
    public IGDocumentWrapper Document
    {
      set
      {
        m_oWindow = value.getWindow();
        // The "as" casts leave a field null when the named object is missing or has another type,
        // which is why Dispose checks each one.
        m_Bitmap1 = value.getScriptGraphicObjectByName("Bitmap1") as IBitmap;
        m_Label3 = value.getScriptGraphicObjectByName("Label3") as ILabel;
        m_Tab1 = value.getScriptGraphicObjectByName("Tab1") as ITab;
      }
    }
    static IGWindow Window { get => m_oWindow;}
    static double Width {  get => m_oWindow.Width; set { m_oWindow.Width = value; } }
    static double Height { get => m_oWindow.Height; set { m_oWindow.Height = value; } }
    static double Left { get => m_oWindow.Left; set { m_oWindow.Left = value; } }
    static double Top { get => m_oWindow.Top; set { m_oWindow.Top = value; } }
    static string Title { get => m_oWindow.Title; set { m_oWindow.Title = value; } }
    static void Maximize() { m_oWindow.Maximize(); }
    static void Minimize() { m_oWindow.Minimize(); }
    static void Restore() { m_oWindow.Restore(); }
    static void Close() { m_oWindow.Close(); }
    static void Print(string title) { m_oWindow.Print(title); }

    IBitmap m_Bitmap1 ;
    ILabel m_Label3 ;
    ITab m_Tab1 ;
    IBitmap Bitmap1 { get => m_Bitmap1; }
    ILabel Label3 { get => m_Label3; }
    ITab Tab1 { get => m_Tab1; }

    public void setScreenTag(string varName, ScriptTagWrapper tag) {}
    public ScriptTagWrapper getScreenTag(string varName) { return null; }
    /// <summary>
    /// For example, "#Tank.Level" splits into "#Tank" and "Level". The "#" is removed, "Tank" is
    /// looked up, the text after the last '/' in the tag name is kept, and ".Level" is appended.
    /// </summary>
    public object getScreenTagValue(string screenTagExpr)
    {
      try
      {
        string[] parts = new string[] { screenTagExpr };
        if (screenTagExpr.Contains('.'))
        {
          parts = screenTagExpr.Split('.');
        }
        var result = getScreenTag(parts[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
        if(parts.Length > 1)
        {
          for(int i = 1; i < parts.Length; i++)
          {
            result += '.' + parts[i];
          }
        }
        return ScreenTagItem.NormalizeRuntimeCall(result);
      }
      catch {}
      return null;
    }
    public event ScreenTagChangingHandler ScreenTagChanging ;
    public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
    {
      // Removing matching handlers before adding means re-registering the same method and target
      // leaves exactly one copy.
      if (ScreenTagChanging == null)
        ScreenTagChanging += handler; // register
      else
      {
        // unregister (if already register)
        UnregisterOnScreenTagChanging(handler);
        ScreenTagChanging += handler;
      }
    }
    public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
    {
      if (ScreenTagChanging != null)
      {
        // GetInvocationList returns an array, so removing from the event inside this loop does not
        // disturb the iteration.
        foreach (var func in ScreenTagChanging.GetInvocationList())
        {
          // Matching uses both method and target, so the same method bound to different objects
          // stays registered.
          if (func.Method == handler.Method && func.Target == handler.Target) // unregister
            ScreenTagChanging -= (ScreenTagChangingHandler)func;
        }
      }
    }
    void OnScreenTagChanging(string screenTag) { if (ScreenTagChanging != null) ScreenTagChanging(screenTag); }
    public event ScreenTagChangedHandler ScreenTagChanged ;
    public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
    {
      if (ScreenTagChanged == null)
        ScreenTagChanged += handler; // register
      else
      {
        // unregister (if already register)
        UnregisterOnScreenTagChanged(handler);
        ScreenTagChanged += handler;
      }
    }
    public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
    {
      if (ScreenTagChanged != null)
      {
        foreach (var func in ScreenTagChanged.GetInvocationList())
        {
          if (func.Method == handler.Method && func.Target == handler.Target) // unregister
            ScreenTagChanged -= (ScreenTagChangedHandler)func;
        }
      }
    }
    void OnScreenTagChanged(string screenTag) { if (ScreenTagChanged != null) ScreenTagChanged(screenTag); }
    public void Dispose()
    {
      // Releases the three controls, then drops the static window so the window helpers no longer
      // reach it.
      if (Bitmap1 != null) Bitmap1.Dispose();
      if (Label3 != null) Label3.Dispose();
      if (Tab1 != null) Tab1.Dispose();
      m_oWindow = null;
    }
  
    public void OnOpen(ILogicalUnit sender)
    {
      if (IsRunningWeb)
      {
          // Adds 15 to the tab height on each open while the web flag is set.
          Tab1.Height += 15;
      }
    }
    public void Startup(ILogicalUnit sender)
    {
      RunServiceClientHelper.RunServiceClient("Startup");
    }
  }
}
