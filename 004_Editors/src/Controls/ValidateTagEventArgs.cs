using System;

namespace Editors.Controls
{
    /// <summary>The arguments of TagPicker.OnValidateTag: the picker's tag is to be validated.</summary>
    public class ValidateTagEventArgs : EventArgs
    {
    }
}
