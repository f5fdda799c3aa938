/*
 * Manages subscriptions to a tag property's changing, can-changing and quality-update callbacks,
 * and passes property updates on to the tag that owns it. Each Register method first removes
 * matching delegates already stored, then subscribes. Each Unregister method walks the stored
 * invocation list. The private helpers branch on whether Tag is an AbstractTag or a TagKey.
 */
using System;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		public void RegisterOnChanging(PropertyChangingHandler handler)
		{
			if (this.PropertyChanging != null)
			{
				UnregisterOnChanging(handler);
			}

			Changing += handler;
		}

		public void UnregisterOnChanging(PropertyChangingHandler handler)
		{
			if (this.PropertyChanging == null) return;

			// GetInvocationList returns an array, so unsubscribing through Changing inside the
			// loop does not disturb the iteration.
			foreach (var onChanging in this.PropertyChanging.GetInvocationList())
			{
				// Matching is by method and target, so a handler with the same method bound to a
				// different target is kept.
				if (onChanging.Method == handler.Method && ReferenceEquals(onChanging.Target, handler.Target))
				{
					Changing -= (PropertyChangingHandler)onChanging;
				}
			}
		}

		public void RegisterOnCanChanging(CanChangingHandler handler)
		{
			if ((this.canChanging == null))
			{
				CanChanging += handler;
			}
			else
			{
				UnregisterOnCanChanging(handler);

				CanChanging += handler;
			}
		}

		public void UnregisterOnCanChanging(CanChangingHandler handler)
		{
			if (this.canChanging == null) return;

			foreach (var onChanging in this.canChanging.GetInvocationList())
			{
				if (onChanging.Method == handler.Method && ReferenceEquals(onChanging.Target, handler.Target))
				{
					CanChanging -= (CanChangingHandler)onChanging;
				}
			}
		}

		public void RegisterUpdateQualityInComm(UpdateQualityInCommHandler handler)
		{
			if (this.updateQualityInComm == null)
			{
				UpdateQualityInComm += handler;
			}
			else
			{
				UnregisterCheckGoodQuality(handler);

				UpdateQualityInComm += handler;
			}
		}

		public void UnregisterCheckGoodQuality(UpdateQualityInCommHandler handler)
		{
			if (this.updateQualityInComm == null)
				return;

			foreach (var onGoodQuality in this.updateQualityInComm.GetInvocationList())
			{
				// Unlike the other Unregister methods, this compares only Method, so a delegate
				// for the same method bound to any target is removed.
				if (onGoodQuality.Method != handler.Method) continue;

				UpdateQualityInComm -= (UpdateQualityInCommHandler)onGoodQuality;
			}
		}

		/// <summary>
		/// Hands this property to the UpdateQualityInComm handlers (the owning tag refreshes its quality
		/// and timestamp while UpdateQuality is set).
		/// </summary>
		private void _updateQuality()
		{
			this.updateQualityInComm?.Invoke(this);
		}

		private void VerificaPersistenciaViewerTag()
		{
			if (Tag == null)
				return;

			var tag = Tag as AbstractTag;

			if (tag != null)
			{
				// The order is: refresh the quality timestamp for this propIndex, set the flag,
				// then run the alarm and retentive checks, each given this property.
				UpdateViewerQuality(tag);
				this.skipQualityUpdate = true;
				CheckAlarm(tag);
				CheckRetentive(tag);
			}
			else
			{
				var key = Tag as TagKey;

				// A TagKey has no AbstractTag to check, so only the property at index 0 reports
				// its Value to ViewerTagManager under the key's name.
				if (key != null && this.propIndex == 0)
					ViewerTagManager.CheckViewerTagRetentive(key.Name, Value);
			}
		}

		private void UpdateViewerTagLastUpdate()
		{
			if (!(Tag is AbstractTag tag)) return;
			tag.UpdateTimestamp();
		}

		private void UpdateViewerQuality(AbstractTag tag)
		{
			// This null guard lets the helper accept the result of an 'as' cast directly.
			if (tag == null)
				return;

			tag.UpdateQualityTimestamp(this.propIndex);
		}

		private void CheckAlarm(AbstractTag tag)
		{
			if (tag == null)
				return;

			tag.CheckAlarm(this);
		}

		private void CheckRetentive(AbstractTag tag)
		{
			if (tag == null)
				return;

			tag.CheckRetentive(this);
		}
	}
}
