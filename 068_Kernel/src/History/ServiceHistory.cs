/*
 * Holds one historical sample of a tag in two forms: a value as text, an integer quality and a
 * timestamp. HistoryEngItem keeps the timestamp as ticks, converts to and from a pipe-separated
 * line, and decides whether a new sample passes the deadband against an IHistoryItem's last stored
 * state. HistoryItem keeps a DateTime and a tag name, and renders a text line in the project's
 * date format. Both adjust the value's decimal separator to the current culture whenever it is
 * set. Both can be built from an ITag, with boolean tags stored as "1" or "0".
 */
using Kernel.Helpers;
using Kernel.History;
using Kernel.Log;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Serialization;

namespace Kernel.History
{
    /// <summary>
    /// The DataMember attributes sit on the private fields, so data contract deserialization fills
    /// them directly and skips the Value setter's separator change.
    /// </summary>
    [DataContract(Name = "HistoryEngItem", Namespace = "HistoryEngine")]
    public class HistoryEngItem : IEquatable<HistoryEngItem>
    {
        [DataMember(Name = "Value", Order = 1)]
        private string m_Value;
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {

                // When the culture's separator is not a dot, every dot becomes a comma, e.g.
                // "12.5" turns into "12,5". A comma is left alone under a dot culture, unlike in
                // HistoryItem.Value.
                m_Value = value;

                //Possíveis casos no valor que é salvo no histórico:
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                    m_Value = m_Value.Replace(".", ",");

            }
        }

        [DataMember(Name = "Quality", Order = 2)]
        private int m_Quality;
        public int Quality
        {
            get { return m_Quality; }
            set { m_Quality = value; }
        }

        /// <summary>
        /// Stores DateTime ticks, which TimeFormatted converts both ways. The DateTimeKind is not
        /// kept, so values read back have Unspecified kind.
        /// </summary>
        [DataMember(Name = "Timestamp", Order = 3)]
        private Int64 m_Timestamp;

        public Int64 Timestamp
        {
            get { return m_Timestamp; }
            set { m_Timestamp = value; }
        }

        public DateTime TimeFormatted
        {
            get { return new DateTime(m_Timestamp); }
            set { m_Timestamp = value.Ticks; }
        }

        //Default constructor need for serialization
        public HistoryEngItem() { }

        /// <summary>
        /// Booleans are stored as "1" or "0", so the deadband's text comparison sees digits. Other
        /// tags use their string value.
        /// </summary>
        public HistoryEngItem(ITag tag)
        {
            if (tag is ITagBool)
                Value = tag.Value.ValueBool ? "1" : "0";
            else
                Value = tag.Value.ValueString;

            DateTime dTimeStamp = tag.Timestamp.ValueDateTime;

            Timestamp = dTimeStamp.Ticks;
            Quality = tag.Quality.ValueInt;
        }

        /// <summary>
        /// A numeric value is parsed and formatted again in the current culture, e.g. "3.50" under
        /// a dot culture becomes "3.5". The setter then adjusts the separator.
        /// </summary>
        public HistoryEngItem(HistoryItem item)
        {
            double dd;

            // If the source value is not a number, it is kept as text ("0" when null), and
            // Timestamp and Quality are still copied.
            if (!double.TryParse(item.Value, out dd))
            {
                Value = item.Value ?? "0";
            }
            else
                Value = dd.ToString();

            Timestamp = item.Timestamp.Ticks;
            Quality = item.Quality;
        }

        /// <summary>
        /// Produces Value|Quality|Timestamp. A value that contains a pipe gives more than three
        /// fields, and Deserialize then returns null for it.
        /// </summary>
        public string Serialize()
        {
            string str = string.Format("{0}|{1}|{2}", Value.ToString(), Quality.ToString(), Timestamp.ToString());
            return str;
        }

        /// <summary>
        /// Returns null for a null or empty line, or for one without exactly three fields. A
        /// quality or timestamp that is not an integer makes Parse throw. The value passes through
        /// the setter.
        /// </summary>
        public static HistoryEngItem Deserialize(string sLine)
        {

            if (String.IsNullOrEmpty(sLine))
                return null;

            string[] list = sLine.Split('|');

            if (list.Length != 3)
                return null;

            HistoryEngItem retVal = new HistoryEngItem()
            {
                Value = list[0],
                Quality = int.Parse(list[1]),
                Timestamp = long.Parse(list[2])

            };

            return retVal;

        }

