/*
 * Holds one window layout entry: a start and end index, a level, two anchor points and a bounding
 * Rect.
 */
using System.Runtime.CompilerServices;
using System.Windows;

using _ = cky6X4GSuEtuJSRA4ep;

namespace LayoutModel {
    internal struct WindowLayout {
        public int StartIndex;
        public int EndIndex;
        public int Level;
        public _.AnchorPoint TopLeft;
        public _.AnchorPoint BottomRight;
        public Rect Bounds;
    }
}
