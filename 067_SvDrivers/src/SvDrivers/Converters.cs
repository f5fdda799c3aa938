/*
 * Turns text settings into System.IO.Ports serial-port values: parity, stop bits and whether RTS
 * is on. Each method lower-cases its input and matches it against fixed words, so "EVEN" and
 * "even" give the same result. Null, empty or unknown text falls back to Parity.None, StopBits.One
 * or false. The methods share no state and can be called in any order.
 */
using System;
using System.IO.Ports;

namespace SvDrivers
{
    /// <summary>
    /// Classe des convertisseurs de données.
    /// </summary>
    public partial class Converters
    {
        #region Setup

        /// <summary>
        /// Maps a parity word to a Parity value, ignoring case, so "Odd" gives Parity.Odd.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            Parity parity;

            // This check comes before ToLower because calling ToLower on null would throw a
            // NullReferenceException.
            if (string.IsNullOrEmpty(sParity))
                parity = Parity.None;
            else
            {
                var sParityOption = sParity.ToLower();

                switch (sParityOption)
                {
                    case "none":
                        parity = Parity.None;
                        break;
                    case "even":
                        parity = Parity.Even;
                        break;
                    case "mark":
                        parity = Parity.Mark;
                        break;
                    case "odd":
                        parity = Parity.Odd;
                        break;
                    case "space":
                        parity = Parity.Space;
                        break;
                    // Any other word, such as "parity", gives None instead of throwing.
                    default:
                        parity = Parity.None;
                        break;
                }
            }

            return parity;
        }

        /// <summary>
        /// Only the exact texts "none", "1", "1.5" and "2" match. A variant such as "1,5" or " 2"
        /// with a leading space yields StopBits.One.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            StopBits stopBits;

            if (string.IsNullOrEmpty(sStopBits))
                stopBits = StopBits.One;
            else
            {
                var sStopBitsOption = sStopBits.ToLower();

                switch (sStopBitsOption)
                {
                    case "none":
                        stopBits = StopBits.None;
                        break;
                    case "1":
                        stopBits = StopBits.One;
                        break;
                    case "1.5":
                        stopBits = StopBits.OnePointFive;
                        break;
                    case "2":
                        stopBits = StopBits.Two;
                        break;
                    default:
                        stopBits = StopBits.One;
                        break;
                }
            }

            return stopBits;
        }

        /// <summary>
        /// Returns true only for "enable" in any case. "disable", null, empty and any other text
        /// give false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            bool rtsEnable;
            if (string.IsNullOrEmpty(sRtsEnable)) rtsEnable = false;
            else
            {
                string rtsEnableOption = sRtsEnable.ToLower();

                switch (rtsEnableOption)
                {
                    case "disable":
                        rtsEnable = false;
                        break;
                    case "enable":
                        rtsEnable = true;
                        break;
                    default:
                        rtsEnable = false;
                        break;
                }
            }
            return rtsEnable;
        }

        #endregion
    }
}
