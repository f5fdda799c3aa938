/*
 * Converts WPF colors to and from other forms: a position along a six-segment hue spectrum, an
 * #AARRGGBB hex string, and HSV in both directions. The methods share no state. ToHsv yields hue
 * in degrees with saturation and value in 0..1, the same ranges FromHsv takes.
 */
using System;
using System.Windows.Media;

namespace WPFHelpers
{
    class ColorHelper
    {
        /// <summary>
        /// Treats position as roughly 0..255: scaling by 6 spreads it over six 255-wide segments.
        /// For example, 100 becomes 600, so segment 2 with rising 90 gives (0,255,90). At 255,
        /// segment 6 repeats the red start so the spectrum wraps. Results past that fall through to
        /// opaque black.
        /// </summary>
        public Color GetSpectrumColor(byte alpha, double position)
        {
            int segments;
            byte rising;
            int segment;
            byte falling;
            segments = 6;
            position *= segments;
            // The remainder within the current segment becomes the channel that ramps up, and
            // falling is its complement.
            rising = (byte)(position % 255.0);
            falling = (byte)(0xff - rising);
            segment = (int)(position / 255.0);
            switch (segment)
            {
                case 0:
                    return Color.FromArgb(alpha, 0xff, rising, 0);

                case 1:
                    return Color.FromArgb(alpha, falling, 0xff, 0);

                case 2:
                    return Color.FromArgb(alpha, 0, 0xff, rising);

                case 3:
                    return Color.FromArgb(alpha, 0, falling, 0xff);

                case 4:
                    return Color.FromArgb(alpha, rising, 0, 0xff);

                case 5:
                    return Color.FromArgb(alpha, 0xff, 0, falling);

                case 6:
                    return Color.FromArgb(alpha, 0xff, rising, 0);
            }
            return Colors.Black;
        }

        public string ToHexString(Color c)
        {
            // Alpha comes first, then red, green and blue, each as two uppercase hex digits.
            return string.Format("#{0}{1}{2}{3}", new object[] { c.A.ToString("X2"), c.R.ToString("X2"), c.G.ToString("X2"), c.B.ToString("X2") });
        }

        public Color FromHsv(byte alpha, double hue, double saturation, double value)
        {
            byte low;
            byte decreasing;
            byte increasing;
            byte high;
            byte gray;
            int sector;
            hue /= 360.0;
            // Written as a negation so NaN saturation also takes the gray path.
            if (!(saturation > 0.0))
            {
                gray = (byte)(value * 255.0);
                return Color.FromArgb(alpha, gray, gray, gray);
            }
            // Exactly 360 degrees wraps to red. Negative hues are not wrapped and fall through to
            // transparent black below.
            if (hue >= 1.0)
            {
                hue = 0.0;
            }
            // Hue becomes 0..6. Its integer part picks the sector and its fraction drives the
            // ramps; 90 degrees gives 1.5, so sector 1 with fraction 0.5.
            hue = 6.0 * hue;
            sector = (int)System.Math.Floor(hue);
            // These are the standard HSV terms scaled to bytes. With s=1 and v=1 at 90 degrees,
            // low is 0, both ramps are 128 and high is 255, so sector 1 returns (128,255,0).
            low = (byte)System.Math.Round((double)((255.0 * value) * (1.0 - saturation)));
            decreasing = (byte)System.Math.Round((double)((255.0 * value) * (1.0 - (saturation * (hue - sector)))));
            increasing = (byte)System.Math.Round((double)((255.0 * value) * (1.0 - (saturation * (1.0 - (hue - sector))))));
            high = (byte)System.Math.Round((double)(255.0 * value));
            switch (sector)
            {
                case 0:
                    return Color.FromArgb(alpha, high, increasing, low);

                case 1:
                    return Color.FromArgb(alpha, decreasing, high, low);

                case 2:
                    return Color.FromArgb(alpha, low, high, increasing);

                case 3:
                    return Color.FromArgb(alpha, low, decreasing, high);

                case 4:
                    return Color.FromArgb(alpha, increasing, low, high);

                case 5:
                    return Color.FromArgb(alpha, high, low, decreasing);
            }
            return Color.FromArgb(0, 0, 0, 0);
        }

        public i5RDxXxs1CZKpvUfMrKF.s5FlsbxsGh2NR3IZYOSS ToHsv(Color c)
        {
            double red;
            double green;
            double blue;
            double saturation;
            double hue;
            double max;
            double min;
            red = ((double)c.R) / 255.0;
            green = ((double)c.G) / 255.0;
            blue = ((double)c.B) / 255.0;
            max = System.Math.Max(red, System.Math.Max(green, blue));
            min = System.Math.Min(red, System.Math.Min(green, blue));
            hue = 0.0;
            // Gray colors have no defined hue and get 0. The branches below offset hue by the
            // dominant channel, and red with green below blue adds 360 to stay non-negative.
            if (max == min)
            {
                hue = 0.0;
            }
            else if ((max == red) && (green >= blue))
            {
                hue = (60.0 * (green - blue)) / (max - min);
            }
            else if ((max == red) && (green < blue))
            {
                hue = ((60.0 * (green - blue)) / (max - min)) + 360.0;
            }
            else if (max == green)
            {
                hue = ((60.0 * (blue - red)) / (max - min)) + 120.0;
            }
            else if (max == blue)
            {
                hue = ((60.0 * (red - green)) / (max - min)) + 240.0;
            }
            // Black gets saturation 0, which avoids dividing by a zero max.
            saturation = (max == 0.0) ? 0.0 : (1.0 - (min / max));
            return new i5RDxXxs1CZKpvUfMrKF.s5FlsbxsGh2NR3IZYOSS(hue, saturation, max);
        }
    }
}
