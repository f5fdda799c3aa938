/*
 * Mutable holder for four settings: a string of enabled values, a disabled value, a column origin
 * name and an integer column index. Nothing here reads or checks them. The constructor copies its
 * arguments, and each property reads and writes its own field.
 */
namespace Kernel.Helpers.Drivers
{
    public class TagsGridColumnDisabledValues
    {
        private string valuesEnabled;
        private string disabledValue;
        private int columnDisabled;
        private string columnOrigin;

        /// <summary>
        /// The argument order is not the field order: columnOrigin comes before the integer
        /// columnDisabled, so callers passing positional arguments must follow this order.
        /// </summary>
        public TagsGridColumnDisabledValues(string valuesEnabled, string disabledValue, string columnOrigin, int columnDisabled)
        {
            this.valuesEnabled = valuesEnabled;
            this.disabledValue = disabledValue;
            this.columnOrigin = columnOrigin;
            this.columnDisabled = columnDisabled;
        }

        public string ValuesEnabled { get => this.valuesEnabled; set => this.valuesEnabled = value; }
        public string DisabledValue { get => this.disabledValue; set => this.disabledValue = value; }
        public int ColumnDisabled { get => this.columnDisabled; set => this.columnDisabled = value; }
        public string ColumnOrigin { get => this.columnOrigin; set => this.columnOrigin = value; }
    }
}
