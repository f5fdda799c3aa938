using System.Collections.Generic;
using System;
using ConfigSuite;

namespace Kernel.Tag
{
  /// <summary>
  /// Enumerator for Tags processing Tag expressions as UDTs atributes
  /// </summary>
  /// <remarks>
  /// <para>
  /// Concepts:
  /// <list type="number">
  /// <item><c>dot concept</c> - In a Tag like <c>A[0].B[x].C</c>, the dots are important points to formate a Tag. The <c>A[0]</c>, <c>B[x]</c>, <c>C</c> areall fields delimiteded by <c>dot</c>s. Each field is an independent information on the formatation of the final Tag name and correspondent tag structure.</item>
  /// <item><c>Nested tag concept</c> - A nested tag can be represented in several situations: like <code>A[B]</code>, or <code>A[B[x]]</code>, or <code>A[B].C</code>, etc. The nested Tags will be explained in the <see cref="GeneralTagItem"/>.</item>
  /// </list>
  /// </para>
  /// <para>
  /// It means a Tag like <c>A[0].B[x].C</c> will generate 3 groups of dynamic tag fields. 
  /// The first, <c>A[0]</c>, where the <see cref="GeneralTagItem.MainTag"/> value 
  /// will be <c>A</c> and <see cref="GeneralTagItem.Indexes"/> will contain <c>[0]</c>.
  /// The second group contains <c>B[x]</c>, where <see cref="GeneralTagItem.MainTag"/> 
  /// will be <c>B</c> and the <see cref="GeneralTagItem.Indexes"/> will contain <c>[x]</c>.
  /// The third group of dynamic tag fields will be <c>C</c> with no indexes. Then, 
  /// <see cref="GeneralTagItem.MainTag"/> is <c>C</c> and <see cref="GeneralTagItem.Indexes"/> 
  /// should contain an empty array.
  /// </para>
  /// <para>
  /// The concept is that the <c>A[0]</c>, <c>B[x]</c> and <c>C</c> are fields, like items of the expression.
  /// </para>
  /// </remarks>
  public class GeneralTagEnumerator : TagEnumerator
  {
    #region Builders
    /// <summary>
    /// Creates a <see cref="GeneralTagEnumerator"/>.
    /// </summary>
    /// <param name="code">Code to be executed (Tag expression)</param>
    /// <param name="screenTagsDic">Internal dictionary of Tags cache</param>
    public GeneralTagEnumerator(string code, Dictionary<string, string> screenTagsDic) : base(code, screenTagsDic) { }
    /// <summary>
    /// Creates a <see cref="GeneralTagEnumerator"/>.
    /// </summary>
    /// <param name="code">Tag expression to be executed.</param>
    /// <param name="tm">Dynamic Tags manager (<see cref="TagManager"/> instance)</param>
    /// <param name="screenTagsDic"><see cref="TagEnumerator._screenTagsDic"/></param>
    public GeneralTagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic) : base(code, tm, screenTagsDic) { }
    #endregion
    #region Interfaces overriden
    /// <summary>
    /// Creates a <see cref="GeneralTagItem"/>. It is a override of class <see cref="TagEnumerator"/>.
    /// </summary>
    /// <param name="tag"><see cref="GeneralTagItem.Tag"/></param>
    /// <param name="pos"><see cref="GeneralTagItem.Pos"/></param>
    /// <param name="tm">Dynamic Tags manager (<see cref="TagManager"/> instance)</param>
    /// <param name="screenTagsDic"><see cref="TagEnumerator._screenTagsDic"/></param>
    /// <returns>A new <see cref="GeneralTagItem"/></returns>
    protected override ITagItem CreateTagItem(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic) {
      return new GeneralTagItem(tag, pos, tm, screenTagsDic);
    }
    #endregion
    /// <summary>
    /// Searchs a Tag related to <see cref="ITagItem"/>
    /// It is a shortcut to <see cref="FindTag(ITagItem, bool, bool)"/> with 
    /// <c>createIfDynamic = false</c>
    /// </summary>
    /// <param name="tagItem">The Item where carry information of the Tag</param>
    /// <returns>A Tag handle.</returns>
    public ITypeString FindTag(ITagItem tagItem) { return FindTag(tagItem, false, false); }
    /// <summary>
    /// Searchs a Tag represented by the <paramref name="tagItem"/>.
    /// </summary>
    /// <param name="tagItem">Item to identify the field datos of the Tag</param>
    /// <param name="isUDT">If is a UDT (a vector/matrix)</param>
    /// <returns>The handle for the Tag or <c>null</c> if not found</returns>
    /// <exception cref="ArgumentException">
    /// When <paramref name="tagItem"/> is <c>null</c>.
    /// </exception>
    public ITypeString FindTag(ITagItem tagItem, bool isUDT) { return FindTag(tagItem, false, isUDT); }
    /// <summary>
    /// Searchs a Tag represented by the <paramref name="tagItem"/>.
    /// </summary>
    /// <param name="tagItem">Item to identify the field datos of the Tag</param>
    /// <param name="createIfDynamic">If should create if a dynamic Tag cannot be found.</param>
    /// <param name="isUDT">If if a UDT (a vector/matrix)</param>
    /// <returns>The handle for the Tag or <c>null</c> if not found</returns>
    /// <exception cref="ArgumentException">
    /// When <paramref name="tagItem"/> is <c>null</c>.
    /// </exception>
    public ITypeString FindTag(ITagItem tagItem, bool createIfDynamic, bool isUDT) {
      object handle = null;
      ITypeString ret = null;

      if (tagItem == null) 
        throw new ArgumentException();

      // UDT roots are looked up through this enumerator's own manager, and all other roots in the
      // shared map. Both keys are upper-cased, so the main tag name is case-insensitive here.
      if (isUDT && _tm != null)
        handle = _tm.Get(tagItem.MainTag.ToUpper());
      else
        TagManager.TagsMap.TryGetValue(tagItem.MainTag.ToUpper(), out handle);
      // An unknown root tag gives null instead of throwing.
      if (handle == null) return null;
      ret = handle as ITypeString;
      // Only one to three indexes are handled. Any other count leaves the root handle as it is.
      switch (tagItem.Indexes.Length) {
        case 1: {
            bool added = false;
            DynamicVector dyn = ret as DynamicVector;
            // Writing to the index equal to the current size appends a new element instead of
            // reading one. For example, with Size1 = 3, "A[3]" adds the fourth element when
            // creation is requested, while "A[2]" reads an existing element. The index is resolved
            // the same way as when reading.
            if (createIfDynamic && dyn != null && GetIdxValue(tagItem, 0) == dyn.Size1.ValueInt) {
              ret = dyn.AddFromRecipe();
              added = true;
            }
            if (!added) {
              Vector1Dim vec = ret as Vector1Dim;
              if (vec != null)
              {
                int i = GetIdxValue(tagItem, 0);
                ret = vec[i];
              }
            }
            break;
          }
        case 2: {
            Vector2Dim mat = ret as Vector2Dim;
            if (mat != null) {
              int line = GetIdxValue(tagItem, 0);
              int col = GetIdxValue(tagItem, 1);
              // Index order follows the written expression: the first index is the line and the
              // second is the column.
              ret = mat[line, col];
            }
            break;
          }
        case 3: {
            Vector3Dim mat = ret as Vector3Dim;
            if (mat != null) {
              int lin1 = GetIdxValue(tagItem, 0);
              int col1 = GetIdxValue(tagItem, 1);
              int lin2 = GetIdxValue(tagItem, 2);
              ret = mat[lin1, col1, lin2];
            }
            break;
          }
      }
      // A null element ends the search before members are followed.
      if (ret == null) return null;
      // The member chain is walked from the element that was resolved, passing the same creation
      // flag down.
      return FindMember(tagItem.Member, ret, createIfDynamic);
    }
    /// <summary>
    /// Gets Indexes values
    /// </summary>
    /// <param name="c">The TagItem that provides the inforamtions</param>
    /// <param name="d">The index to look for</param>
    /// <returns>The real value of the index field</returns>
    private int GetIdxValue(ITagItem c, int d) {
      int toRet = 0;
      // A non-empty index with no '@' or '#' is read as a number. If it does not parse, the result
      // is 0.
      if (!string.IsNullOrEmpty(c.Indexes[d])
        && !c.Indexes[d].Contains('@')
        && !c.Indexes[d].Contains('#'))
      {
        int.TryParse(c.Indexes[d], out toRet);
        return toRet;
      }
      if (c.Indexes[d].Contains('@') || c.Indexes[d].Contains('#'))
      {
        // The nested enumerator is disposed here. It uses only the tag cache, with no manager.
        using (GeneralTagEnumerator tx =
            new GeneralTagEnumerator(c.Indexes[d], ScreenTagsDic)) {
          if (tx.MoveNext() && tx.Current.IsValid) toRet = 0;
        }
      }
      return toRet;
    }

