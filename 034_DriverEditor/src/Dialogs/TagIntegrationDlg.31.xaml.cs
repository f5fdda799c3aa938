/*
 * Flattens a MemberItem tree into one lazy, depth-first sequence, yielding each item before its
 * descendants.
 */
using System.Collections.Generic;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        #region Methods

        private IEnumerable<MemberItem> EnumerateTree(IEnumerable<MemberItem> members)
        {
            // A null list yields nothing, so leaves with null Children end the recursion.
            if (members == null)
            {
                yield break;
            }

            foreach (var item in members)
            {
                yield return item;

                // Each level nests another iterator, so cost per yielded item grows with depth.
                foreach (var item2 in EnumerateTree(item.Children))
                {
                    yield return item2;
                }
            }
        }

        #endregion Methods
    }
}
