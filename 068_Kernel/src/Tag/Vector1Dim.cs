/*
 * Keeps a one-dimensional list of elements whose length is held in the Size1 property, which is
 * serialized alongside an older integer size field. Construction, buildVector and Deserialized
 * make the list match Size1 by padding it with null slots, and the indexer reads and writes those
 * slots. Clone copies the size and clones each element, and Dispose releases the size property
 * once.
 */
using ProtoBuf;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
namespace Kernel.Tag
{
  [ProtoInclude(1015, typeof(DynamicVector))]
  [DataContract(Name = "Vector1Dim", Namespace = "Kernel.Tag")]
  public class Vector1Dim : AbstractVector
  {
    [DataMember(Name = "Size1novo", Order = 26)]
    private TagProperty _size1novo;
    /// <summary>
    /// Older size field: EnsureSize1Property moves a positive value into Size1 and then sets this
    /// field to -1, so the move happens only once.
    /// </summary>
    [DataMember(Name = "Size1", Order = 25)]
    private int _size1;
    private bool disposed_value = false;

    public virtual TagProperty Size1
    {
      get => _size1novo;
      protected set => _size1novo = value;
    }

    public override int GetLength(int dimension)
    {
      switch (dimension)
      {
        case 0:
          // Returns 0 when Size1 is null, as it is after Dispose.
          return Size1 == null ? 0 : Size1.ValueInt;
        default:
          throw new IndexOutOfRangeException();
      }
    }

    public override int Rank => 1;

    public virtual AbstractTypeString this[int nIndex1]
    {
      get
      {
        // An out-of-range read does not throw. Index 0 gives getSample(), any other index gives
        // DummyMember. For example, on an empty list this[0] returns a sample and this[5] returns
        // DummyMember.
        if (nIndex1 < 0 || nIndex1 >= m_oTagVector.Count)
          return nIndex1 != 0 ? DummyMember : getSample();
        return m_oTagVector[nIndex1];
      }
      set
      {
        if (nIndex1 < 0 || nIndex1 >= m_oTagVector.Count)
          throw new IndexOutOfRangeException();
        m_oTagVector[nIndex1] = value;
      }
    }

    protected override void Deserialized(StreamingContext context)
    {
      // Only DynamicVector may end up with size 0. A plain Vector1Dim is raised to the list count,
      // or to 1 if the list is empty.
      bool hasSize1 = this is DynamicVector;
      EnsureSize1Property(hasSize1);
      // The list is padded with nulls to Size1 before the base handler runs.
      EnsureTagVectorSize(Size1.ValueInt);
      base.Deserialized(context);
    }

    public Vector1Dim()
    {
      Size1 = new TagProperty();
      Size1.Init(EnumTagType.Integer, 0);
    }

    public Vector1Dim(string sType, int nSize1)
    {
      _type = sType;
      Size1 = new TagProperty();
      Size1.Init(EnumTagType.Integer, 0);
      Size1.ValueInt = nSize1;
      buildVector();
    }

    public Vector1Dim(DynamicVector oldTag)
    {
      if (oldTag == null)
        throw new ArgumentException();
      // An empty source gets one sample element added, so the copy has at least one element to
      // take.
      if (oldTag.Size1.ValueInt == 0)
        oldTag.Add(oldTag.getSample());
      this._type = oldTag.StringType;
      Size1 = oldTag.Size1;
      if (Size1.ValueInt <= 0)
        Size1.ValueInt = 1;
      buildVector();
      for (int index = 0; index < Size1.ValueInt; ++index)
        this[index] = oldTag[index];
      SetName(oldTag.GetParent(), oldTag.AtomicName);
    }

    protected virtual void buildVector()
    {
      int nIndex1;
      // Throws when the size is zero or negative. Otherwise it replaces any existing list with
      // Size1 null slots.
      if (Size1.ValueInt <= 0)
        throw new ArgumentOutOfRangeException("Size1");
      this.m_oTagVector = new List<AbstractTypeString>(Size1.ValueInt);
      nIndex1 = 0;
      while (nIndex1 < Size1.ValueInt)
      {
        this.m_oTagVector.Add(null);
        ++nIndex1;
      }
    }

    protected override void SetElementsName()
    {
      for (int nIndex1 = 0; nIndex1 < Size1.ValueInt; ++nIndex1)
      {
        AbstractTypeString oElem = this[nIndex1];
        if (oElem != null)
          oElem.SetName(this._parent, string.Format("{0}[{1}]", this._name, nIndex1));
      }
    }

    protected TagProperty EnsureSize1Property(bool allowZero = false)
    {
      if (this._size1novo == null)
      {
        this._size1novo = new TagProperty();
        this._size1novo.Init(EnumTagType.Integer, 0);
      }
      if (this._size1 > 0)
      {
        this._size1novo.ValueInt = this._size1;
        this._size1 = -1;
      }
      // With allowZero false, a size of 0 and a list of 3 entries, the size becomes 3; with no
      // list it becomes 1.
      if (this._size1novo.ValueInt < 0 || (!allowZero && this._size1novo.ValueInt == 0))
      {
        int num;
        if (this.m_oTagVector != null && this.m_oTagVector.Count > 0)
          num = this.m_oTagVector.Count;
        else
          num = allowZero ? 0 : 1;
        this._size1novo.ValueInt = num;
      }
      return this._size1novo;
    }

    protected void EnsureTagVectorSize(int size)
    {
      if (size < 0)
        size = 0;
      if (this.m_oTagVector == null)
        this.m_oTagVector = new List<AbstractTypeString>(size);
      while (this.m_oTagVector.Count < size)
        this.m_oTagVector.Add(null);
    }

    public override object Clone()
    {
      Vector1Dim oClone = base.Clone() as Vector1Dim;
      oClone._type = this.StringType;
      // Cloning also normalizes this instance's own size and pads its list.
      TagProperty oNewSize1 = this.EnsureSize1Property();
      this.EnsureTagVectorSize(oNewSize1.ValueInt);
      oClone._size1novo = oNewSize1.Clone() as TagProperty;
      oClone.EnsureSize1Property();
      // Replaces the list from base.Clone with fresh null slots. Each non-null source element is
      // then cloned into it, and null slots stay null.
      oClone.buildVector();
      if (oClone.Size1 != null)
      {
        for (int index = 0; index < oClone.Size1.ValueInt; ++index)
        {
          if (this.m_oTagVector != null && index < this.m_oTagVector.Count)
          {
            ICloneable tagVector = this.m_oTagVector[index];
            if (tagVector != null)
              oClone[index] = tagVector.Clone() as AbstractTypeString;
          }
        }
      }
      oClone.SetName(this._parent, this.AtomicName);
      return oClone;
    }

    public override void Dispose(bool disposing)
    {
      // The flag makes repeated calls do nothing after the first.
      if (this.disposed_value)
        return;
      if (disposing && this._size1novo != null)
      {
        this._size1novo.Dispose();
        this._size1novo = null;
      }
      base.Dispose(disposing);
      this.disposed_value = true;
    }
  }
}
