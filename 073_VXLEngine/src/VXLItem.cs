/*
 * Mirrors one VXL item onto a kernel tag, carrying values in both directions. Subscribe attaches
 * an asynchronous tag event whose Info holds the owning group and this item. Incoming reads go
 * through setValueRead and setTimestamp, which record the last value and time and push them into
 * the tag. Before writing, setValueToWrite calls AssessIsModified to compare the tag's current
 * value and timestamp against the last read. If they differ, it captures the value and sets
 * isModified, so the next read is applied to the tag even when it matches the previous one.
 */
using System;
using System.Diagnostics;
using Kernel.Tag;
using Kernel.Engine;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace VXLEngine
{
    public class VXLItem
    {
        #region Events
        /// <summary>
        /// Created on the first Subscribe call and reused on later calls, so one item never holds
        /// more than one event.
        /// </summary>
        private IEvent evTag = null;
        #endregion

        #region Proeprties

        public ITag Tag
        {
            get => tag;
            set
            {
                tag = value;
            }
        }
        public string ItemName
        {
            get => strItemName;
            set => strItemName = value;
        }
        public CBodyTCPIP Item
        {
            get => sItem;
            set => sItem = value;
        }
        public bool Modified { get => modified; }
        public Actions Action
        {
            get => action;
            set
            {
                action = value;
            }
        }
        #endregion

        #region ValueRead atributes

        private object strValueRead = null;
        private string strItemName;
        private ITag tag;
        private CBodyTCPIP sItem;
        /// <summary>
        /// Set once the tag differs from the last read value or timestamp, and kept until
        /// resetModified clears it. AssessIsModified never sets it back to false.
        /// </summary>
        private bool modified;
        private Actions action;

        private DateTime lastValueReadTimestamp;
        /// <summary>
        /// Set when a write value is captured and cleared by the next accepted read. This forces
        /// that read through the equality filter in setValueRead.
        /// </summary>
        private bool isModified;
        #endregion

        #region ValueToWrite atributes
        private object valueToWrite;
        private DateTime timestampToWrite;

        #endregion

        #region ValueToWrite properties

        public int ValueToWriteInt { get => Convert.ToInt32(valueToWrite); }
        public double ValueToWriteReal { get => Convert.ToDouble(valueToWrite); }
        public bool ValueToWriteBool { get => Convert.ToBoolean(valueToWrite); }
        public string ValueToWriteString { get => valueToWrite.ToString(); }
        public DateTime TimestampToWrite { get => timestampToWrite; }

        #endregion

        #region Constructor

        public VXLItem(ITag tag, string itemPath)
        {
            strItemName = itemPath;
            Tag = tag;
            // The transfer body starts as a non-historical, valid item with no data buffer,
            // addressed by the item path.
            sItem.m_bHistorico = false;
            sItem.m_nTamVetorValorDado = 0;
            sItem.m_pValorDado = IntPtr.Zero;
            sItem.m_pszItem = itemPath;
            sItem.m_bValidItem = true;

            modified = false;
        }

        #endregion

        #region Methods
        public void Subscribe(IEngine eng, VXLGroup group, bool activate)
        {
            if (evTag == null)
            {
                // The else branch reuses the existing event and only resets its Id before Info is
                // replaced below.
                evTag = eng.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
            }
            else
            {
                evTag.Id = 0;
            }

            object[] o = new object[2];
            o[0] = group;
            o[1] = this;
            evTag.Info = o;

            Tag.Value.Subscribe(evTag, activate, false);
        }

        public void setValueRead(object oValue)
        {
            bool bValue;
            int nValue;
            float xValue;
            DateTime dValue;

            // A read is skipped when its text equals the stored value and no write is pending. For
            // example, a stored value of 3 and an incoming "3" changes nothing.
            if (strValueRead == null || !strValueRead.ToString().Equals(oValue.ToString()) || isModified)
            {
                // The value is converted to the tag's type by parsing its text. If parsing fails,
                // the original object is kept unchanged, and any other type passes through as
                // received.
                switch (Tag.Value.Type)
                {
                    case EnumTagType.DateTime:
                        {
                            if (DateTime.TryParse(oValue.ToString(), out dValue))
                                oValue = dValue;

                            break;
                        }
                    case EnumTagType.Integer:
                        {
                            if (int.TryParse(oValue.ToString(), out nValue))
                                oValue = nValue;

                            break;
                        }
                    case EnumTagType.Boolean:
                        {
                            if (bool.TryParse(oValue.ToString(), out bValue))
                                oValue = bValue;

                            break;
                        }
                    case EnumTagType.Float:
                        {
                            if (float.TryParse(oValue.ToString(), out xValue))
                                oValue = xValue;

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                strValueRead = oValue;
                Tag.Value.Value = oValue;
                isModified = false;
            }
        }


        public void setTimestamp(DateTime timestamp)
        {
            lastValueReadTimestamp = timestamp;
            // The tag's timestamp is set to the same value here. AssessIsModified sees no
            // timestamp change until the tag's timestamp is altered elsewhere.
            Tag.Timestamp.ValueDateTime = timestamp;
        }

        public void setValueToWrite()
        {
            if (AssessIsModified() == true)
            {
                // The value is captured together with the local clock time, not the time of the
                // last read.
                valueToWrite = Tag.Value.Value;
                timestampToWrite = DateTime.Now;

                isModified = true;
            }
        }

        private bool AssessIsModified()
        {
            #region Select the right process based on the tag type

            switch (Tag.Value.Type)
            {
                case Kernel.Tag.EnumTagType.String:
                    {
                        // For non-string types, Convert turns a null last value into 0, false or
                        // the minimum date. This makes a first comparison against an unread item
                        // count as a change whenever the tag differs from that default.
                        if (strValueRead == null || Tag.Value.ValueString != strValueRead.ToString())
                            modified = true;

                        break;
                    }

                case Kernel.Tag.EnumTagType.Integer:
                    {
                        if (Tag.Value.ValueInt != Convert.ToInt32(strValueRead))
                            modified = true;

                        break;
                    }
                case Kernel.Tag.EnumTagType.Boolean:
                    {
                        if (Tag.Value.ValueBool != Convert.ToBoolean(strValueRead))
                            modified = true;

                        break;
                    }
                case Kernel.Tag.EnumTagType.Float:
                    {
                        if (Tag.Value.ValueReal != Convert.ToDouble(strValueRead))
                            modified = true;

                        break;
                    }

                case Kernel.Tag.EnumTagType.DateTime:
                    {
                        if (Tag.Value.ValueDateTime != Convert.ToDateTime(strValueRead))
                            modified = true;

                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            #endregion

            #region Check the timestamps

            // The timestamp is checked only when the value comparison found no change.
            if (!modified && lastValueReadTimestamp != Tag.Timestamp.ValueDateTime)
                modified = true;

            #endregion

            // The result is the property backing the same sticky field, so once any change is seen
            // it stays true until resetModified.
            return Modified;
        }

        public void resetModified()
        {
            modified = false;
        }

        public void logReadValue()
        {
            // The log entry shows the item path, the last read value and its timestamp, and the
            // tag's current quality.
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.VXLItem_Read, Item.m_pszItem, strValueRead.ToString(), lastValueReadTimestamp.ToString(), Tag.Quality.ValueString));
        }

        public void logWrittenValue()
        {
            // The log entry shows the captured write value with the tag's timestamp string and
            // quality.
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.VXLItem_Write, Item.m_pszItem, ValueToWriteString, Tag.Timestamp.ValueString, Tag.Quality.ValueString));
        }

        #endregion
    }
}