    /// <summary>
    /// Finds the handle of the nested member described by the item.
    /// </summary>
    /// <param name="c"><see cref="ITagItem"/> to gather information</param>
    /// <param name="d"><see cref="ITypeString"/> base to gather information if needed</param>
    /// <param name="e">If should create if the handle is a dynamic vector</param>
    /// <returns>The handle of the member, or <paramref name="d"/> if there is no member to follow</returns>
    private ITypeString FindMember(ITagItem c, ITypeString d, bool e) {
      // If there is no further member, or the current handle is not a manager, the handle reached
      // so far is the result.
      if (c == null) return d;
      TagManager m = d as TagManager;
      if (m == null) return d;
      // Unlike the root lookup, the member name is used as written, with no upper-casing.
      ITypeString o = m.Get(c.MainTag) as ITypeString;
      switch (c.Indexes.Length) {
        case 1: {
            bool added = false;
            DynamicVector dyn = o as DynamicVector;
            // The same append rule as for root tags applies: an index equal to Size1 adds a new
            // element when e is set.
            if (e && dyn != null && GetIdxValue(c, 0) == dyn.Size1.ValueInt) {
              o = dyn.AddFromRecipe();
              added = true;
            }
            if (!added) {
              Vector1Dim vec = o as Vector1Dim;
              if (vec != null) {
                int i = GetIdxValue(c, 0);
                o = vec[i];
              }
            }
            break;
          }
        case 2: {
            Vector2Dim mat = o as Vector2Dim;
            if (mat != null) {
              int line = GetIdxValue(c, 0);
              int col = GetIdxValue(c, 1);
              o = mat[line, col];
            }
            break;
          }
        case 3: {
            Vector3Dim mat = o as Vector3Dim;
            if (mat != null) {
              int lin1 = GetIdxValue(c, 0);
              int col1 = GetIdxValue(c, 1);
              int lin2 = GetIdxValue(c, 2);
              o = mat[lin1, col1, lin2];
            }
            break;
          }
      }
      // If the member cannot be resolved, the parent handle is returned instead of null.
      if (o == null) return d;
      // Recursion goes one dotted field per call, so the depth equals the number of fields in the
      // expression.
      return FindMember(c.Member, o, e);
    }
  }
}
