/*
 * Pairs an OPCHDAItemWrapper with an integer position, but equality and hashing look only at the
 * wrapper, so set or list lookups find an entry whatever Index it holds. The constructors give
 * three forms: index only with a null wrapper, wrapper only with Index set to -1, or both.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ConfigSuite;
using Editors;
using Kernel;
using Memento;
using UserControl = System.Windows.Controls.UserControl;
using OPCHDAClientEditor.DockableWindows;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.OPCHDAKernel;

namespace OPCHDAClientEditor
{
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
    }

    public class IndexOPCHDAItemWrapper
    {
        #region Constructor
        public IndexOPCHDAItemWrapper(int nIndex)
        {
            Wrapper = null;
            Index = nIndex;
        }

        public IndexOPCHDAItemWrapper(OPCHDAItemWrapper oWrapper)
        {
            // -1 marks that no position is known; such an instance still equals any other that
            // holds the same wrapper.
            Index = -1;
            Wrapper = oWrapper;
        }
        public IndexOPCHDAItemWrapper(int nIndex, OPCHDAItemWrapper oWrapper)
        {
            Wrapper = oWrapper;
            Index = nIndex;
        }
        #endregion

        #region Equality Members
        /// <summary>
        ///     Equalses the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as IndexOPCHDAItemWrapper;
            if (o == null) return false;
            // Index is ignored, so the same wrapper at two different indices compares equal, and
            // any two index-only instances (both with a null Wrapper) are equal as well.
            return o.Wrapper == Wrapper;
        }

        /// <summary>
        ///     Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null wrapper hashes to 0, which matches Equals treating all null-wrapper instances
            // as equal.
            return Wrapper == null ? 0 : Wrapper.GetHashCode();
        }


        #endregion
        public int Index { get; set; }
        public OPCHDAItemWrapper Wrapper { get; set; }
    }
}
