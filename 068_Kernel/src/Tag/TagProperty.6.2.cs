/*
 * Orders tag properties against each other or against raw values, clones them, registers change
 * handlers without duplicates and passes value updates on to the owning tag. CheckTag routes by
 * the kind of Tag: an AbstractTag gets quality timestamp, alarm and retentive checks, and a TagKey
 * gets a viewer retentive check.
 */
using System;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag;

public partial class TagProperty
	: ITagProperty, IComparable, IDisposable, ICloneable
{
	public int CompareTo(object obj)
	{
		if (obj is ITagProperty other)
		{
			EnumTagType t = other.Type;
			// The comparison is chosen by the other property's Type, not this one's, and types
			// without a case fall through to -1.
			switch (t)
			{
				case EnumTagType.Boolean:
					// Booleans are ordered with false before true.
					return ValueBool.CompareTo(other.ValueBool);
				case EnumTagType.Float:
				case EnumTagType.Integer:
					// If either ValueReal is NaN, both tests fail and the result is 1.
					if (ValueReal < other.ValueReal)
					{
						return -1;
					}
					if (ValueReal == other.ValueReal)
					{
						return 0;
					}
					return 1;
				case EnumTagType.String:
					return ValueString.CompareTo(other.ValueString);
				case EnumTagType.DateTime:
					DateTime v = ValueDateTime;
					return v.CompareTo(other.ValueDateTime);
			}
		}
		else
		{
			// A raw value is wrapped in a temporary property built from this one's M5Dl69mYQE and
			// xW3lyLNSaQ, compared, then disposed.
			TagProperty tp = new TagProperty(M5Dl69mYQE);
			tp.Init(xW3lyLNSaQ, 255);
			tp.Value = obj;
			int result = CompareTo(tp);
			tp.Dispose();
			tp = null;
			return result;
		}

		return -1;
	}

	public object Clone(object tag)
	{
		TagProperty tp = Clone() as TagProperty;
		// After the plain copy, the given tag is stored in M5Dl69mYQE.
		tp.M5Dl69mYQE = tag;
		return tp;
	}

	public object Clone()
	{
		return new TagProperty(this.Tag)
		{
			xW3lyLNSaQ = xW3lyLNSaQ,
			GQWlowyO1R = GQWlowyO1R
		};
	}

	public void RegisterOnChanging(PropertyChangingHandler handler)
	{
		if (tNNlwvtCt6 != null)
		{
			// Removing earlier handlers with the same method first means repeated registration
			// leaves one subscription.
			UnregisterOnChanging(handler);
		}
		Changing += handler;
	}

	public void UnregisterOnChanging(PropertyChangingHandler handler)
	{
		if (tNNlwvtCt6 != null)
		{
			Delegate[] delegates = tNNlwvtCt6.GetInvocationList();
			for (int i = 0; i < delegates.Length; i++)
			{
				Delegate d = delegates[i];
				// Matching is by method only, so every entry with that method is removed whatever
				// its target.
				if (d.Method == handler.Method)
				{
					Changing -= (PropertyChangingHandler)d;
				}
			}
		}
	}

	public void RegisterOnCanChanging(CanChangingHandler handler)
	{
		if (Vo8lSl0Q4T != null)
		{
			UnregisterOnCanChanging(handler);
		}
		CanChanging += handler;
	}

	public void UnregisterOnCanChanging(CanChangingHandler handler)
	{
		if (Vo8lSl0Q4T != null)
		{
			Delegate[] delegates = Vo8lSl0Q4T.GetInvocationList();
			for (int i = 0; i < delegates.Length; i++)
			{
				Delegate d = delegates[i];
				if (d.Method == handler.Method)
				{
					CanChanging -= (CanChangingHandler)d;
				}
			}
		}
	}

	private void CheckTag()
	{
		if (Tag == null)
		{
			return;
		}

		AbstractTag t = this.Tag as AbstractTag;
		if (t != null)
		{
			UpdateTagQualityTimestamp(t);
			UyHlxNp3JP = true;
			CheckTagAlarm(t);
			CheckTagRetentive(t);
			return;
		}

		TagKey tk = this.Tag as TagKey;
		// Viewer retentive values are only checked when GD6l8pHWow is zero.
		if (tk != null && GD6l8pHWow == 0)
		{
			ViewerTagManager.CheckViewerTagRetentive(tk.Name, Value);
		}
	}

	private void UpdateTagTimestamp()
	{
		AbstractTag t = this.Tag as AbstractTag;
		if (t != null)
		{
			t.UpdateTimestamp();
		}
	}

	private void UpdateTagQualityTimestamp(AbstractTag c)
	{
		if (c != null)
		{
			c.UpdateQualityTimestamp(GD6l8pHWow);
		}
	}

	private void CheckTagAlarm(AbstractTag c)
	{
		if (c != null)
		{
			c.CheckAlarm(this);
		}
	}

	private void CheckTagRetentive(AbstractTag c)
	{
		if (c != null)
		{
			c.CheckRetentive(this);
		}
	}
}