        /// <summary>
        /// Equal only when the timestamp, quality and value text all match. Null is never equal.
        /// </summary>
        public bool Equals(HistoryEngItem other)
        {
            if (other != null && this.Timestamp == other.Timestamp)
                return this.Quality == other.Quality && this.Value == other.Value;
            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as HistoryEngItem);
        }

        /// <summary>
        /// Built from the same three fields as Equals, so equal items get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (Value, Quality, Timestamp).GetHashCode();
        }

        /// <summary>
        /// Returns whether this sample should be stored. It also updates confItem.LastValue and
        /// LastQuality as a side effect, so samples must be passed in order. Any exception makes it
        /// return true.
        /// </summary>
        public bool WriteItemDeadBand(IHistoryItem confItem)
        {
            bool writeItem = false;

            try
            {
                // Captured before LastQuality is overwritten below, because the numeric branch
                // compares against the previous quality.
                var lastQuality = confItem.LastQuality;

                //Caso a qualidade e o valor sejam os mesmos, não grava
                if (confItem.LastValue == Value && confItem.LastQuality == Quality)
                {
                    return false;
                }
                else
                {
                    // Se não, guarda a última qualidade
                    confItem.LastQuality = Quality;
                }

                // An empty LastValue means nothing has been stored yet, so the sample is written
                // at once.
                if (!string.IsNullOrEmpty(confItem.LastValue))
                {
                    //Tratando casos de tags numéricas
                    if (Kernel.Tag.TagManager.GetITag(confItem.Tag) is ITagNumeric)
                    {
                        //Atualiza informações
                        if (Quality != lastQuality)
                        {
                            // A change in quality writes the sample whatever the value is, and
                            // LastValue is left unchanged here.
                            confItem.LastQuality = Quality;
                            writeItem = true;
                        }
                        else
                        {
                            try
                            {
                                // The change must exceed the absolute deadband. For example, with
                                // a last value of 10 and a band of 0.5, 10.4 is skipped and 10.6
                                // is written and becomes LastValue. Skipped values do not move
                                // LastValue, so slow drift is measured against the last stored
                                // value. A parse failure is swallowed and nothing is written.
                                if (Math.Abs(double.Parse(Value) - double.Parse(confItem.LastValue)) > Math.Abs(confItem.TagChangeDeadBand))
                                {
                                    writeItem = true;
                                    //Atualiza informações
                                    confItem.LastValue = Value;
                                }
                                //Se for menor não grava
                            }
                            catch { }
                        }
                    }
                    else //Caso seja string ou bool, só testa ogual ou diferente
                    {
                        //Se os valores forem diferentes, atualiza as informações
                        if (confItem.LastValue != Value)
                        {
                            // Non-numeric tags, such as booleans as "1" or "0", are written on any
                            // text difference.
                            writeItem = true;
                            //Atualiza informações
                            confItem.LastValue = Value;
                        }
                    }
                }
                else
                {
                    writeItem = true;
                    //Atualiza informação
                    confItem.LastValue = Value;
                }


                //Checa os gatilhos para salvar
                if (confItem.EvaluateSaveTrigger())
                {
                    // A save trigger forces a write even inside the deadband, and refreshes the
                    // stored value and quality.
                    writeItem = true;
                    confItem.LastValue = Value;
                    confItem.LastQuality = Quality;
                }

            }
            catch
            {
                // Failures, such as in the tag lookup or the trigger evaluation, fall back to
                // writing the sample.
                writeItem = true;
            }

            return writeItem;
        }

    }

    /// <summary>
    /// The DataMember attributes are on the properties here, so deserialization runs the Value
    /// setter and its separator change.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "HistoryItem", Namespace = "Kernel.History")]
    public class HistoryItem
    {

        #region Variables

        private string m_TagName;

        #endregion

        #region Timestamp

        private DateTime m_Timestamp;

        [DataMember(Name = "Timestamp", Order = 1)]
        public DateTime Timestamp
        {
            get
            {
                return m_Timestamp;
            }
            set
            {
                m_Timestamp = value;
            }
        }

        #endregion
        #region Value

        // Firts I tryed using IFormatable, but only the new XMLSerializer support this type
        // So a convert must be done from numeric types to string, and vice versa

        private string m_Value;

        [DataMember(Name = "Value", Order = 2)]
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {

                // Converts both ways. Comma cultures turn dots into commas, and dot cultures turn
                // commas into dots, e.g. "1,5" becomes "1.5". Other separators leave the text
                // unchanged. Under these two cultures a null value throws on Contains.
                m_Value = value;

                //Possíveis casos no valor que é salvo no histórico:

                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    if (m_Value.Contains("."))
                    {
                        m_Value = m_Value.Replace(".", ",");
                    }
                    return;
                }

                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (m_Value.Contains(","))
                    {
                        m_Value = m_Value.Replace(",", ".");
                    }
                    return;
                }

            }
        }


        #endregion
        #region Quality

        private int m_Quality;

        [DataMember(Name = "Quality", Order = 3)]
        public int Quality
        {
            get
            {
                return m_Quality;
            }
            set
            {
                m_Quality = value;
            }
        }

        #endregion

        #region TagName

        [DataMember(Name = "TagName", Order = 4)]
        public string TagName
        {
            get
            {
                return m_TagName;
            }
            set
            {
                m_TagName = value;
            }
        }

        #endregion

        #region CTORS

        //Default constructor need for serialization
        public HistoryItem()
        {
            // The tag name starts empty, and none of the constructors copies one.
            m_TagName = "";
        }

        public HistoryItem(ITag tag)
        {
            m_TagName = "";

            if (tag is ITagBool)
                Value = tag.Value.ValueBool ? "1" : "0";
            else
                Value = tag.Value.ValueString;

            Timestamp = tag.Timestamp.ValueDateTime;

            Quality = tag.Quality.ValueInt;
        }

        /// <summary>
        /// Keeps only numeric values. A non-numeric value becomes "0" and returns before Timestamp
        /// and Quality are copied, so they stay DateTime.MinValue and 0.
        /// </summary>
        public HistoryItem(HistoryItem item)
        {
            m_TagName = "";

            double dd;

            if (!double.TryParse(item.Value, out dd))
            {
                Value = "0";
                return;
            }
            else
            {
                Value = dd.ToString();
            }

            Timestamp = item.Timestamp;
            Quality = item.Quality;
        }

        #endregion
        /// <summary>
        /// Writes the timestamp in the project's history date format, then a space and the value.
        /// Quality and tag name are left out.
        /// </summary>
        public string getTxtFormat()
        {
            string sDateTimeFormat = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator;

            return string.Format("{0} {1}", this.m_Timestamp.ToString(sDateTimeFormat), this.m_Value);
        }

    }
}
