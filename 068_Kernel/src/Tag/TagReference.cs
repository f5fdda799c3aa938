namespace Kernel.Tag
{
	using System;

	using Kernel.Helpers;

	/// <summary>
	/// Represents a unique identifier for an ITag
	/// </summary>
	internal class TagReference : ITagReference
	{
		private int version;
		private string nameString;
		private object tag;
		private bool isSubscriptionNeeded;

		public TagReference(string c)
		{
			TagName = c;
		}

		public TagReference(ITag c)
		{
			nameString = c.Name.ValueString;
			tag = c;
		}

		/// <summary>
		/// Gets the name of the tag
		/// </summary>
		public string TagName
		{
			get
			{
				try
				{
					return (string)nameString;
				}
				catch (Exception e)
				{
					// A failure is logged and an empty name is returned rather than thrown.
					Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e);
					return "";
				}
			}
			set
			{
				bool isDummy = false;

				// Records the tag-set version this lookup was made against; Tag and NeedsReload
				// compare against it.
				version = TagManager.SavedVersion;

				// Checked before the lookup, since the lookup replaces the held tag.
				if (tag != null && TagManager.IsDummyTag((ITypeString)tag))
					isDummy = true;

				tag = TagManager.GetFromFullPath(value, false);

				// Only a placeholder tag that now resolves to a real tag is flagged for
				// subscription.
				if (isDummy && !TagManager.IsDummyTag((ITypeString)tag))
					isSubscriptionNeeded = true;

				nameString = value;
			}
		}

		/// <summary>
		/// Gets the associated ITag
		/// </summary>
		public ITag Tag
		{
			get
			{
				// The held tag is reused only while the tag set is unchanged; otherwise it is
				// looked up again by name.
				if (tag != null && version == TagManager.SavedVersion)
				{
					return (ITag)tag;
				}

				TagName = (string)nameString;
				return (ITag)tag;
			}
		}

		/// <summary>
		/// Gets or sets whether the ITag needs to be subscribed
		/// </summary>
		public bool NeedsSubscription
		{
			get
			{
				return isSubscriptionNeeded;
			}
			set
			{
				isSubscriptionNeeded = value;
			}
		}

		/// <summary>
		/// Gets whether the ITag is outdated and needs to be updated
		/// </summary>
		public bool NeedsReload { get => version != TagManager.SavedVersion; }
	}
}
