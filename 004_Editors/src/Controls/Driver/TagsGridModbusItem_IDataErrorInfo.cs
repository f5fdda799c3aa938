/*
 * Reports validation messages to WPF bindings: the per-column indexer returns the message the
 * display setters stored for DisplayAddress or DisplayLength and an empty string for any other
 * column, while the object-level Error is always null.
 */
using System.ComponentModel;

namespace Editors.Controls.Driver
{
    public partial class TagsGridModbusItem : IDataErrorInfo
    {
        public string Error
        {
            get { return null; }
        }
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == "DisplayAddress")
                {
                    return this._errorMessage;
                }
                else if (columnName == "DisplayLength")
                {
                    return this._errorMessageLength;
                }
                return "";
            }
        }
    }
}
