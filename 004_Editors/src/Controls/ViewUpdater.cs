/*
 * Keeps two static, process-wide handler lists: one notified when a tag changes (with its old
 * group), one when an opened document's grid needs refreshing. Each Register method first removes
 * any handler with the same target and method, so registering twice still gives one call per
 * raise. With no handlers registered, the On methods do nothing.
 */
using System;

namespace Editors.Controls
{
	public abstract partial class ViewUpdater
	{
		private static event UpdateView Handler;

		private static event UpdateOpenedViewGrid gridHandler;

		public static void OnUpdateView(Kernel.Tag.ITypeString oTag, string oldGroup)
		{
			Handler?.Invoke(oTag, oldGroup);
		}

		public static void RegisterUpdateView(UpdateView handler)
		{
			UnregisterUpdateView(handler);
			Handler += handler;
		}

		public static void UnregisterUpdateView(UpdateView handler)
		{
			if (Handler == null)
				return;

			// Looping over a snapshot of the invocation list lets handlers be removed inside the
			// loop.
			Delegate[] invocationList = Handler.GetInvocationList();
			for (int i = 0; i < invocationList.Length; ++i)
			{
				Delegate d = invocationList[i];
				// Comparing target and method lets a newly created delegate for the same instance
				// method remove an earlier equal one.
				if ((d.Target == handler.Target) && (d.Method == handler.Method))
				{
					Handler -= (UpdateView)d;
				}
			}
		}

		public static void OnUpdateOpenedViewGrid(string tag, string document)
		{
			if (gridHandler == null)
				return;

			gridHandler(tag, document);
		}

		public static void RegisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler)
		{
			UnregisterUpdateOpenedViewGridEvent(handler);
			gridHandler += handler;
		}

		public static void UnregisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler)
		{
			if (gridHandler == null)
				return;

			Delegate[] invocationList = gridHandler.GetInvocationList();
			for (int i = 0; i < invocationList.Length; ++i)
			{
				Delegate d = invocationList[i];
				if ((d.Target == handler.Target) && (d.Method == handler.Method))
				{
					gridHandler -= (UpdateOpenedViewGrid)d;
				}
			}
		}
	}
}
