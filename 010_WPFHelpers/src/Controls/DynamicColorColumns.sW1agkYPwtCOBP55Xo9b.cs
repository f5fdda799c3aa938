/*
 * Value holds the accepted text; a different string raises PropertyChanging (skipped during
 * undo/redo) then PropertyChanged, while an equal string raises nothing.
 */
using Kernel.Logic;
using System.ComponentModel.DataAnnotations;
using WPFHelpers.Controls;
using ConfigSuite;
using Kernel;

namespace WPFHelpers.Controls
{
    public partial class DynamicColorColumns
    {
        /// <summary>
        /// Value to be writted
        /// </summary>
		public string Value
		{
			get => this.value;
            set 
            {
                if (this.value != value)
                {
                    if (!InUndoRedo)
                        UpdatePropertyChanging("Value");
                    this.value = value;
                    UpdateProperty("Value");
                }
            }
        }
	}
}
