using System.Collections.Generic;
using System.Text.RegularExpressions;
using ConfigSuite;

namespace Kernel.Tag
{
  /// <summary>
  /// Represents a Tag as UDT.
  /// It considers Indexes (matrixes).
  /// </summary>
  /// <remarks>
  /// <para>
  /// All concepts given in <see cref="GeneralTagEnumerator"/> are applicable here.
  /// But, in this case, the Tags which can be used, are the ones which can be enumerated
  /// and managed by the class <see cref="GeneralTagEnumerator"/>.
  /// </para>
  /// <para>
  /// The <see cref="GeneralTagItem"/> objects should be created by an
  /// instance of <see cref="GeneralTagEnumerator"/> and not by the builders. The constructor 
  /// is public only because of the overriding concept, but in this case, you should consider
  /// pass an <b>already filled</b> <see cref="ITagItem"/>.
  /// </para>
  /// </remarks>
  public class GeneralTagItem : TagItem
  {
    #region Builders
    /// <summary>
    /// Creates a <see cref="GeneralTagItem"/>
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <param name="pos">Position nested in the Tag like in <see cref="TagItem.Pos"/></param>
    /// <param name="screenTagsDic">Internal dictionary of Tags cache</param>
    public GeneralTagItem(string tag,int pos, Dictionary<string, string> screenTagsDic) : base(tag, pos, screenTagsDic) { }

    /// <summary>
    /// Creates a <see cref="GeneralTagItem"/>
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <param name="pos">Position nested in the Tag like in <see cref="TagItem.Pos"/></param>
    /// <param name="td">Dynamic Tags manager (<see cref="TagManager"/> instance), when the Tags is a root Tag</param>
    /// <param name="screenTagsDic">Internal dictionary of Tags cache</param>
    public GeneralTagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic) : base(tag, pos, td, screenTagsDic) { }

    /// <summary>
    /// Creates a <see cref="GeneralTagItem"/>
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <param name="pos">Position nested in the Tag like in <see cref="TagItem.Pos"/></param>
    /// <param name="td">Dynamic Tags manager (<see cref="TagManager"/> instance), when the Tags is a root Tag</param>
    /// <param name="allowTagInIndex">If indexes are <see cref="TagEnumerator">Tags enumerators</see></param>
    /// <param name="acceptsDynamicVetcor">Defines if the access should auto create indexed variables arrays</param>
    /// <param name="screenTagsDic">Internal dictionary of Tags cache</param>
    /// <remarks>
    /// Keep in mind: the main purpose of <paramref name="allowTagInIndex"/> is to allows access to 
    /// Tags indexes as tags, as the example <c>Arr[D1, D2]</c>, where <c >D1</c> and <c>D2</c> 
    /// are Tags. Some situations, if necessary to access Tags, this should be <c>false</c> 
    /// (unless this is really necessary just to <b>access</b> the Tags).
    /// <br/>
    /// Keep it <c>false</c> may <b>increase the performance</b> on intensive reprocesses of tags!!!!
    /// </remarks>
    public GeneralTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVetcor, Dictionary<string, string> screenTagsDic) : base(tag, pos, td, allowTagInIndex, acceptsDynamicVetcor, screenTagsDic) { }
    #endregion
    #region Interface overriding
    /// <summary>
    /// Overrides the VirtualClass
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <param name="pos">Position nested in the Tag like in <see cref="TagItem.Pos"/></param>
    /// <param name="tm">Dynamic Tags manager (<see cref="TagManager"/> instance), when the Tags is a root Tag</param>
    /// <param name="screenTagsDic">Internal dictionary of Tags cache</param>
    /// <returns>A new GeneralTagItem</returns>
    public override TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic) {
      // Nested members are built through this override so that each field of an expression like
      // A[0].B[x].C is also a GeneralTagItem.
      return new GeneralTagItem(tag, pos, tm, screenTagsDic);
    }

    /// <summary>
    /// Overrides base method in <see cref="TagItem"/>
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <returns><c>true</c> if is valid. <c>false</c> if not supported.</returns>
    protected override bool ValidateItem(ITypeString tag) {
      // Only tag, manager and vector handles are accepted. Any other ITypeString makes the item
      // invalid.
      if(tag is ITag) return true;
      if(tag is TagManager) return true;
      if(tag is AbstractVector) return true;
      return false;
    }
    /// <summary>
    /// Overrides base method in <see cref="TagItem"/>. Only <see cref="ITag"/> handles are filled.
    /// </summary>
    /// <param name="tag">The Tag handle</param>
    /// <param name="propPos">Position of the property</param>
    /// <param name="tagName">Name of the Tag</param>
    protected override void FillProp(ITypeString tag, int propPos, string tagName) {
      // Manager and vector handles pass validation but get no property filled, because only ITag
      // handles carry the property.
      if(tag is ITag) base.FillProp(tag, propPos, tagName);
    }

    /// <summary>
    /// Overrides base method in <see cref="TagItem"/>
    /// </summary>
    /// <param name="tag">The Tag itself like in <see cref="TagItem.Tag"/></param>
    /// <returns><c>true</c> if the Tag can be handled as an array</returns>
    protected override bool ValidateArray(ITypeString tag) {
      bool toRet = false;

      // At runtime, a vector handle counts as an array only when this field carries no indexes of
      // its own, so the whole vector is addressed.
      if ((tag is AbstractVector) && RuntimeConfiguration.Program.IsRuntime) {
        if (_indexes.Length == 0)
          toRet = true;
      }
      else if (_indexes.Length == 0 && TagName.IndexOf(".") < 0)
        toRet = true;
      else if (TagName.IndexOf(".") >= 0 && new Regex(MainTag + @"\[[0-9]*[0-9]\]").IsMatch(TagName)) //array with [ ]
        toRet = true;
      // Any of the checks above is enough. Only when all of them fail does the base rule decide.
      if(toRet) return toRet;
      return base.ValidateArray(tag);
    }

    #endregion
    /// <summary>
    /// Main Tag name of this field
    /// </summary>
    public override string MainTag {
      // Returned from the base fields as they stand, with no copy.
      get { return _mainTag; }
    }
    /// <summary>
    /// Indexes of this field
    /// </summary>
    public override string[] Indexes {
      get { return _indexes; }
    }
    /// <summary>
    /// Nested member of this field
    /// </summary>
    public override ITagItem Member {
      get { return _member; }
    }
  }
}
