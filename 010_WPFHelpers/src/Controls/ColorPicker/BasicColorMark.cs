/*
 * Holds one fully opaque swatch color together with its hex string, built once in the constructor,
 * plus a row and column position that callers assign after construction.
 */
using System.Windows;
using System.Windows.Media;

namespace WPFHelpers.Controls.ColorPicker
{
	#region Color Classification

	public class BasicColorMark
	{
		private Color _selfColor;
		private int _row;
		private int _column;
		private string _HexColor;

		public BasicColorMark(int R, int G, int B)
		{
			// Alpha is fixed at 255, and each channel is cast to a byte.
			_selfColor = Color.FromArgb(255, (byte)R, (byte)G, (byte)B);
			// Each channel is left-padded to two uppercase hex digits, so (255, 10, 0) yields
			// "#FFFF0A00".
			_HexColor = "#FF" +
				(R.ToString("X").Length == 2 ? R.ToString("X") : "0" + R.ToString("X")) +
				(G.ToString("X").Length == 2 ? G.ToString("X") : "0" + G.ToString("X")) +
				(B.ToString("X").Length == 2 ? B.ToString("X") : "0" + B.ToString("X"));
		}

		public Color MarkColor
		{
			get { return _selfColor; }
		}

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		public string HexColor
		{
			get { return _HexColor; }
		}
	}

	#endregion
}
