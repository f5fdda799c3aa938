/*
 * Static entry points forward graphic open, cache and in-screen requests to handler delegates,
 * after checking that the graphic name, target group and handler are set. A graphic name, single
 * tag or tag dictionary all end in the same handler calls. The instance members adapt the untyped
 * IGraphicsEngine calls to GGroupScreen. ShowGroupScreenView displays a group's view and, when the
 * group's cache is off, tears down the returned document. OnIdleTimeout logs the user off and
 * refreshes access-dependent UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Graphics;
using Graphics.Objects;
using Editors;
using ConfigSuite.Internationalization;
using Kernel.Security;

namespace GraphicsEngine
{
	/// <summary>
	/// Engine responsável por abrir os gráficos.
	/// </summary>
	public partial class GEngine : Kernel.Engine.AbstractEngine, Kernel.Engine.IGraphicsEngine
	{
		/// <summary>
		/// Redisplays the group's view; cached groups keep their document, while uncached ones have
		/// it disposed right after display.
		/// </summary>
		private void ShowGroupScreenView( GGroupScreen group )
		{
			if ( group == null )
				return;

			if ( group.Cache.IsEnable.Value && group.ContentControl != null )
			{
				ScrollViewer renderScroll = (group.ContentControl.Content as ScrollViewer);

				if ( renderScroll != null )
				{
					GTabRuntimeView tabRuntimeView = renderScroll.Content as GTabRuntimeView;

					if ( tabRuntimeView != null )
					{
						GDocument viewDoc = tabRuntimeView.Document as GDocument;

						// The is-test only checks that at least one GViewElement exists, because a
						// null from FirstOrDefault never matches the pattern.
						if ( viewDoc != null && viewDoc.Items.FirstOrDefault( item => item is GViewElement ) is GViewElement )
						{
							renderScroll.Focus();

							// Every item of a cached view is reset to its initial values before
							// the view is shown again.
							foreach( IGraphicObject objectTab in viewDoc.Items )
							{
								objectTab.SetObjectInitValues();
							}
						}
					}
				}
			}

			string sViewName = "";
			// The view name filled in through ref is not used later in this method.
			GDocument document = group.DisplayView( ref sViewName, this );

			// Returning here leaves cached documents alive for reuse; only uncached, non-null
			// documents reach the teardown below.
			if ( group.Cache.IsEnable.Value || document == null )
				return;

			foreach( GTab objectTab in document.Items.Where( item => item is GTab ) )
			{
				graphicsManager.DisposeGTab( objectTab );
			}

			// GTabs nested one level inside user objects are disposed too; deeper nesting is not
			// visited.
			foreach( GUserObject userObject in document.Items.Where( item => item is GUserObject ) )
			{
				foreach( GTab objectTab in userObject.Children.Where( item => item is GTab ) )
				{
					graphicsManager.DisposeGTab( objectTab );
				}
			}

			// Subscriptions are removed before Dispose so the disposed document and its objects
			// stay unsubscribed from this engine.
			document.SubscribeObjects( this, false );
			( (AbstractDocument)document ).Subscribe( this, false );
			( (AbstractDocument)document ).Dispose();
		}

		public static bool cacheFinished(string sGraphic)
		{
			return cacheFinishedHandler(sGraphic);
		}

		public static void cacheGraphic(string sGraphic)
		{
			cacheGraphicHandler(sGraphic);
		}

		public static void openGraphic( string sGraphic, bool isOpenedSystemTray = false )
		{
			openGraphic(sGraphic, new Dictionary<string, string>(), isOpenedSystemTray);
		}
		public static void openGraphic(string sGraphic, string tag, bool isOpenedSystemTray = false)
		{
			Dictionary<string, string> tags = new Dictionary<string, string>();

			// The single tag is stored under the key "_default_"; for example, tag "A1" becomes {
			// "_default_": "A1" }.
			tags.Add("_default_", tag);

			openGraphic(sGraphic, tags, isOpenedSystemTray);
		}
		public static void openGraphic(string sGraphic, Dictionary<string, string> tags, bool isOpenedSystemTray = false )
		{
			// An empty name or a missing handler makes the call do nothing, with no error.
			if ( !string.IsNullOrEmpty( sGraphic ) && openGraphicHandler != null )
			{
				openGraphicHandler( sGraphic, tags, isOpenedSystemTray );
			}
		}

		public static void openGraphicInScreen(GGroupScreen groupscreen, string sGraphic)
		{
			openGraphicInScreen(groupscreen, sGraphic, "");
		}

		public static void openGraphicInScreen(GGroupScreen groupscreen, string sGraphic, string sTag )
		{
			if ( string.IsNullOrEmpty( sGraphic ) )
				return;

			if (groupscreen == null)
				return;

			if (openGraphicInScreenHandler == null)
				return;

			openGraphicInScreenHandler(groupscreen, sGraphic, sTag);
		}
		/// <summary>
		/// This overload forwards a screen tag as well as a tag, to a separate handler.
		/// </summary>
		public static void openGraphicInScreen(GGroupScreen groupscreen, string sGraphic, string sScreenTag, string sTag)
		{
			if (string.IsNullOrEmpty(sGraphic))
				return;

			if (groupscreen == null)
				return;

			if (openGraphicInScreenTagHandler == null)
				return;

			openGraphicInScreenTagHandler(groupscreen, sGraphic, sScreenTag, sTag);
		}

		/// <summary>
		/// Open Graphic Info In Screen Group
		/// </summary>
		/// <param name="groupscreen">Screen Group</param>
		/// <param name="sGraphic">Graphic Name [Path]</param>
		/// <param name="tags">Run time Tags</param>
		public static void openGraphicInScreen( GGroupScreen groupscreen, string sGraphic, Dictionary<string, string> tags )
		{
			if ( !string.IsNullOrEmpty( sGraphic ) && groupscreen != null && openGraphicInScreenTagsHandler != null )
			{
				openGraphicInScreenTagsHandler(groupscreen, sGraphic, tags);
			}
		}
		
		#region Members of IGraphicEngine.

		/// <summary>
		/// Abre um gráfico em determinado grupo.
		/// </summary>
		/// <param name="oGroupScreen">Screen [GGroupScreen].</param>
		/// <param name="sGraphic">Gráfico</param>
		public void OpenGraphicInScreen(object oGroupScreen, string sGraphic)
		{
			// Arguments that are not a GGroupScreen are ignored.
			GGroupScreen group = oGroupScreen as GGroupScreen;

			if ( group == null )
				return;

			openGraphicInScreen( group as GGroupScreen, sGraphic );
		}

		/// <summary>
		/// Fecha o gráfico de um determinado grupo.
		/// </summary>
		/// <param name="oGroupScreen">Screen [GGroupScreen].</param>
		public void CloseGraphicInScreen(object oGroupScreen)
		{
			GGroupScreen group = oGroupScreen as GGroupScreen;

			if ( group == null )
				return;

			closeGraphicInScreen( group as GGroupScreen );
		}

		#endregion

		#region Stop application by user INACTIVE.

		public static void NeedLogoffIdleTime()
		{
			// Only sets the flag; no logoff happens here.
			isPaused = true;
		}

		private void OnIdleTimeout()
		{
			// The logoff runs first so the edit, read-only and taskbar updates see the state after
			// logoff.
			SecurityHandler.logoff(StringTable.Audit_Logout_InativeTime, false);
			this.UpdateEditDoActionComponents();
			this.UpdateReadOnlyObjects();
			this.UpdateTaskbarAccess( SecurityHandler.CanAccessTaskbar );
		}

		#endregion
	}
}
