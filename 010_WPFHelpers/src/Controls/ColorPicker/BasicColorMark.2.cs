/*
 * Holds one opaque basic color for the color picker. It keeps the color value and its "#FFRRGGBB"
 * hex text, both built once in the constructor. It also keeps the row and column where the mark is
 * shown, which callers set after construction.
 */
using System.Windows.Media;

namespace WPFHelpers.Controls.ColorPicker
{
    /// <summary>
    /// 基础色标
    /// </summary>
    public class BasicColorMark
    {
        private Color MarkerColor;
        private int MRow;
        private int MColumn;
        private string HexColors;

        /// <summary>
        /// 初始化BasicColorMarker的新实例
        /// </summary>
        /// <param name="R">颜色的r分量</param>
        /// <param name="G">颜色的g分量</param>
        /// <param name="B">颜色的b分量</param>
        public BasicColorMark(int R, int G, int B)
        {
            this.MarkerColor = Color.FromArgb(255, (byte)R, (byte)G, (byte)B);
            // Each component is written as uppercase hex and padded to two digits. For example, G
            // = 10 gives "A" and then "0A", so (255, 10, 0) yields "#FFFF0A00".
            this.HexColors = "#FF" + (R.ToString("X").Length == 2 ? R.ToString("X") : "0" + R.ToString("X")) +
                (G.ToString("X").Length == 2 ? G.ToString("X") : "0" + G.ToString("X")) +
                (B.ToString("X").Length == 2 ? B.ToString("X") : "0" + B.ToString("X"));
        }

        /// <summary>
        /// 颜色值
        /// </summary>
        public Color MarkColor
        {
            get { return this.MarkerColor; }
        }

        /// <summary>
        /// 色标显示行数
        /// </summary>
        public int Row { set { this.MRow = value; } get { return MRow; } }

        /// <summary>
        /// 色标显示列数
        /// </summary>
        public int Column { set { this.MColumn = value; } get { return this.MColumn; } }

        /// <summary>
        /// 颜色值
        /// </summary>
        public string HexColor
        {
            get { return this.HexColors; }
        }
    }
}
