/*
 * Models a driver data structure as a name, a data type, an optional byte size and a list of items
 * placed at offsets. GetStructureLength derives the total size from the items' extents and
 * ByteSize. Serialize refreshes ByteSize from that length before writing JSON with Newtonsoft, and
 * Deserialize reads it back. Clone deep-copies the items, and Dispose disposes them and clears all
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// 驱动的结构化类型
    /// </summary>
    public class DriverStructure : IDisposable
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name
        {
            get => _Name;
            set
            {
                if (_Name != value)
                    _Name = value;
            }
        }
        private string _Name = null;

        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            get => _DataType;
            set
            {
                if (_DataType != value)
                    _DataType = value;
            }
        }
        private string _DataType = null;

        /// <summary>
        /// 数据项
        /// </summary>
        public List<DriverStructureItem> Items
        {
            get => _Items;
            set => _Items = value;
        }
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, so every reader checks _Items for
        /// null first.
        /// </summary>
        private List<DriverStructureItem> _Items = new List<DriverStructureItem>();

        /// <summary>
        /// 数据大小
        /// </summary>
        public int? ByteSize { get => _ByteSize; set => _ByteSize = value; }
        /// <summary>
        /// Null means no declared size, so the length comes only from the items.
        /// </summary>
        private int? _ByteSize = null;

        /// <summary>
        /// 获取结构体总长度
        /// </summary>
        public int GetStructureLength()
        {
            int length = 0;
            if (_Items != null)
            {
                foreach (var item in _Items)
                {
                    // The end of each item is Offset plus its own length, and the largest end
                    // wins: items at offset 0 with length 4 and offset 4 with length 2 give 6. A
                    // sum that overflows int throws OverflowException.
                    length = Math.Max(length, checked(item.Offset + item.GetItemLength()));
                }
            }
            // A declared ByteSize can only enlarge the result: ByteSize 8 with the items above
            // gives 8, and null gives 6.
            return Math.Max(ByteSize ?? 0, length);
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public string Serialize()
        {
            // This changes the object itself before it is written. A non-null size can grow to
            // cover the items but never shrink, because the length already takes ByteSize into
            // account. A null size stays null.
            if (ByteSize != null) ByteSize = GetStructureLength();
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public static DriverStructure Deserialize(string json)
        {
            // Null or empty input gives a fresh instance with an empty Items list, not null.
            if (string.IsNullOrEmpty(json))
                return new DriverStructure();
            else
                return Newtonsoft.Json.JsonConvert.DeserializeObject<DriverStructure>(json);
        }

        /// <summary>
        /// 克隆
        /// </summary>
        public DriverStructure Clone() => new DriverStructure()
        {
            Name = _Name,
            DataType = _DataType,
            Items = _Items == null ? new List<DriverStructureItem>() : _Items.Select(item => item.Clone()).ToList(),
            ByteSize = this.ByteSize,
        };

        #region Dispose

        /// <summary>
        /// 对象销毁
        /// </summary>
        public void Dispose()
        {
            // 必须为true
            Dispose(true);
            // 通知垃圾回收机制不再调用终结器（用来做析构）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 是否已经销毁
        /// </summary>
        private bool _disposedValue = false;

        /// <summary>
        /// 对象销毁
        /// </summary>
        /// <param name="disposing">true:表示释放托管资源和非托管资源;false:表示只释放非托管资源</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_Items != null)
                    {
                        // Each item is disposed before the list is cleared.
                        foreach (var disposable in _Items)
                        {
                            disposable.Dispose();
                        }
                        _Items.Clear();
                    }
                    // After disposal, GetStructureLength falls back to ByteSize, or 0 if that is
                    // null.
                    _Items = null;
                    _DataType = null;
                    _Name = null;

                    // 释放托管资源
                }
                // Set even when disposing is false, so any later call to Dispose does nothing.
                _disposedValue = true;
            }
        }

        #endregion Dispose
    }
}
