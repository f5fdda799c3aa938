/*
 * Builds the runtime view tree for a group screen and keeps page and group entries in the engine's
 * shared pages list. BuildScreenTree displays the target screen and subscribes the engine to it.
 * It then recurses into the first nested group screen that has a non-default initial screen, and
 * refreshes tab items. HasPage returns false when the list is null, while the add helpers call Add
 * on it directly.
 */
using System.Collections.Generic;
using System.Linq;
using Editors;
using Graphics;
using Graphics.Objects;
using Graphics.Resources;
using Graphics.Resources.Interfaces;
using GraphicsEngine.Controls.DebugView;
using GraphicsEngine.Controls.Views;
using GraphicsEngine.Helpers;
using GraphicsEngine.Utils;
using Kernel;
using Kernel.Collections;
using Kernel.Comp;
using Kernel.Engine;
using Kernel.FS;
using Kernel.Loaders.Interfaces;
using Kernel.Log;
using Kernel.ManagerHelpers;
using Kinds;
using Nodes;
using WPFHelpers.Utils;
using Point = Graphics.Objects.Properties.Point;

namespace GraphicsEngine
{
  public partial class GEngine : AbstractEngine, IGraphicsEngine
  {
    private void BuildScreenTree(GGroupScreen screenFrom, string screenTarget)
    {
      GView dest;
      List<IGraphicObject> children;
      // screenTarget is passed by ref, so DisplayView may change the target name.
      dest = screenFrom.DisplayView(ref screenTarget, this);
      dest.Subscribe(this, true);
      // Layout subscription is deferred, registered as an action to run when the view named
      // dest.FullName opens.
      WPFHelpers.Utils.GEngineHelper.AddOnOpenActionToExecute(dest.FullName, new System.Action(delegate () { dest.SubscribeToUpdateLayout(this, true); }));
      dest.SubscribeObjects(this, true);
      // Candidates are group screens placed directly in the view, plus group screens among the
      // children of user objects one level down.
      children = dest.Items.Where(io => io is GGroupScreen).ToList();
      foreach (var elem in dest.Items.Where(io => io is GUserObject))
        children.AddRange(((GUserObject)elem).Children.Where(io => io is GGroupScreen).ToList());

      /*si on a un écran initial on commence par se setup sur le bon écran*/
      foreach (var elem in children)
        if (((GGroupScreen)elem).InitialScreenList.SelectedIndex != 0)
        {
          // Index 0 is skipped. For example, SelectedIndex 2 builds the tree for Options[2], and
          // the break limits recursion to that first match.
          BuildScreenTree((GGroupScreen)elem, ((GGroupScreen)elem).InitialScreenList.Options[((GGroupScreen)elem).InitialScreenList.SelectedIndex]);
          break;
        }

      foreach (var elem in dest.Items.Where(io => io is GTab))
        GraphicsManager.UpdateGTabItems(elem as GTab, this);

      if (dest.Window is IRuntimeView)
        (dest.Window as IRuntimeView).IsAdornerVisible = false;
    }

    private bool HasPage(string path)
    {
      GraphicTask r;
      if (this.pages != null)
      {
        r = this.pages.FirstOrDefault(elem => elem.Path == path);
        // The page counts only if the first entry with this path already holds a resource; an
        // entry without one reports false.
        return r != null && r.GetResource() != null;
      }
      else
        return false;
    }

    private void AddPageEntry(string path)
    {
      GraphicTask entry = new GraphicTask();
      entry.SetKind(EntryKind.Page);
      entry.SetPath(path);
      // No duplicate check is made, so a repeated path adds a second entry that HasPage never
      // reaches.
      this.pages.Add(entry);
    }

    private void AddGroupEntry(string path)
    {
      GraphicTask entry = new GraphicTask();
      entry.SetKind(EntryKind.Group);
      entry.SetPath(path);
      this.pages.Add(entry);
    }
  }
}
