using System;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
	public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
	{
		public void RegisterOnChanging(PropertyChangingHandler handler)
		{
			// Removing a matching handler first keeps a repeated registration from being invoked
			// twice.
			if (WURrKSrdsy != null)
			{
				UnregisterOnChanging(handler);
			}

			Changing += handler;
		}

		public void UnregisterOnChanging(PropertyChangingHandler handler)
		{
			if (WURrKSrdsy == null) return;

			// GetInvocationList returns a copy, so removing handlers inside this loop does not
			// disturb the iteration.
			foreach (var onChanging in WURrKSrdsy.GetInvocationList())
			{
				// Matching is by method alone, so a handler with the same method bound to a
				// different target is removed as well.
				if (onChanging.Method == handler.Method)
				{
					Changing -= (PropertyChangingHandler)onChanging;
				}
			}
		}

		public void RegisterOnCanChanging(CanChangingHandler handler)
		{
			if ((O3mruCtqNL == null))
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
			if (O3mruCtqNL == null) return;

			foreach (var onChanging in O3mruCtqNL.GetInvocationList())
			{
				if (onChanging.Method == handler.Method)
				{
					CanChanging -= (CanChangingHandler)onChanging;
				}
			}
		}

		public void RegisterUpdateQualityInComm(UpdateQualityInCommHandler handler)
		{
			if (TDcrP5oVYW == null)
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
			if (TDcrP5oVYW == null)
				return;

			foreach (var onGoodQuality in TDcrP5oVYW.GetInvocationList())
			{
				if (onGoodQuality.Method != handler.Method) continue;

				UpdateQualityInComm -= (UpdateQualityInCommHandler)onGoodQuality;
			}
		}

		private void VerificaPersistenciaViewerTag()
		{
			if (Tag == null)
				return;

			var tag = Tag as AbstractTag;

			// Only an AbstractTag gets the quality, alarm and retentive checks; a TagKey gets the
			// retentive check alone, and any other Tag type is ignored.
			if (tag != null)
			{
				UpdateViewerQuality(tag);
				wN8r0dkJMV = true;
				CheckAlarm(tag);
				CheckRetentive(tag);
			}
			else
			{
				var key = Tag as TagKey;

				if (key != null && KJRrnNAJRq == 0)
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
			if (tag == null)
				return;

			tag.UpdateQualityTimestamp(KJRrnNAJRq);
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
