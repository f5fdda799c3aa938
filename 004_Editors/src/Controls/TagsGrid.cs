/*
 * Holds the grid's settings and state fields, and declares its events. Two bubbling routed events
 * are exposed through ordinary event accessors, and static events are shared by all grids. The
 * static register methods first remove any matching subscription and then add the handler, so
 * registering the same handler repeatedly leaves a single copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Editors.Controls.Validation;

namespace Editors.Controls;

public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable {
	/// <summary>
	/// Bubble routing sends the event up from the grid through its ancestor elements, so a parent
	/// can handle it without holding a reference to the grid.
	/// </summary>
	public static readonly RoutedEvent BrowseItemEvent = EventManager.RegisterRoutedEvent("BrowseItemSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TagsGrid));
	public static readonly RoutedEvent OnChangeEvent = EventManager.RegisterRoutedEvent("OnChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TagsGrid));
	private List<TagsListItem> beforeInitCache = new List<TagsListItem>();
	private string? serverDocument = null;
	private bool ManageTags;
	private bool NegateHideSettingWhenWebBrowser;
	private bool ShowFullTags;
	private bool lastIsEmptyString;
	private bool lastInitWasNULL;
	private bool isNULLString;
	private string titleInitExemplar;
	private List<Kernel.Tag.ITypeString> types;
	private Dictionary<string, Kernel.Tag.TagManager> tagManagersPerNamespace;
	private TagsListItem? redLinkTag = null;
	private TagsListItem? emptyLineTag = null;
	private List<TagsListErrorItem> itemsWithError;
	private int idCounter;
	private TagsValidationRules validationRules;
	private List<TagsListItem>? InitExemplars;
	public bool TGridCellChanged = false;
	private bool shiftLock = false;
	bool AllowTagSwap = false;

	/// <summary>
	/// The accessors go through AddHandler and RemoveHandler, so subscribers attach to the routed
	/// event, not to a delegate field.
	/// </summary>
	public event RoutedEventHandler BrowseItem {
		add { AddHandler(BrowseItemEvent, value); }
		remove { RemoveHandler(BrowseItemEvent, value); }
	}

	public event RoutedEventHandler OnChange {
		add { AddHandler(OnChangeEvent, value); }
		remove { RemoveHandler(OnChangeEvent, value); }
	}

	public static event DocumentExists? DocumentExistsEvent;
	public static event SaveDocument SaveDocumentEvent;
	/// <summary>
	/// On an empty event the handler is added directly; otherwise a second registration of the same
	/// handler is first removed, so the handler ends up subscribed once.
	/// </summary>
	public static void RegisterSaveDocumentEvent(SaveDocument handler) {
		if (TagsGrid.SaveDocumentEvent is null) { TagsGrid.SaveDocumentEvent += handler; return; }
		TagsGrid.UnregisterSaveDocumentEvent(handler);
		TagsGrid.SaveDocumentEvent += handler;
	}
	public static void UnregisterSaveDocumentEvent(SaveDocument handler) {
		if (TagsGrid.SaveDocumentEvent is null ) { return; }
		Delegate[] delegatesList = TagsGrid.SaveDocumentEvent.GetInvocationList();
		// A match needs both the same Method and the same Target, so the same method on another
		// instance stays subscribed. The loop runs over a snapshot, so each duplicate match
		// removes one more occurrence.
		for (int n=0; n<delegatesList.Length; n++) { Delegate methodPointerOrTargetIdk = delegatesList[n]; if (methodPointerOrTargetIdk.Method == handler.Method) {if (methodPointerOrTargetIdk.Target == handler.Target) { TagsGrid.SaveDocumentEvent -= handler; } } }
	}

	public delegate void Refresh();
	public static event Refresh? RefreshEvent;
	public static void RegisterRefreshEvent(Refresh handler) {
		if (RefreshEvent is null) { RefreshEvent += handler; return; }
		TagsGrid.UnregisterRefreshEvent(handler);
		RefreshEvent += handler;
	}
	public static void UnregisterRefreshEvent(Refresh handler) {
		if (RefreshEvent is null) { return; }
		Delegate[] delegatesList = RefreshEvent.GetInvocationList();
		// Unlike the save version, this returns after the first match, so one call removes only
		// one occurrence.
		for (int n=0; n<delegatesList.Length; n++) {     Delegate methodPointerOrTargetIdk = delegatesList[n];     if (methodPointerOrTargetIdk.Method == handler.Method) {      if (methodPointerOrTargetIdk.Target == handler.Target) { RefreshEvent -= handler; return;      }     }    }
	}

	public static event UpdateLogicalTree? UpdateLogicalTreeEvent;
}
